/*
 * Collects per-match statistics for two players. It counts abilities, items and allies played,
 * plus total and largest single damage, and tracks turns and wall-clock duration. Reset starts a
 * match and End stamps its end time. End then starts a coroutine that waits until GameManager
 * finishes server processing and copies gold and experience before and after. IsReady turns true
 * once that copy has set the end experience.
 */
using System.Collections;
using UnityEngine;

public class MatchStats : Singleton<MatchStats>
{
    /// <summary>
    /// Column indices into _stats. The values, not the declaration order, decide the layout:
    /// Abilities 0, Items 1, Allies 2, MaxDmg 3, Dmg 4.
    /// </summary>
    private const int Abilities = 0;
    private const int Allies = 2;
    private const int Items = 1;
    private const int MaxDmg = 3;
    private const int Dmg = 4;

    /// <summary>
    /// Whole seconds from realtimeSinceStartup, so MatchElapsedTime is rounded to the second.
    /// </summary>
    public int _endTimeSeconds;
    public int _startTimeSeconds;

    /// <summary>
    /// A value of -1 means the figure has not yet been fetched from GameManager.
    /// </summary>
    public int _endGold = -1;
    public int _endXp = -1;
    public int _nextLevelXp = -1;

    public int _startGold = -1;
    public int _startXp = -1;
    public string _statusText = string.Empty;
    private static MatchStats _instance;

    /// <summary>
    /// Rows are players 0 and 1. Any other player index makes the accessors throw
    /// IndexOutOfRangeException.
    /// </summary>
    public int[,] _stats = new int[2, 5];

    // The amount of turns
    public int _turns = 1;

    protected MatchStats()
    {
    }

    public int EarnedGold
    {
        get
        {
            return _endGold - _startGold;
        }
    }

    public bool IsReady
    {
        get
        {
            // Reset sets the end experience to -1 and _UpdateStatus fills it, so this reads true
            // only after the post-match copy.
            return EndXp != -1;
        }
    }

    public int EarnedXp
    {
        get
        {
            return EndXp - StartXp;
        }
    }

    public int EndXp
    {
        get
        {
            return _endXp;
        }
        set
        {
            _endXp = value;
        }
    }

    public int MatchElapsedTime
    {
        get
        {
            return _endTimeSeconds - _startTimeSeconds;
        }
    }

    public int NextLevelXp
    {
        get
        {
            return _nextLevelXp;
        }
    }

    public int StartXp
    {
        get
        {
            return _startXp;
        }
    }

    public int TurnsCount
    {
        get
        {
            // _turns starts at 1 and counts single turns, so this is the round number: 1 and 2
            // give 1, and 3 and 4 give 2.
            if (_turns %2 != 0)
                return (_turns +1)/2;
            else
                return _turns/2;
        }
    }

    public void AbilityPlayed(int player)
    {
        _stats[player, Abilities]++;
    }

    public void AllyPlayed(int player)
    {
        _stats[player, Allies]++;
    }

    public void DamageDealt(int player, int dmg)
    {
        _stats[player, Dmg] += dmg;
        // Total damage always grows. The maximum is replaced only by a strictly larger hit, so a
        // hit equal to it changes nothing.
        if (dmg > _stats[player, MaxDmg])
        {
            _stats[player, MaxDmg] = dmg;
        }
    }

    public void End()
    {
        _endTimeSeconds = Mathf.RoundToInt(Time.realtimeSinceStartup);
        UpdateStatus();
    }

    public int GetAbilityCount(int player)
    {
        return _stats[player, Abilities];
    }

    public int GetAllyCount(int player)
    {
        return _stats[player, Allies];
    }

    public int GetItemsCount(int player)
    {
        return _stats[player, Items];
    }

    public int GetTotalDmg(int player)
    {
        return _stats[player, Dmg];
    }

    public int GetMaxDmg(int player)
    {
        return _stats[player, MaxDmg];
    }

    public void ItemPlayed(int player)
    {
        _stats[player, Items]++;
    }

    public void Reset()
    {
        // Resets turns, start time, start gold, end experience and every counter. The other gold
        // and experience fields keep their last values until _UpdateStatus overwrites them.
        _turns = 1;
        _startTimeSeconds = Mathf.RoundToInt(Time.realtimeSinceStartup);
        _startGold = -1;
        _endXp = -1;

        for (int i = 0; i < _stats.GetLength(0); i++)
        {
            for (int j = 0; j < _stats.GetLength(1); j++)
            {
                _stats[i, j] = 0;
            }
        }
    }

    public void SwitchTurn()
    {
        _turns++;
    }

    public void UpdateStatus()
    {
        CoroutineManager.Start(_UpdateStatus());
    }

    public IEnumerator _UpdateStatus()
    {
        yield return 0.5f;
        // Polls until the server is idle, so the previous and current values read below reflect
        // the finished match.
        while (GameManager.isServerProcessing)
        {
            yield return 0.5f;
        }

        _startGold = GameManager.Instance.playerMoneyPrev;
        _endGold = GameManager.Instance.playerMoney;

        _startXp = GameManager.Instance.playerExpPrev;
        _endXp = GameManager.Instance.playerExp;
        _nextLevelXp = GameManager.ExpForNextLevel(GameManager.Instance.playerLevel);
    }
}
