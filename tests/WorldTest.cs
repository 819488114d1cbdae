using System.Collections.Generic;
using SharpUnit;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The world map's quests, the campaign's missions, the daily chest and the end of a match,
// through their screens and GameManager, against the server stand-in.
public class World_Test : ServerTestCase
{
	// The end screen of a match with this result (as the host loads it), until it shows the rewards.
	private static EndGame EndMatch(string result)
	{
		// Resets the stats so IsReady waits for this match's answer, not the previous match's.
		MatchStats.Instance.Reset();
		EndGame end = (EndGame)PlayerLoop.PlaceInScene(typeof(EndGame), "EndGame", typeof(StatsAnimator));
		end.endType = result;
		Assert.True(RunUntil(() => MatchStats.Instance.IsReady));
		return end;
	}

	private static CampaignInfo Mission(int mission, int star)
	{
		bool got = false;
		GameManager.GetCampaigns(() => got = true);
		Assert.True(RunUntil(() => got));
		// The list is fetched again on each call, so playerCompleted is current. The result is
		// null when no mission has that number and star.
		return GameManager.campaigns.Find(ci => ci.mission == mission && ci.star == star);
	}

	[Test]
	public void TestWonCampaignBattleCompletesMission()
	{
		NewPlayer(4);
		CampaignInfo mission = Mission(1, 1);
		Assert.False(mission.playerCompleted);
		Assert.AreEqual(string.Empty, GameManager.Instance.playerCampaignProgress);
		// Tells the end screen which mission the match was for.
		GameManager.qid = mission.id;
		int gold = GameManager.Instance.playerMoney;

		EndMatch("victory");
		Assert.AreEqual(gold + MatchStats.Instance.EarnedGold, GameManager.Instance.playerMoney);
		// For example, 50 gold and 30 xp must match a reward of "50g,30xp".
		Assert.AreEqual(mission.reward, MatchStats.Instance.EarnedGold + "g," + MatchStats.Instance.EarnedXp + "xp");
		Assert.True(Mission(1, 1).playerCompleted);
		// After mission 1's first star, the progress reads "1".
		Assert.AreEqual("1", GameManager.Instance.playerCampaignProgress);
		Assert.False(Mission(1, 2).playerCompleted);
	}

	// The mission's dialogue loads its avatar and background from the server, types its lines one
	// at a time, a click going on to the next, and goes back to the campaign.
	[Test]
	public void TestMissionDialoguePlaysAndReturnsToCampaign()
	{
		BuildConfig.campaignsUrl = BuildConfig.cardsBaseUrl + "campaigns/";
		CampaignDialogue.text = "Zhanna Mist: Turn back.\nZhanna Mist: Now.";
		CampaignDialogue dialogue = (CampaignDialogue)PlayerLoop.PlaceInScene(typeof(CampaignDialogue), "CampaignDialogue");
		new GameObject("GEAnimSystem").AddComponent<GEAnimSystem>();
		dialogue.progressBar.transform.SetParent(new GameObject("progressPanel").transform, false);
		Assert.True(RunUntil(() => dialogue.dialogueText.text == "Zhanna Mist: Turn back."));
		dialogue.OnClick();
		Assert.True(RunUntil(() => dialogue.dialogueText.text == "Zhanna Mist: Now."));
		// Nothing moves to another scene until the last line is clicked away.
		Assert.AreEqual(null, SceneManager.pendingScene);
		dialogue.OnClick();
		Assert.True(RunUntil(() => SceneManager.pendingScene == "Campaign"));
	}

	[Test]
	public void TestQuestBattleStartsAndPaysItsBounty()
	{
		NewPlayer(6);
		// Marking the world help as seen means the ok panel that opens is the news, not the help.
		HeaderMenu.Instance.helpViewed.Add(HeaderMenu.HelpID.world);
		WorldMap map = (WorldMap)PlayerLoop.PlaceInScene(typeof(WorldMap), "WorldMap");
		// Eight hidden location images. The map shows those it puts a place on.
		map.locAvatars = new Image[8];
		for (int i = 0; i < 8; i++)
		{
			map.locAvatars[i] = new GameObject("location" + i).AddComponent<Image>();
			map.locAvatars[i].gameObject.SetActive(false);
		}
		// a quest's place shows its hero, the chest's the reward
		int quest = -1;
		Assert.True(RunUntil(() => (quest = System.Array.FindIndex(map.locAvatars, a => a.gameObject.activeSelf && a.sprite != map.reward)) >= 0));
		Assert.True(RunUntil(() => HeaderMenu.Instance.okPanel.activeSelf));
		HeaderMenu.Instance.OnButtonOkPanelOk(); // the news
		map.OnButtonLocation(quest);
		// The enemy deck holds 31 cards, and the quest's hero comes first.
		Assert.AreEqual(31, GameManager.enemyDeck.Count);
		Assert.AreEqual(CardTypeEnum.Hero, new QuasaRelCard(GameManager.enemyDeck[0], 1).cardType);
		GUI.pendingPress = "ACCEPT";
		Assert.True(RunUntil(() => SceneManager.pendingScene == "Gameplay"));
		// The gameplay scene goes before the end screen is placed.
		PlayerLoop.UnloadScene();

		EndMatch("victory");
		Assert.True(MatchStats.Instance.EarnedGold >= 20);
		Assert.True(MatchStats.Instance.EarnedXp >= 15);
	}

	[Test]
	public void TestDailyChestGivesItsCardOnce()
	{
		NewPlayer(8);
		Assert.True(GameManager.Instance.playerDailyRewardAvailable);
		List<int> library = GameManager.GetPlayerLibrary();
		GameManager.OpenDailyReward();
		Assert.True(RunUntil(() => GameManager.Instance.playerDailyRewardCard != 0));
		int card = GameManager.Instance.playerDailyRewardCard;
		Assert.AreEqual(library.Count + 1, GameManager.GetPlayerLibrary().Count);
		Assert.AreEqual(GameManager.GetLibraryCount(card), library.FindAll(c => c == card).Count + 1);
		Assert.False(GameManager.Instance.playerDailyRewardAvailable);

		// Cleared, so the second opening can be seen to give no card.
		GameManager.Instance.playerDailyRewardCard = 0;
		GameManager.OpenDailyReward();
		Assert.True(RunUntil(() => HeaderMenu.Instance.okPanel.activeSelf));
		Assert.AreEqual("You have opened today's chest already. Come back tomorrow!", HeaderMenu.Instance.okPanelText.text);
		Assert.AreEqual(0, GameManager.Instance.playerDailyRewardCard);
	}

	// A mission beyond the next star, and a quest that is over or never was, pay nothing; a
	// lost mission pays the match's share and earns no star.
	[Test]
	public void TestServerRefusesClosedMissionsAndUnknownQuests()
	{
		NewPlayer(10);
		int gold = GameManager.Instance.playerMoney;
		foreach (int qid in new[] { Mission(1, 2).id, Mission(2, 1).id, 4242 })
		{
			GameManager.qid = qid;
			// Hidden, so each refusal has to open the panel anew.
			HeaderMenu.Instance.okPanel.SetActive(false);
			EndMatch("victory");
			Assert.AreEqual(qid == 4242 ? "There is no such quest." : "This mission is not open yet.", HeaderMenu.Instance.okPanelText.text);
			Assert.AreEqual(gold, GameManager.Instance.playerMoney);
		}

		GameManager.qid = Mission(1, 1).id;
		EndMatch("defeat");
		Assert.True(GameManager.Instance.playerMoney > gold);
		Assert.False(Mission(1, 1).playerCompleted);
		GameManager.qid = 999;
	}
}
