/*
 * Turns MatchStats figures into texts and bar fills for the end screen. Every figure is scaled by
 * a progress from 0 to 1, which Update advances only once MatchStats is ready, so the counts rise
 * from zero over countDuration seconds. Per-side figures read player / opponent, and each bar
 * shows the player's counted share of both sides' total.
 */
using UnityEngine;

// The end screen's figures from MatchStats: once the match's rewards are known they count
// up from zero over a moment. The player is side 0, the opponent side 1.
public class StatsAnimator : MonoBehaviour
{
	public float countDuration = 1.5f;
	private float elapsed;

	public bool IsReady
	{
		get { return MatchStats.Instance.IsReady; }
	}

	public void Update()
	{
		if (IsReady && elapsed < countDuration)
		{
			elapsed += Time.deltaTime;
		}
	}

	private float Progress
	{
		// A countDuration of 0 or less shows the final values at once; otherwise an elapsed time
		// of 0.75 with a duration of 1.5 gives 0.5.
		get { return countDuration > 0 ? Mathf.Clamp01(elapsed / countDuration) : 1f; }
	}

	private int Counted(int value)
	{
		// For example, 40 at progress 0.5 gives 20.
		return Mathf.RoundToInt(value * Progress);
	}

	// The player's part of both sides' total, as a bar.
	private float Share(int mine, int theirs)
	{
		// Only the player's side is counted up, so the bar grows to mine / (mine + theirs): 3 and
		// 1 end at 0.75. A total of zero gives an empty bar.
		return mine + theirs > 0 ? (float)Counted(mine) / (mine + theirs) : 0f;
	}

	public string XpEarned
	{
		get { return "+" + Counted(MatchStats.Instance.EarnedXp) + " XP"; }
	}

	public string CurrentXp
	{
		get { return CountedXp() + " / " + MatchStats.Instance.NextLevelXp; }
	}

	public float XpBar
	{
		get
		{
			int next = MatchStats.Instance.NextLevelXp;
			// A counted 450 of 1000 gives 0.45, and values past the next level are clamped to a
			// full bar.
			return next > 0 ? Mathf.Clamp01((float)CountedXp() / next) : 0f;
		}
	}

	private int CountedXp()
	{
		MatchStats stats = MatchStats.Instance;
		// XP moves from StartXp to EndXp, not from zero as the other figures do.
		return Mathf.RoundToInt(Mathf.Lerp(stats.StartXp, stats.EndXp, Progress));
	}

	public string GoldEarned
	{
		get { return "+" + Counted(MatchStats.Instance.EarnedGold); }
	}

	public string MatchTime
	{
		get { return Utility.SecondsToString(MatchStats.Instance.MatchElapsedTime); }
	}

	public string TurnsPlayed
	{
		get { return string.Empty + MatchStats.Instance.TurnsCount; }
	}

	public string AllyCountLabel
	{
		get { return "Allies played"; }
	}

	public string AllyCountText
	{
		get { return Counted(MatchStats.Instance.GetAllyCount(0)) + " / " + Counted(MatchStats.Instance.GetAllyCount(1)); }
	}

	public float AllyCountBar
	{
		get { return Share(MatchStats.Instance.GetAllyCount(0), MatchStats.Instance.GetAllyCount(1)); }
	}

	public string AbillityCountLabel
	{
		get { return "Abilities played"; }
	}

	public string AbillityCountText
	{
		get { return Counted(MatchStats.Instance.GetAbilityCount(0)) + " / " + Counted(MatchStats.Instance.GetAbilityCount(1)); }
	}

	public float AbillityCountBar
	{
		get { return Share(MatchStats.Instance.GetAbilityCount(0), MatchStats.Instance.GetAbilityCount(1)); }
	}

	public string ItemCountLabel
	{
		get { return "Items played"; }
	}

	public string ItemCountText
	{
		get { return Counted(MatchStats.Instance.GetItemsCount(0)) + " / " + Counted(MatchStats.Instance.GetItemsCount(1)); }
	}

	public float ItemCountBar
	{
		get { return Share(MatchStats.Instance.GetItemsCount(0), MatchStats.Instance.GetItemsCount(1)); }
	}

	public string TotalDmgLabel
	{
		get { return "Damage dealt"; }
	}

	public string TotalDmgText
	{
		get { return Counted(MatchStats.Instance.GetTotalDmg(0)) + " / " + Counted(MatchStats.Instance.GetTotalDmg(1)); }
	}

	public float TotalDmgBar
	{
		get { return Share(MatchStats.Instance.GetTotalDmg(0), MatchStats.Instance.GetTotalDmg(1)); }
	}
}
