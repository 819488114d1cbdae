/*
 * Holds plain data for friends, rankings, multiplayer games, campaign missions and tournaments.
 * TournamentInfo keeps Tournament_Game entries and scans them for a waiting game that includes the
 * local player, whose id is GameManager.Instance.playerId as a string. In such a game, the sign of
 * the other slot's number tells a positive opponent id, a slot still at zero and a negative id
 * apart. Assigning "finished" to the state of the tournament that TourNow tracks clears TourNow.
 * TourNow copies its id into GameManager.tid in setTour and zeroes it in resetTour.
 */
using System;
using System.Collections.Generic;

public class FriendInfo
{
    public string name;
    public string state;
}
public class UserRankingInfo
{
    public string rank;
    public string division;
    public string league;
}
public class MPGameInfo
{
    public int id;
    public string state;
    public string player1;
    public string rating1;
    public string player2;
    public string rating2;
    public string victor;
    public string created;

    public string needPw;
    public string type;
    public string hero1;
    public string hero2;
    public string rated;
}

public class CampaignInfo
{
    public int id;
    public string map;
    public int mission;
    public int star;
    public UnityEngine.Vector2 pos;
    public string deck;
    public string name;
    public string objective;
    public string background;
    public string dialog;
    public string setup;
    public string condition;
    public string reward;
    public bool playerCompleted;
}
public class TournamentInfo
{
    public int id;
    /*
    matching
    waiting
    readying
    playing
    finished
     */
    private string _state = "waiting";
    public int size;
    public int cursize;
    public List<string> waitList = new List<string>();
    public int lobby_id;
    public int round;
    public string champion;
    public string type = string.Empty;

    public string matches = string.Empty;

    public string matchPass; // Card&HP
    public string chatText;

    public bool isOpponentInProgress = false;
    public int oppnent_ID = 0;
    /// <summary>
    /// Only the values are read by the methods below; keys play no part in their results.
    /// </summary>
    public Dictionary<string, Tournament_Game> ListTournamentGame = new Dictionary<string, Tournament_Game>();
    public string state
    {
        get
        {
            return this._state;
        }
        set
        {
            this._state = value;
            // Runs on every assignment of "finished", including a repeat, and also when both ids
            // are 0.
            if (GameManager.tourNow.id == this.id && value == "finished")
            {
                GameManager.tourNow.finishedTour();
            }
        }
    }
    public string opponentID()
    {
        // Stays "0" when no waiting game includes the player; if several do, the last one
        // enumerated wins. The opponent id is returned whatever its sign.
        string oppnentID = "0";
        string player_ID = GameManager.Instance.playerId.ToString();
        foreach (Tournament_Game tour_g in this.ListTournamentGame.Values)
        {
            if (tour_g.state.Contains("waiting") && (tour_g.Player1_ID == player_ID || tour_g.Player2_ID == player_ID))
            {
                if (tour_g.Player1_ID == player_ID)
                    oppnentID = tour_g.Player2_ID;
                if (tour_g.Player2_ID == player_ID)
                    oppnentID = tour_g.Player1_ID;
            }
        }
        return oppnentID;
    }
    public bool checkStartMatches()
    {
        string player_ID = GameManager.Instance.playerId.ToString();
        // A tournament with id 0 or no games returns false without scanning.
        if (this.id == 0 || this.ListTournamentGame.Count == 0)
            return false;
        foreach (Tournament_Game tour_g in this.ListTournamentGame.Values)
        {
            // && binds tighter than ||, so this reads ((player is P1 and P2 > 0) or (player is P2
            // and P1 > 0)) and waiting; short-circuiting means only the other slot is parsed.
            // Example: P1 "12" as the player, P2 "7" and state "waiting" set oppnent_ID to 7 and
            // return true.
            if ((tour_g.Player1_ID == player_ID && int.Parse(tour_g.Player2_ID) > 0 || tour_g.Player2_ID == player_ID && int.Parse(tour_g.Player1_ID) > 0) && tour_g.state.Contains("waiting"))
            {
                if (tour_g.Player1_ID == player_ID)
                    this.oppnent_ID = int.Parse(tour_g.Player2_ID);
                if (tour_g.Player2_ID == player_ID)
                    this.oppnent_ID = int.Parse(tour_g.Player1_ID);
                // The first matching game decides; later games are not examined.
                return true;
            }
        }
        return false;
    }
    public bool checkWaitNewGame()
    {
        string player_ID = GameManager.Instance.playerId.ToString();
        if (this.id == 0 || this.ListTournamentGame.Count == 0)
            return false;
        foreach (Tournament_Game tour_g in this.ListTournamentGame.Values)
        {
            // Same grouping as checkStartMatches, but matches an opponent slot still at 0.
            if ((tour_g.Player1_ID == player_ID && int.Parse(tour_g.Player2_ID) == 0 || tour_g.Player2_ID == player_ID && int.Parse(tour_g.Player1_ID) == 0) && tour_g.state.Contains("waiting"))
            {
                return true;
            }
        }
        return false;
    }
    public bool checkOppPlayerLosed()
    {
        string player_ID = GameManager.Instance.playerId.ToString();
        if (this.id == 0 || this.ListTournamentGame.Count == 0)
            return false;
        foreach (Tournament_Game tour_g in this.ListTournamentGame.Values)
        {
            // Matches a waiting game whose opponent slot holds a negative id.
            if ((tour_g.Player1_ID == player_ID && int.Parse(tour_g.Player2_ID) < 0 || tour_g.Player2_ID == player_ID && int.Parse(tour_g.Player1_ID) < 0) && tour_g.state.Contains("waiting"))
            {
                return true;
            }
        }
        return false;
    }
}
public class TournamentCommonInfo
{
    public int id;
    public string type = string.Empty;
    public int size;
    public int cursize;
    public int lobby_id;
    public string host;
    public int round;
    public string state;
    public string champion;
    public string created;

    public string needPw;
}
public class Tournament_Game
{
    /// <summary>
    /// Ids are numeric strings; the check methods parse them with int.Parse, which throws on
    /// anything else.
    /// </summary>
    public string Player1_ID = "0";
    public string Player2_ID = "0";
    public string ratio;
    public string result;
    public int lobby_id;
    public string state;
}
public class TourNow
{
    private int _id;
    public string passWord = string.Empty;
    public bool hasTour;
    public int id
    {
        get
        {
            return this._id;
        }
        set
        {
            if (this._id != value)
            {
                this._id = value;
            }
        }
    }

    public void resetTour()
    {
        this.hasTour = false;
        this._id = 0;
        this.passWord = string.Empty;
        GameManager.tid = 0;
    }
    public void finishedTour()
    {
        // Clears the same fields as resetTour but leaves GameManager.tid as it was.
        this.hasTour = false;
        this._id = 0;
        this.passWord = string.Empty;
    }
    public void setTour(int id, string passWord)
    {
        this.hasTour = true;
        this.id = id;
        this.passWord = passWord;
        // Reads the backing field after the setter has run, so tid ends up equal to the id just
        // set.
        GameManager.tid = this._id;
    }
}
