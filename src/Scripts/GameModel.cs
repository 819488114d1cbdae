/*
 * Holds the full state of a two-player card match and the rules that move cards between zones, pay
 * costs, run turns and resolve combat. One instance at a time is installed in the static model
 * property, and most static methods act on it. CreateCopy pushes the installed instance onto
 * oldModels and installs a copy marked as simulating, and CleanupTesting pops it back, so every
 * static call between the two acts only on the copy. Each PlayerModel holds one side's hand, deck,
 * allies, items, resources, graveyard and removed pile, while locations live in one shared
 * GameData list whose last entry is the active one. Most card rules are not written here: hooks go
 * to every card in play through CallbackOn, CallbackCheck and summing or threading queries, and a
 * few card numbers are handled inline during combat. An attack runs as setup, two strikes whose
 * order depends on Defender and Ambush, and cleanup, either at once when simulating or through an
 * animated coroutine.
 */
using System;
using System.Collections.Generic;

public class GameModel
{
    // only used for debugging - which is the actual gamemodel used by the program - not a copy
    public static GameModel liveModel;

    // Side 0 is the local player, side 1 the opponent.
    public enum PlayerSide { You, Opponent }
    /// <summary>
    /// Both pairs equal the two valid indices of players; throughout the class the opposite side of
    /// s is written as 1 - s.
    /// </summary>
    public const int PLAYER = 0, ENEMY = 1;
    public const int myIndex = 0, otherIndex = 1;

    /// <summary>
    /// Backing field for the static model property; the first instance ever constructed claims it,
    /// and later changes come only through the setter.
    /// </summary>
    static GameModel _model;

    GameData _gameData;
    /// <summary>
    /// Holds the available-mana value under a fixed integer key instead of a plain field. The
    /// static Update ticks it each frame, and the copy constructor sets enabled to false on the
    /// copy's own store.
    /// </summary>
    EncryptedData data = new EncryptedData();

    /// <summary>
    /// Index, 0 or 1, of the side whose turn it is. Many helpers below read it implicitly, and
    /// Draw, ShuffleDeck and GetRelativeScore overwrite it for a moment and then restore it.
    /// </summary>
    int curSide;
    public int lastTurnCounterWhenStandardDrawHappened;
    
    /// <summary>
    /// Both constructors add exactly two entries and nothing in this class removes them, so
    /// indexing with 0, 1 or 1 - side is valid.
    /// </summary>
    List<PlayerModel> players = new List<PlayerModel>();
    /// <summary>
    /// Cards that left the hand without landing in any zone IsCardOrphaned checks. Update keeps
    /// ticking them, and AddAlly, AddItem, AddResource, AddHand, AddGraveyard and AddLocation take
    /// a card off this list when it arrives.
    /// </summary>
    List<QuasaRelCard> orphanedCards = new List<QuasaRelCard>();

    /// <summary>
    /// Builds an empty live match with fresh GameData, GameState and two empty players. Only the
    /// very first instance becomes model and liveModel; later ones are just built. It also clears
    /// the queued and previous clicked card on GameController.
    /// </summary>
    public GameModel()
    {
        if (_model == null)
        {
            _model = this;
            liveModel = this;
        }

        _gameData = new GameData();
        gameState = new GameState();
        for (int i = 0; i < 2; i++)
        {
            players.Add(new PlayerModel());
        }
		
		GameController.queuedClickedCard = null;
		GameController.prevClickedCard = null;
    }

	/// <summary>
	/// Builds a simulation copy. Players, turn side, turn counter, mana, game state and game data
	/// are duplicated through their own copy constructors. orphanedCards, the queued attack lists
	/// and the combat equipment fields start empty or null. With _game null and _isSimulating true,
	/// code that checks these skips visuals, match statistics and move recording.
	/// </summary>
	public GameModel(GameModel copy)
    {
        // Runs before _availableMana is assigned below, because that property writes through data.
        data.enabled = false;

        // copy playerhand, board, resources, etc data
        for (int i = 0; i < 2; i++)
        {
            players.Add(new PlayerModel(copy.players[i]));
        }

        curSide = copy.curSide;
        _turnCounter = copy._turnCounter;
        // A copy never drives the Gameplay view.
        _game = null;
        _availableMana = copy._availableMana;
        gameState = new GameState(copy.gameState);
        _gameData = new GameData(copy._gameData);

        _isSimulating = true;
    }

    /// <summary>
    /// Parallel lists filled by QueueAttack: entry i of queuedAttackers is paired with entry i of
    /// queuedTargets, so both must change together.
    /// </summary>
    public List<QuasaRelCard> queuedAttackers = new List<QuasaRelCard>();
    public List<QuasaRelCard> queuedTargets = new List<QuasaRelCard>();

    /// <summary>
    /// Stack of displaced models: CreateCopy pushes onto the end and CleanupTesting pops from the
    /// end, so calls must be paired.
    /// </summary>
    public static List<GameModel> oldModels = new List<GameModel>();


    /// <summary>
    /// Reading this before any instance exists creates a fresh match. The setter only swaps which
    /// instance is installed; it does not update liveModel and does not push onto oldModels.
    /// </summary>
    public static GameModel model
    {
        get
        {
            if (_model == null)
            {
                _model = new GameModel();
                liveModel = _model;
            }
            return _model;
        }
        set
        {
            _model = value;
        }
    }

    /// <summary>
    /// This and the static properties below forward to whatever instance is installed, so after
    /// CreateCopy they read and write the copy's values.
    /// </summary>
    public static GameData gameData
    {
        get { return model._gameData; }
        set { model._gameData = value; }
    }

    /// <summary>
    /// True on copies and after DestroyCardObjects. EndTurn, OnCardCast, SetTarget, TriggerTrap and
    /// Attack check it to skip statistics, move recording, highlight drawing and animations.
    /// </summary>
    bool _isSimulating;
    public static bool isSimulating
    {
        get { return model._isSimulating; }
        set
        {
           model._isSimulating = value;
        }
    }

    /// <summary>
    /// Gameplay view for this match. When it is null, as on copies, Attack resolves instantly and
    /// Draw, Cast and SwitchSidesAlly skip their view updates.
    /// </summary>
    Gameplay _game;
    public static Gameplay game
    {
        get { return model._game; }
        set { model._game = value; }
    }

    /// <summary>
    /// Per-instance state machine; CurGameState, LockGameState, SetGameState and GameStateActivate
    /// all forward to the installed model's copy of it.
    /// </summary>
    GameState gameState;
    public static GameState.GameStateType CurGameState()
    {
        return model.gameState.CurGameState();
    }

    // Locks the game from changing states unless a force GSA is done.
    public static void LockGameState(bool isLocked)
    {
        model.gameState.LockGameState(isLocked);
    }

    public static void SetGameState(GameState.GameStateType newState)
    {
        model.gameState.SetGameState(newState);
    }

    /// <summary>
    /// Counts half-turns: EndTurn adds one each time a side finishes, so a full round adds two.
    /// </summary>
    int _turnCounter;

    /// <summary>
    /// Stored through the encrypted data store under a fixed key instead of a field.
    /// </summary>
    int _availableMana
    {
        get { return data.GetInt(8372); }
        set { data.SetInt(8372, value); }
    }

    /// <summary>
    /// Equipment that takes part in the current fight. UpdateCombatWeaponsAndArmor refreshes these
    /// before each strike, and the strike methods and animation coroutines read them; null means
    /// that fighter has no usable piece of that kind.
    /// </summary>
    QuasaRelCard attackerWeapon;
    QuasaRelCard attackerArmor;
    QuasaRelCard targetWeapon;
    QuasaRelCard targetArmor;

    /// <summary>
    /// Derived from the resource row by UpdateAvailableMana. SpendResources does not refresh it, so
    /// callers that spend must call UpdateAvailableMana afterwards, as Cast does.
    /// </summary>
    public static int availableMana
    {
        get { return model._availableMana; }
        set { model._availableMana = value; }
    }

    public static int turnCounter
    {
        get { return model._turnCounter; }
        set { model._turnCounter = value; }
    }

    /// <summary>
    /// Tears down the card visuals of both players and then makes this instance behave as a
    /// simulation: with _game null and _isSimulating set, later code skips the view, statistics and
    /// move recording.
    /// </summary>
    public void DestroyCardObjects()
    {
        for (int i = 0; i < 2; i++)
        {
            players[i].DestroyCardObjects();
        }

		_game = null;
		_isSimulating = true;
	}

	/// <summary>
	/// Pushes the installed model onto oldModels and installs a copy of it, so every static call up
	/// to the matching CleanupTesting changes only the copy. Click state is cleared and the
	/// action-ready highlights are recomputed on the copy.
	/// </summary>
	public static void CreateCopy()
    {
        GameModel newModel = new GameModel(model);
        GameModel oldModel = model;
        oldModels.Add(oldModel);
        model = newModel;

        GameController.queuedClickedCard = null;
        GameController.prevClickedCard = null;

        // model already points at the copy, so this fills the copy's highlight list.
        GetActionReadyCards();

        // More than 100 stacked copies logs an error and forces the discard state; the new copy
        // stays installed.
        if (oldModels.Count > 100)
        {
            UnityEngine.Debug.LogError("****** Too many GameModel copies detected. Aborting...");
            GameStateActivate(GameState.GameStateType.discard);
        }
    }

    /// <summary>
    /// Undoes the latest CreateCopy by reinstalling the model pushed last, dropping the copy, and
    /// then recomputes highlights for the restored model. With oldModels empty the index is -1 and
    /// the list access throws.
    /// </summary>
    public static void CleanupTesting()
    {
        model = oldModels[oldModels.Count - 1];
        oldModels.RemoveAt(oldModels.Count - 1);

        HighlightCards();
    }

    /// <summary>
    /// theModel lets a caller query a specific instance, for example a copy it holds, instead of
    /// the installed one; null means the installed model. The other methods with this optional
    /// parameter follow the same rule.
    /// </summary>
    public static int CurSide(GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.curSide;
    }

    /// <summary>
    /// Callers that change sides only for one operation, such as Draw and ShuffleDeck, must store
    /// the old value and put it back on every exit path.
    /// </summary>
    public static void SetCurSide(int side)
    {
        model.curSide = side;
    }
    
    /// <summary>
    /// Both halves of a round share one number: turnCounter 0 and 1 give 1, 2 and 3 give 2, and 4
    /// gives 3.
    /// </summary>
    public static int GetTurnNumberForActivePlayer()
    {
        return turnCounter / 2 + 1;
    }

    /// <summary>
    /// Refuses a second location in the same turn, refuses a location whose card number equals the
    /// active location on the caster's own side, and refuses any location while the opponent owns
    /// an active location with card number 186. Otherwise the shared round number must have reached
    /// locationTurnNumber: with turnCounter 4 the round is 3, so a location needing 3 passes and
    /// one needing 4 does not.
    /// </summary>
    public static bool CanCastLocation(int locationTurnNumber, QuasaRelCard location)
    {
        if (gameData.locationWasSummonedThisTurn)
        {
            return false;
        }

        QuasaRelCard activeLocation = GetActiveLocation();

        if (activeLocation != null)
        {
            if (activeLocation.ownerSide == CurSide())
            {
                if (activeLocation.cardNumber == location.cardNumber)
                {
                    return false;
                }
            }
            else if (activeLocation.cardNumber == 186)
            {
                return false;
            }
        }

        return GetTurnNumberForActivePlayer() >= locationTurnNumber;
    }

    /// <summary>
    /// Changes only the card back of the side whose turn it is.
    /// </summary>
    public static void SetCardBack(int backNo)
    {
        model.players[model.curSide].cardBack = backNo;
    }

    public static int CardBack(int side)
    {
        return model.players[side].cardBack;
    }

    /// <summary>
    /// Heroes are filed under the card's ownerSide, not under the current side.
    /// </summary>
    public static void SetHero(QuasaRelCard card)
    {
        model.players[card.ownerSide].hero = card;
    }

    public static QuasaRelCard GetHero()
    {
        return model.players[model.curSide].hero;
    }

    public static QuasaRelCard GetEnemyHero()
    {
        return model.players[1 - model.curSide].hero;
    }

    public static QuasaRelCard GetHero(int side)
    {
        return model.players[side].hero;
    }

    public static QuasaRelCard GetFirstHero()
    {
        return GetHero(0);
    }

    public static QuasaRelCard GetSecondHero()
    {
        return GetHero(1);
    }

    public static QuasaRelCard GetHero(QuasaRelCard card)
    {
        return GetHero(card.ownerSide);
    }

    /// <summary>
    /// Cast records a targeted card with a visual object here, and SetTarget clears it when
    /// targeting ends.
    /// </summary>
    public static QuasaRelCard GetCastedCard()
    {
        return gameData.CastedCard;
    }

    public static void AddAllyWithoutSummoning(QuasaRelCard card)
    {
        AddAlly(card, false);
    }

    public static void AddAlly(QuasaRelCard card)
    {
        AddAlly(card, true);
    }

    /// <summary>
    /// Puts card onto its owner's board and sends OnSummoned to every card in play. With
    /// wasSummoned true the card enters this turn's summon bookkeeping; with false it does not. A
    /// card placed without summoning from outside the hand ends with summonedAlready set to true,
    /// while a card from the hand keeps its current value.
    /// </summary>
    public static void AddAlly(QuasaRelCard card, bool wasSummoned)
    {
        bool reset = false;

        // Must be read before RemoveHand below takes the card out of the hand.
        if (!wasSummoned)
        {
            if (!HandContains(card))
            {
                reset = true;
            }
        }

        if (wasSummoned)
        {
            gameData.alliesSummonedThisTurn.Add(card);
            gameData.lastAllySummonedThisTurn = card;

            // Undead allies also set the per-turn undead-summoned flag in gameData.
            if (card.cardSubType == CardSubTypeEnum.Undead)
            {
                gameData.undeadAllyWasSummonedThisTurn = true;
            }
        }

        // Takes the card out of the hand if it was there. RemoveHand may list it as orphaned,
        // since it is not yet among the allies; the Remove near the end of this method undoes
        // that.
        RemoveHand(card);

        model.players[card.ownerSide].allies.Add(card);
        // The ally enters unexhausted and flagged as never readied. trapTriggered is cleared
        // before the summon callbacks, so a true value afterwards comes from those callbacks.
        card.SetFullyExhausted(false);
        card.SetNeverBeenReadied(true);
        gameData.trapTriggered = false;

        // The new ally gets its own OnSummoned first; the loops below skip it as an ally but still
        // notify the cards attached to it.
        card.OnSummoned(card);

        // Notification order is the current side's hero and its attachments, its allies and their
        // attachments, its items, and then the same on the other side. The order follows whose
        // turn it is, not which side owns the new ally.
        int curSide = CurSide();

        if (model.players[curSide].hero != null)
        {
            model.players[curSide].hero.OnSummoned(card);

            for (int i = 0; i < model.players[curSide].hero.attachedCards.Count; i++)
            {
                model.players[curSide].hero.attachedCards[i].OnSummoned(card);
            }
        }

        for (int i = 0; i < model.players[curSide].allies.Count; i++)
        {
            QuasaRelCard check = model.players[curSide].allies[i];

            if (card != check)
            {
                check.OnSummoned(card);
            }

            for (int j = 0; j < check.attachedCards.Count; j++)
            {
                check.attachedCards[j].OnSummoned(card);
            }
        }

        for (int i = 0; i < model.players[curSide].items.Count; i++)
        {
            model.players[curSide].items[i].OnSummoned(card);
        }

        // Flips to the opposing side for the second pass.
        curSide = 1 - curSide;

        if (model.players[curSide].hero != null)
        {
            model.players[curSide].hero.OnSummoned(card);

            for (int i = 0; i < model.players[curSide].hero.attachedCards.Count; i++)
            {
                model.players[curSide].hero.attachedCards[i].OnSummoned(card);
            }
        }

        for (int i = 0; i < model.players[curSide].allies.Count; i++)
        {
            QuasaRelCard check = model.players[curSide].allies[i];

            if (card != check)
            {
                check.OnSummoned(card);
            }

            for (int j = 0; j < check.attachedCards.Count; j++)
            {
                check.attachedCards[j].OnSummoned(card);
            }
        }

        for (int i = 0; i < model.players[curSide].items.Count; i++)
        {
            model.players[curSide].items[i].OnSummoned(card);
        }

        if (reset)
        {
            card.summonedAlready = true;
        }

        // The card is now on the board, so it leaves the orphan list; RefreshStatus then
        // recomputes attack, health and effects for everything in play.
        model.orphanedCards.Remove(card);
        RefreshStatus();
    }

    /// <summary>
    /// OnAllyLeftTheBoard fires only when the card was actually in its owner's ally list; for a
    /// card elsewhere this does nothing.
    /// </summary>
    public static void RemoveAlly(QuasaRelCard card)
    {
        if (model.players[card.ownerSide].allies.Remove(card))
        {
            OnAllyLeftTheBoard(card.ownerSide);
        }
    }

    /// <summary>
    /// Moves a living ally to the other board: it leaves its owner's list, ownerSide flips (0 to 1
    /// or 1 to 0), and it joins the new owner's list. The script is told the old and new sides only
    /// after both lists are updated. With isDyingNow true nothing moves and only RefreshStatus
    /// runs.
    /// </summary>
    public static void SwitchSidesAlly(QuasaRelCard card, bool isDyingNow)
    {
        if (!isDyingNow)
        {
            int prevSide = card.ownerSide;

            model.players[card.ownerSide].allies.Remove(card);
            card.ownerSide = 1 - card.ownerSide;
            model.players[card.ownerSide].allies.Add(card);

            card.cardScript.OnSwitchSides(prevSide, card.ownerSide);

            // The hand layout is refreshed only when a Gameplay view is present.
            if (game)
            {
                game.UpdateHand(true);
            }
        }

        RefreshStatus();
    }

    /// <summary>
    /// Enemy here means the side opposite theModel's curSide, not the side opposite any card's
    /// owner; the other Enemy* helpers follow the same rule.
    /// </summary>
    public static int EnemyAlliesCount(GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }

        return theModel.players[1 - theModel.curSide].allies.Count;
    }

    public static QuasaRelCard GetEnemyAlly(int index, GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.players[1 - theModel.curSide].allies[index];
    }

    public static int AlliesCount(int side, GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.players[side].allies.Count;
    }

    public static int AlliesCount(GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.players[theModel.curSide].allies.Count;
    }

    public static QuasaRelCard GetAlly(int side, int index, GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.players[side].allies[index];
    }

    public static QuasaRelCard GetAlly(int index, GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.players[theModel.curSide].allies[index];
    }

    /// <summary>
    /// Looks only in the list of card.ownerSide; EnemyAlliesContains looks in the other list, and
    /// StillInPlayAndAlive checks both.
    /// </summary>
    public static bool AlliesContains(QuasaRelCard card, GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.players[card.ownerSide].allies.Contains(card);
    }

    public static bool EnemyAlliesContains(QuasaRelCard card, GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.players[1 - card.ownerSide].allies.Contains(card);
    }

    /// <summary>
    /// True for an ally with health above 0 that is on either board, or for a hero with health
    /// above 0 wherever it is. Items, abilities and locations give false. Both strikes use this to
    /// stop when a fighter has died or left play.
    /// </summary>
    public static bool StillInPlayAndAlive(QuasaRelCard card)
    {
        if (card.cardType == CardTypeEnum.Ally && card.curHealth > 0)
        {
            if (AlliesContains(card) || EnemyAlliesContains(card))
            {
                return true;
            }
        }
        if (card.cardType == CardTypeEnum.Hero && card.curHealth > 0)
        {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// Only heroes carry equipment here, so a null card or a non-hero gives null. It returns the
    /// first weapon in the owner's items that is not fully exhausted, so an exhausted weapon does
    /// not join the fight.
    /// </summary>
    public static QuasaRelCard GetWeapon(QuasaRelCard card)
    {
        if (card == null || card.cardType != CardTypeEnum.Hero)
        {
            return null;
        }

        for (int i = 0; i < model.players[card.ownerSide].items.Count; i++)
        {
            QuasaRelCard check = model.players[card.ownerSide].items[i];
            if (check.cardSubType == CardSubTypeEnum.Weapon && !check.isFullyExhausted)
            {
                return check;
            }
        }
        return null;
    }

    /// <summary>
    /// Same search as GetWeapon, for armor.
    /// </summary>
    public static QuasaRelCard GetArmor(QuasaRelCard card)
    {
        if (card == null || card.cardType != CardTypeEnum.Hero)
        {
            return null;
        }

        for (int i = 0; i < model.players[card.ownerSide].items.Count; i++)
        {
            QuasaRelCard check = model.players[card.ownerSide].items[i];
            if (check.cardSubType == CardSubTypeEnum.Armor && !check.isFullyExhausted)
            {
                return check;
            }
        }
        return null;
    }

    /// <summary>
    /// Counts the current side's removed pile, while AddRemoved, RemoveRemoved and RemovedContains
    /// file cards by originalOwner.
    /// </summary>
    public static int RemovedCount()
    {
        return model.players[model.curSide].removed.Count;
    }

    public static QuasaRelCard GetRemoved(int i)
    {
        return model.players[model.curSide].removed[i];
    }

    /// <summary>
    /// Filed under originalOwner, so a card taken over by the other side still goes to its first
    /// owner's pile.
    /// </summary>
    public static void AddRemoved(QuasaRelCard card)
    {
        model.players[card.originalOwner].removed.Add(card);
    }

    public static void RemoveRemoved(QuasaRelCard card)
    {
        model.players[card.originalOwner].removed.Remove(card);
    }

    public static bool RemovedContains(QuasaRelCard card)
    {
        return model.players[card.originalOwner].removed.Contains(card);
    }

    public static void AddItem(QuasaRelCard card, QuasaRelCard source)
    {
        AddItem(card);
    }

    /// <summary>
    /// Equipping a weapon deals 999 damage to each weapon already in the owner's items, and
    /// equipping armor does the same to each existing armor, before the new card joins the list. A
    /// card already in the list is not added a second time.
    /// </summary>
    public static void AddItem(QuasaRelCard card)
    {
		if (card.cardSubType == CardSubTypeEnum.Weapon)
		{
			for (int i = 0; i < model.players[card.ownerSide].items.Count; i++)
			{
				if (model.players[card.ownerSide].items[i].cardSubType == CardSubTypeEnum.Weapon)
				{
					model.players[card.ownerSide].items[i].Damage(999);
				}
			}
		}
		else if (card.cardSubType == CardSubTypeEnum.Armor)
		{
			for (int i = 0; i < model.players[card.ownerSide].items.Count; i++)
			{
				if (model.players[card.ownerSide].items[i].cardSubType == CardSubTypeEnum.Armor)
				{
					model.players[card.ownerSide].items[i].Damage(999);
				}
			}
		}

        if (!model.players[card.ownerSide].items.Contains(card))
        {
            model.players[card.ownerSide].items.Add(card);
        }
        model.orphanedCards.Remove(card);
    }

    public static void RemoveItem(QuasaRelCard card)
    {
        model.players[card.ownerSide].items.Remove(card);
    }

    public static int EnemyItemsCount(GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.players[1 - theModel.curSide].items.Count;
    }

    public static QuasaRelCard GetEnemyItem(int index, GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.players[1 - theModel.curSide].items[index];
    }

    public static int ItemsCount(int side, GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.players[side].items.Count;
    }

    public static int ItemsCount(GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.players[theModel.curSide].items.Count;
    }

    public static QuasaRelCard GetItem(int side, int index, GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.players[side].items[index];
    }

    public static QuasaRelCard GetItem(int index, GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.players[theModel.curSide].items[index];
    }

    public static bool ItemsContains(QuasaRelCard card, GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.players[card.ownerSide].items.Contains(card);
    }

    /// <summary>
    /// Moves a card from the hand, if it is there, into its owner's resource row as a ready
    /// resource. Resource cards encode their state in cardNumber: 0 means available and -1 means
    /// spent. SetCard(0, side) therefore turns any card into a ready resource.
    /// </summary>
    public static void AddResource(QuasaRelCard card)
    {
        RemoveHand(card);

        model.players[card.ownerSide].resources.Add(card);
        card.SetCard(0, card.ownerSide);
        card.HighlightCard(false);

        if (card.gameObject != null)
        {
            // The visual is set to half a turn about the z axis, the same orientation
            // CreateResource gives new resources.
            card.gameObject.transform.localRotation = UnityEngine.Quaternion.Euler(0, 0, 180);
        }

        model.orphanedCards.Remove(card);
    }

    public static void RemoveResource(QuasaRelCard card)
    {
        model.players[card.ownerSide].resources.Remove(card);
    }

    public static int ResourcesCount()
    {
        return model.players[model.curSide].resources.Count;
    }

    public static int EnemyResourcesCount()
    {
        return model.players[1 - model.curSide].resources.Count;
    }

    public static int ResourcesCount(int side)
    {
        return model.players[side].resources.Count;
    }

    public static QuasaRelCard GetResource(int i)
    {
        return model.players[model.curSide].resources[i];
    }
    
    /// <summary>
    /// The top is the last entry; with an empty row the index is -1 and the access throws.
    /// </summary>
    public static QuasaRelCard GetTopResource()
    {
        return model.players[model.curSide].resources[ResourcesCount() - 1];
    }

    public static QuasaRelCard GetEnemyResource(int i)
    {
        return model.players[1 - model.curSide].resources[i];
    }

    public static QuasaRelCard GetTopEnemyResource()
    {
        return model.players[1 - model.curSide].resources[EnemyResourcesCount() - 1];
    }

    public static QuasaRelCard GetResource(int side, int i)
    {
        return model.players[side].resources[i];
    }

    /// <summary>
    /// Readies up to amount spent resources of the current side, scanning from the front, and then
    /// recomputes availableMana. Example: five resources with indices 3 and 4 spent and amount 1:
    /// index 3 becomes 0, the loop stops, and availableMana becomes 4. With fewer spent cards than
    /// amount, all of them are readied.
    /// </summary>
    public static void RenewResources(int amount)
    {
        int counter = 0;
        if (amount == 0)
        {
            return;
        }

        for (int i = 0; i < ResourcesCount(); i++)
        {
            if (GetResource(i).cardNumber == -1)
            {
                GetResource(i).SetCard(0, CurSide());
                counter++;
            }
            if (counter == amount)
            {
                break;
            }
        }
        UpdateAvailableMana();

    }

    /// <summary>
    /// Spends from the back of the row, the end GetTopResource reads, turning available (0) into
    /// spent (-1). It does not refresh availableMana. Five ready resources and amount 2 turn
    /// indices 4 and 3 into -1, leaving 3 available. With fewer available than amount, all
    /// available ones are spent and no error is raised.
    /// </summary>
    public static void SpendResources(int amount)
    {
        int counter = 0;
        if (amount == 0)
        {
            return;
        }

        for (int i = ResourcesCount() - 1; i >= 0; i--)
        {
            if (GetResource(i).cardNumber == 0)
            {
                GetResource(i).SetCard(-1, CurSide());
                counter++;
            }
            if (counter == amount)
            {
                break;
            }
        }
    }

    public static bool ResourcesContains(QuasaRelCard card)
    {
        return model.players[model.curSide].resources.Contains(card);
    }

    public static bool EnemyResourcesContains(QuasaRelCard card)
    {
        return model.players[1 - model.curSide].resources.Contains(card);
    }

    /// <summary>
    /// Puts card into its owner's hand and pulls it out of the deck, the board, the items and the
    /// graveyard, so it works as a move from wherever the card was. At seven cards it only logs an
    /// error and still adds. summonedAlready is cleared, and OnHandChanged fires for the owner.
    /// </summary>
    public static void AddHand(QuasaRelCard card)
    {
        if (model.players[card.ownerSide].hand.Count == 7)
        {
            UnityEngine.Debug.LogError("Hand size is already at maximum!!!");
        }

        model.players[card.ownerSide].hand.Add(card);
        RemoveDeck(card);
        // If the card was an ally this also fires OnAllyLeftTheBoard.
        RemoveAlly(card);
        RemoveItem(card);
        // trigger is false, so leaving the graveyard this way does not set the
        // undead-left-graveyard flag.
        RemoveGraveyard(card, false);
        model.orphanedCards.Remove(card);
        card.summonedAlready = false;
        OnHandChanged(card.ownerSide);
    }

    /// <summary>
    /// After removal, a card found in none of hand, items, allies, graveyard or locations goes onto
    /// orphanedCards, so Update still ticks it until an Add method places it. OnHandChanged fires
    /// whether or not the card was in the hand.
    /// </summary>
    public static void RemoveHand(QuasaRelCard card)
    {
        model.players[card.ownerSide].hand.Remove(card);

        {
            if (IsCardOrphaned(card) && !model.orphanedCards.Contains(card))
            {
                model.orphanedCards.Add(card);
            }
        }

        OnHandChanged(card.ownerSide);
    }

    public static int HandCount()
    {
        return model.players[model.curSide].hand.Count;
    }

    public static int EnemyHandCount()
    {
        return model.players[1 - model.curSide].hand.Count;
    }

    public static int HandCount(int side)
    {
        return model.players[side].hand.Count;
    }

    /// <summary>
    /// Gives -1 when the card is not in that hand.
    /// </summary>
    public static int IndexOfCard(QuasaRelCard card, int side)
    {
        return model.players[side].hand.IndexOf(card);
    }

    public static bool HandContains(QuasaRelCard card, GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.players[card.ownerSide].hand.Contains(card);
    }

    /// <summary>
    /// Unlike HandContains, this uses the hand opposite theModel's curSide, not the hand of the
    /// card's owner.
    /// </summary>
    public static bool EnemyHandContains(QuasaRelCard card, GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.players[1 - theModel.curSide].hand.Contains(card);
    }

    public static QuasaRelCard GetHand(int i)
    {
        return model.players[model.curSide].hand[i];
    }

    public static QuasaRelCard GetEnemyHand(int i)
    {
        return model.players[1 - model.curSide].hand[i];
    }

    public static QuasaRelCard GetHand(int side, int i)
    {
        return model.players[side].hand[i];
    }

    // sloppy sort, order by cardID, then by arrival sequence
    public static void SortHand()
    {
        // Sorts only the current side's hand.
        model.players[model.curSide].hand.Sort(
            delegate(QuasaRelCard o1, QuasaRelCard o2)
            {
                // Sort key = set × 100000 + card number × 10 + current position in the hand. For
                // set 1, number 23 at position 2 the key is 100000 + 230 + 2 = 100232. The
                // difference of the two keys is returned as the comparison.
                int x1 = (int) o1.cardSet*100000 + o1.cardNumber * 10 + model.players[model.curSide].hand.IndexOf(o1);
                int x2 = (int) o2.cardSet*100000 + o2.cardNumber * 10 + model.players[model.curSide].hand.IndexOf(o2);
                return x1 - x2;
            }
            );
    }

    /// <summary>
    /// Seeds Unity's global Random so the current side's deck gets a repeatable order for a given
    /// seed, then puts the previous seed value back.
    /// </summary>
    public static void ShuffleDeck(int seed)
    {
        int oldSeed = UnityEngine.Random.seed;

        UnityEngine.Random.seed = seed;
        ShuffleDeck();
        UnityEngine.Random.seed = oldSeed;
    }

    /// <summary>
    /// Shuffles side's deck by making that side current for the call and restoring the old one
    /// afterwards. In the editor, a side of 2 or more logs an error, which catches calls that pass
    /// the seed first.
    /// </summary>
    public static void ShuffleDeck(int side, int seed)
    {
        if (side >= 2 && UnityEngine.Application.isEditor)
        {
            UnityEngine.Debug.LogError("ERROR: ShuffleDeck - should be side,seed");
        }

        int oldSide = CurSide();
        SetCurSide(side);
        ShuffleDeck(seed);
        SetCurSide(oldSide);
    }

    /// <summary>
    /// Builds a new list by repeatedly taking a uniformly chosen remaining card (the int form of
    /// Random.Range excludes the upper bound), so every order is equally likely. The old list ends
    /// empty and is replaced by the new one.
    /// </summary>
    public static void ShuffleDeck()
    {
        List<QuasaRelCard> newDeck = new List<QuasaRelCard>();

        while (model.players[model.curSide].deck.Count > 0)
        {
            int randomIndex = UnityEngine.Random.Range(0, model.players[model.curSide].deck.Count);
            newDeck.Add(model.players[model.curSide].deck[randomIndex]);
            model.players[model.curSide].deck.RemoveAt(randomIndex);
        }

        model.players[model.curSide].deck = newDeck;
    }

    /// <summary>
    /// Appends to the end, which Draw and the discard helpers treat as the top of the deck.
    /// </summary>
    public static void AddDeck(QuasaRelCard card)
    {
        model.players[card.ownerSide].deck.Add(card);
    }

    public static int DeckCount()
    {
        return model.players[model.curSide].deck.Count;
    }

    public static int EnemyDeckCount()
    {
        return model.players[1 - model.curSide].deck.Count;
    }

    public static int DeckCount(int side)
    {
        return model.players[side].deck.Count;
    }

    public static void RemoveDeck(QuasaRelCard card)
    {
        model.players[card.ownerSide].deck.Remove(card);
    }

    public static QuasaRelCard GetDeck(int i)
    {
        return model.players[model.curSide].deck[i];
    }

    public static QuasaRelCard GetEnemyDeck(int i)
    {
        return model.players[1 - model.curSide].deck[i];
    }

    public static QuasaRelCard GetDeck(int side, int i)
    {
        return model.players[side].deck[i];
    }

    public static bool DeckContains(QuasaRelCard card)
    {
        return model.players[card.ownerSide].deck.Contains(card);
    }

    public static bool EnemyDeckContains(QuasaRelCard card)
    {
        return model.players[1 - model.curSide].deck.Contains(card);
    }

    /// <summary>
    /// A card is orphaned when it is in none of its owner's hand, items or allies, not in its
    /// original owner's graveyard, and not among the locations.
    /// </summary>
    public static bool IsCardOrphaned(QuasaRelCard card)
    {
        if (HandContains(card))
        {
            return false;
        }
        if (ItemsContains(card))
        {
            return false;
        }
        if (AlliesContains(card))
        {
            return false;
        }
        if (GraveyardContains(card))
        {
            return false;
        }
        if (LocationsContains(card))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Moves a card out of every board zone into its original owner's graveyard and then notifies
    /// every card in play through OnEnterGraveyard. A card flagged exileWhenMovedToGraveyard passes
    /// through the graveyard straight to the removed pile.
    /// </summary>
    public static void AddGraveyard(QuasaRelCard card)
    {
        // Read before anything moves, so OnEnterGraveyard below still runs when the card was
        // already there.
        bool alreadyIsInGraveyard = model.players[card.originalOwner].graveyard.Contains(card);

        int indexOfRemovedAlly = -1;
        // The ally's position is found before RemoveAlly shifts the list, so OnEnterGraveyard can
        // notify the dying card at its former place in the ally order. -1 means it was not an
        // ally.
        for (int j = 0; j < AlliesCount(card.ownerSide); j++)
        {
            QuasaRelCard ally = GetAlly(card.ownerSide, j);
            if (ally == card)
            {
                indexOfRemovedAlly = j;
                break;
            }
        }

        // Also pulls the card from the owner's items, resources and hand and from the shared
        // locations list.
        RemoveAlly(card);
        model.players[card.ownerSide].items.Remove(card);
        model.players[card.ownerSide].resources.Remove(card);
        model.players[card.ownerSide].hand.Remove(card);
        model._gameData.locations.Remove(card);

        {
            // Remove then Add puts the card at the end of the graveyard even if it was already
            // inside.
            model.players[card.originalOwner].graveyard.Remove(card);
            model.players[card.originalOwner].graveyard.Add(card);
        }

        // Exiled cards leave the graveyard again at once, without the undead trigger, and are
        // taken out of the game, which raises OnCardExiled.
        bool exile = card.exileWhenMovedToGraveyard;
        if (exile)
        {
            RemoveGraveyard(card, true);
            RemoveFromTheGame(card);
        }

        // OnEnterGraveyard runs in both cases; a repeated entry also writes a debug log.
        if (alreadyIsInGraveyard)
        {
            UnityEngine.Debug.Log("BOOOOORK!");
            OnEnterGraveyard(card, indexOfRemovedAlly);
        }

        if (!alreadyIsInGraveyard)
        {
            OnEnterGraveyard(card, indexOfRemovedAlly);
        }

        // revived is copied to a local before SetCard and set again after it, so it is true at the
        // end whenever it was true at the start.
        bool revived = false;
        if (card.revived)
        {
            revived = true;
        }
        // Re-initialises a card that was not exiled under its graveyard owner: the original owner
        // normally, but a revived card keeps its current ownerSide.
        if (!exile)
        {
            card.SetCard(card.cardNumber, card.cardSet, card.cardFlag, revived ? card.ownerSide : card.originalOwner);
        }

        // The visual is detached from any parent and set back to unit scale.
        if (card.gameObject != null)
        {
            card.gameObject.transform.parent = null;
            card.gameObject.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
        }
        
        if (revived)
        {
            card.revived = true;
        }

        model.orphanedCards.Remove(card);
    }

    /// <summary>
    /// With trigger true, an undead ally of the current side leaving the graveyard sets the
    /// per-turn flag; internal moves such as AddHand pass false.
    /// </summary>
    public static void RemoveGraveyard(QuasaRelCard card, bool trigger = true)
    {
        if (trigger && card.cardType == CardTypeEnum.Ally && card.cardSubType == CardSubTypeEnum.Undead
            && card.ownerSide == CurSide())
        {
            gameData.undeadAllyLeftMyGraveyardThisTurn = true;
        }

        RemoveGraveyardWhetherInThereOrNot(card);
    }

    /// <summary>
    /// Removes from both the ownerSide and the originalOwner graveyards, since the two can differ
    /// and removing a card that is not in a list does nothing.
    /// </summary>
    static void RemoveGraveyardWhetherInThereOrNot(QuasaRelCard card)
    {
        model.players[card.ownerSide].graveyard.Remove(card);
        model.players[card.originalOwner].graveyard.Remove(card);
    }

    public static int GraveyardCount(int side)
    {
        return model.players[side].graveyard.Count;
    }

    public static int GraveyardCount()
    {
        return model.players[model.curSide].graveyard.Count;
    }

    public static int EnemyGraveyardCount()
    {
        return model.players[1 - model.curSide].graveyard.Count;
    }

    public static bool GraveyardContains(QuasaRelCard card, GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        return theModel.players[card.originalOwner].graveyard.Contains(card);
    }

    public static QuasaRelCard GetGraveyard(int side, int i)
    {
        return model.players[side].graveyard[i];
    }

    public static QuasaRelCard GetGraveyard(int i)
    {
        return model.players[model.curSide].graveyard[i];
    }

    public static QuasaRelCard GetEnemyGraveyard(int i)
    {
        return model.players[1 - model.curSide].graveyard[i];
    }

    public static int MaxHandSize()
    {
        return model.players[model.curSide].maxHandSize;
    }
    
    public static int MaxHandSize(int side)
    {
        return model.players[side].maxHandSize;
    }

    /// <summary>
    /// Asks only side 0's items, whichever side is on turn.
    /// </summary>
    public static bool CanViewTopCard()
    {
        for (int j = 0; j < GameModel.ItemsCount(0); ++j)
        {
            if (GameModel.GetItem(0, j).cardScript.CanViewTopCard())
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Side 0's items can grant the view through their scripts; on side 1, only an item with card
    /// number 149 of the Fates set does, checked by number here.
    /// </summary>
    public static bool CanViewEnemyTopCard()
    {
        for (int j = 0; j < GameModel.ItemsCount(0); ++j)
        {
            if (GameModel.GetItem(0, j).cardScript.CanViewEnemyTopCard())
            {
                return true;
            }
        }
        // ALSO enemy items:
        for (int j = 0; j < GameModel.ItemsCount(1); ++j)
        {
            QuasaRelCard item = GameModel.GetItem(1, j);
            if (item.cardNumber == 149 && item.cardSet == CardSet.Fates)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Polls theModel's current side's allies and then items; the first one that returns true is
    /// enough.
    /// </summary>
    public static bool CanViewEnemyHand(GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        for (int j = 0; j < GameModel.AlliesCount(theModel); ++j)
        {
            if (GetAlly(j, theModel).cardScript.CanViewEnemyHand(theModel.curSide))
            {
                return true;
            }
        }

        for (int j = 0; j < ItemsCount(theModel); ++j)
        {
            if (GetItem(j, theModel).cardScript.CanViewEnemyHand(theModel.curSide))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same poll for the side opposite theModel's curSide, passing that side to the scripts.
    /// </summary>
    public static bool CanEnemyViewEnemyHand(GameModel theModel = null)
    {
        if (theModel == null)
        {
            theModel = model;
        }
        for (int j = 0; j < EnemyAlliesCount(theModel); ++j)
        {
            if (GetEnemyAlly(j, theModel).cardScript.CanViewEnemyHand(1-theModel.curSide))
            {
                return true;
            }
        }

        for (int j = 0; j < EnemyItemsCount(theModel); ++j)
        {
            if (GetEnemyItem(j, theModel).cardScript.CanViewEnemyHand(1 - theModel.curSide))
            {
                return true;
            }
        }

        return false;
    }



    /// <summary>
    /// Ends the current side's turn: end hooks for the ending side, readying its cards and
    /// refilling its resources, switching curSide, start hooks for the new side, advancing
    /// turnCounter and moving the state machine to draw. The game state is locked from the start
    /// until after the start hooks, so non-forced state changes requested from those hooks are held
    /// back.
    /// </summary>
    public static void EndTurn()
    {
        if (!isSimulating)
        {
            // Match statistics change turns only in the real game.
            Singleton<MatchStats>.Instance.SwitchTurn();
        }

        // Per-turn hero combat flags are cleared before any end hook runs.
        gameData.heroKilledAllyDuringCombat = false;
        gameData.heroAttackedThisTurn = false;

        // endingTurn stays true through the end hooks and readying and is cleared just before the
        // side switch.
        gameData.endingTurn = true;

        LockGameState(true);

        // The multiplayer clock is reset here and again at the end.
        GameManager.mpLastMoveTime = UnityEngine.Time.realtimeSinceStartup;
        GameManager.mpLastSecondsLeft = 60;
        GameManager.mpTurnTime = 60;

        QuasaRelCard card = GetHero();
        if (card != null)
        {
            card.OnTurnEnd();
        }

        // Counts are re-read on every pass: when a hook removes a card the count changes, i steps
        // back one and the new count is kept. With allies A, B, C, if A's hook removes A, i goes
        // back to -1 and then 0, so B, now at index 0, is not skipped.
        int alliesCount = AlliesCount();
        for (int i = 0; i < AlliesCount(); i++)
        {
            card = GetAlly(i);
            card.OnTurnEnd();
            if (alliesCount != AlliesCount())
            {
                i--;
                alliesCount = AlliesCount();
            }
        }

        int itemsCount = ItemsCount();
        for (int i = 0; i < ItemsCount(); i++)
        {
            card = GetItem(i);
            card.OnTurnEnd();
            if (itemsCount != ItemsCount())
            {
                i--;
                itemsCount = ItemsCount();
            }
        }

        // Locations are shared, so every listed location gets the ending side's hook.
        for (int i = 0; i < LocationsCount(); i++)
        {
            GetLocation(i).OnTurnEnd();
        }
        
        // Readying for the side still on turn: ability exhaustion cleared, sustain costs paid,
        // card readied.
        card = GetHero();
        if (card != null)
        {
            card.SetAbilityExhausted(false);
            card.PaySustainCosts();
            card.MakeReadied();
        }


        alliesCount = AlliesCount();
        for (int i = 0; i < AlliesCount(); i++)
        {
            card = GetAlly(i);
            card.SetAbilityExhausted(false);
            card.PaySustainCosts();
            card.MakeReadied();
            // Anything on this side now counts as summoned in an earlier turn.
            card.justSummoned = false;
            card.summonedAlready = true;
            if (alliesCount != AlliesCount())
            {
                i--;
                alliesCount = AlliesCount();
            }
        }

        itemsCount = ItemsCount();
        for (int i = 0; i < ItemsCount(); i++)
        {
            card = GetItem(i);
            card.SetAbilityExhausted(false);
            card.PaySustainCosts();
            card.MakeReadied();
            card.justSummoned = false;
            card.summonedAlready = true;
            if (itemsCount != ItemsCount())
            {
                i--;
                itemsCount = ItemsCount();
            }
        }

        // The waiting side's cards are not readied, only marked as no longer newly summoned; its
        // items usable by anyone also get their ability back.
        for (int i = 0; i < EnemyAlliesCount(); i++)
        {
            card = GetEnemyAlly(i);
            card.justSummoned = false;
            card.summonedAlready = true;
        }

        for (int i = 0; i < EnemyItemsCount(); i++)
        {
            card = GetEnemyItem(i);
            if (card.usableByAnyone && card.isAbilityExhausted)
            {
                card.SetAbilityExhausted(false);
            }
            card.justSummoned = false;
            card.summonedAlready = true;
        }

        // A location with either kind of exhaustion gets its ability exhaustion cleared at every
        // turn end.
        for (int i = 0; i < LocationsCount(); i++)
        {
            card = GetLocation(i);
            if (card.isAbilityExhausted || card.isFullyExhausted)
            {
                card.SetAbilityExhausted(false);
            }
        }

        // Every resource of the ending side is set to 0, the available state, so its whole row is
        // ready again.
        for (int i = 0; i < ResourcesCount(); i++)
        {
            GetResource(i).SetCard(0, GetResource(i).ownerSide);
        }

        gameData.endingTurn = false;
        // From here on the parameterless Get and Count helpers refer to the new side.
        SetCurSide(1 - model.curSide);

        RefreshStatus();


        // The new side's hero gains one shadow energy unless some card in play vetoes it through
        // CheckCanGenerateShadowEnergy.
        if (GetHero() != null && CheckCanGenerateShadowEnergy(GetHero()))
        {
            GetHero().SetShadowEnergy(GetHero().shadowEnergy + 1);
        }

        if (GetHero() != null)
        {
            GetHero().OnTurnStart();
        }

        // Start hooks for the new side, with the same loops that step back on removal.
        alliesCount = AlliesCount();
        for (int i = 0; i < AlliesCount(); i++)
        {
            GetAlly(i).OnTurnStart();
            if (alliesCount != AlliesCount())
            {
                i--;
                alliesCount = AlliesCount();
            }
        }

        itemsCount = ItemsCount();
        for (int i = 0; i < ItemsCount(); i++)
        {
            GetItem(i).OnTurnStart();
            if (itemsCount != ItemsCount())
            {
                i--;
                itemsCount = ItemsCount();
            }
        }

        for (int i = 0; i < LocationsCount(); i++)
        {
            GetLocation(i).OnTurnStart();
        }
        

        // Per-turn data rolls over only after the start hooks have run.
        gameData.EndTurn();

        turnCounter++;
        LockGameState(false);
        RefreshStatus();

        // Runs after LockGameState(false), so the lock taken above does not hold this change back.
        GameStateActivate(GameState.GameStateType.draw);
        Utility.FreeMemory();

        GameManager.mpLastMoveTime = UnityEngine.Time.realtimeSinceStartup;
        GameManager.mpTurnTime = 60;
    }

    /// <summary>
    /// Counts the opposing hero and allies that CheckIsProtector accepts, which includes its
    /// passive-ability and can-use gates.
    /// </summary>
    public static int EnemyProtectorCount()
    {
        int count = 0;

        if (GetEnemyHero() != null && CheckIsProtector(GetEnemyHero()))
        {
            count++;
        }

        for (int i = 0; i < EnemyAlliesCount(); i++)
        {
            if (CheckIsProtector(GetEnemyAlly(i)))
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Heuristic board score, computed from side 0's view and negated when side 1 is on turn, so a
    /// higher value favours the side whose turn it is. Terms: hero health × 5, resources × 2, hand
    /// size, for each living ally health plus cast cost plus attack when it could attack, and for
    /// each item 1 plus the cast cost of weapons and armor.
    /// </summary>
    public static float GetRelativeScore()
    {
        float score = 0;

        if (model.players[0].hero != null)
        {
            // Example: heroes at 20 and 15 give 100 - 75 = 25; then 5 resources against 4 add 2,
            // and hands of 3 against 5 subtract 2, leaving 25 before board terms.
            score += (float)model.players[0].hero.curHealth * 5;
        }
        if (model.players[1].hero != null)
        {
            score -= (float)model.players[1].hero.curHealth * 5;
        }

        float tempAllyScore = 0;
        float tempArenaScore = 0;
        float tempItemScore = 0;

        tempArenaScore += model.players[0].resources.Count * 2;
        tempArenaScore -= model.players[1].resources.Count * 2;

        tempArenaScore += model.players[0].hand.Count;
        tempArenaScore -= model.players[1].hand.Count;

        // curSide is set to each ally's side around CanAttack, so the check runs as if on that
        // side's turn, and is restored afterwards.
        int curSide = CurSide();

        SetCurSide(0);
        for (int i = 0; i < model.players[0].allies.Count; i++)
        {
            QuasaRelCard target = model.players[0].allies[i];
            if (target.curHealth > 0)
            {
                tempAllyScore += (float)target.curHealth;
                tempAllyScore += (float)target.castCost;

                // Exhaustion is lifted only for the CanAttack test and then put back, so the score
                // counts attack potential, not readiness.
                bool wasExhausted = target.isFullyExhausted;
                target.isFullyExhausted = false;

                if (target.CanAttack())
                {
                    tempAllyScore += (float)target.attack;
                }

                target.isFullyExhausted = wasExhausted;
            }
        }
        SetCurSide(1);
        for (int i = 0; i < model.players[1].allies.Count; i++)
        {
            QuasaRelCard target = model.players[1].allies[i];
            if (target.curHealth > 0)
            {
                tempAllyScore -= (float)target.curHealth;
                tempAllyScore -= (float)target.castCost;

                bool wasExhausted = target.isFullyExhausted;
                target.isFullyExhausted = false;

                if (target.CanAttack())
                {
                    tempAllyScore -= (float)target.attack;
                }

                target.isFullyExhausted = wasExhausted;
            }
        }
        SetCurSide(curSide);

        for (int i = 0; i < model.players[0].items.Count; i++)
        {
            QuasaRelCard target = model.players[0].items[i];
            tempArenaScore += 1;
            if (target.cardSubType == CardSubTypeEnum.Armor ||
                target.cardSubType == CardSubTypeEnum.Weapon)
            {
                tempItemScore += target.castCost;
            }
        }
        for (int i = 0; i < model.players[1].items.Count; i++)
        {
            QuasaRelCard target = model.players[1].items[i];
            tempArenaScore -= 1;
            if (target.cardSubType == CardSubTypeEnum.Armor ||
                target.cardSubType == CardSubTypeEnum.Weapon)
            {
                tempItemScore -= target.castCost;
            }
        }
        score += tempArenaScore;
        score += tempAllyScore;
        score += tempItemScore;

        // Because of the else, when both heroes are at 0 or less only the -999 applies.
        if (model.players[0].hero != null && model.players[0].hero.curHealth <= 0)
        {
            score -= 999;
        }
        else if (model.players[1].hero != null && model.players[1].hero.curHealth <= 0)
        {
            score += 999;
        }

        if (CurSide() != 0)
        {
            score *= -1;
        }

        return score;
    }



    /// <summary>
    /// Non-soft activation; the two-argument form lets callers request a soft change, as combat
    /// cleanup does.
    /// </summary>
    public static void GameStateActivate(GameState.GameStateType newState)
    {
        model.gameState.GameStateActivate(newState, false);
    }

    public static void GameStateActivate(GameState.GameStateType newState, bool softChange)
    {
        model.gameState.GameStateActivate(newState, softChange);
    }

    /// <summary>
    /// Draws the top, that is the last, card of side's deck into side's hand. curSide is set to
    /// side so the parameterless helpers read that side, and every exit restores it. A full hand
    /// draws nothing. An empty deck instead deals 1 EmptyDeck damage to that side's hero.
    /// </summary>
    public static void Draw(int side)
    {
        // Worked out before the side switch; drawing for the side not on turn sets
        // opposingPlayerHasDrawnACardThisTurn.
        bool enemySide = (side != CurSide());
        int save = CurSide();
        SetCurSide(side);

        if (HandCount() == GameModel.MaxHandSize())
        {
            // Hand is already full
            SetCurSide(save);
            return;
        }

        if (DeckCount() == 0)
        {
            if (GetHero() != null)
            {
                GetHero().Damage(1, 0.1f, null, false, true, AttackTypeEnum.EmptyDeck);
            }

            SetCurSide(save);
            return;
        }

        int index = DeckCount() - 1;
        QuasaRelCard drawn_card = GetDeck(index);

        if (enemySide)
        {
            gameData.opposingPlayerHasDrawnACardThisTurn = true;
        }

        // The draw animation plays only when a Gameplay view exists and no attack animation is
        // running; the model change happens either way.
        if (game != null && !gameData.doingAttackAnimation)
        {
            AddHand(drawn_card);
            game.DrawCard(drawn_card, side);
        }
        else
        {
            AddHand(drawn_card);
        }

        // Raised for every successful draw, because the top of the deck changed.
        OnTopOfDeckChanged(side);

        SetCurSide(save);
    }

    /// <summary>
    /// Like Draw, but takes index 0, the bottom of the deck, and raises neither the opponent-draw
    /// flag nor OnTopOfDeckChanged. On side 0 the visual is flipped unless observing, and in every
    /// case with a visual it is lifted 2 units on y.
    /// </summary>
    public static void DrawFromBottom(int side)
    {
        int save = CurSide();
        SetCurSide(side);

        if (HandCount() == GameModel.MaxHandSize())
        {
            // Hand is already full
            SetCurSide(save);
            return;
        }

        if (DeckCount() == 0)
        {
            if (GetHero() != null)
            {
                GetHero().Damage(1, 0.1f, null, false, true, AttackTypeEnum.EmptyDeck);
            }

            SetCurSide(save);
            return;
        }

        QuasaRelCard drawn_card = GetDeck(0);

        AddHand(drawn_card);

        if (drawn_card.gameObject != null)
        {
            if (CurSide() == 0 && !GameManager.mpIsObserving)
            {
                sTween.rotateBy(drawn_card.gameObject, 0.5f, 0.0f, 0.0f, 0.0f, -0.5f);
            }

            UnityEngine.Vector3 v = drawn_card.gameObject.transform.position;
            v.y += 2.0f;
            drawn_card.gameObject.transform.position = v;
        }

        if (game != null && !gameData.doingAttackAnimation)
        {
            game.UpdateHand();
        }

        SetCurSide(save);
    }

    /// <summary>
    /// Counts the current side's resources whose cardNumber is 0, the available state.
    /// </summary>
    public static void UpdateAvailableMana()
    {
        availableMana = 0;

        for (int i = 0; i < ResourcesCount(); i++)
        {
            if (GetResource(i).cardNumber == 0)
            {
                availableMana++;
            }
        }
    }

	/// <summary>
	/// Lists what attacker may attack on the side opposite the current one. The enemy hero
	/// qualifies whenever it can be targeted and attacked. Enemy allies are filtered by Protector:
	/// if any enemy protector exists (the hero counts), only protectors qualify unless the attacker
	/// ignores Protector. With allies A, B (protector) and C, the list is the hero, if attackable,
	/// and B. attacker may be null; it is handed to the card checks as is.
	/// </summary>
	public static List<QuasaRelCard> GetAttackTargets(QuasaRelCard attacker = null, bool doHighlight = false)
    {
        List<QuasaRelCard> result = new List<QuasaRelCard>();

        QuasaRelCard tempTarget = GetEnemyHero();
        if (tempTarget != null)
        {
            if (tempTarget.CanBeTargetedBy(attacker) && tempTarget.CanBeAttackedBy(attacker))
            {
                result.Add(tempTarget);
            }
        }

        for (int i = 0; i < EnemyAlliesCount(); i++)
        {
            tempTarget = GetEnemyAlly(i);

            // EnemyProtectorCount is recomputed for each ally.
            if (EnemyProtectorCount() == 0 || CheckIsProtector(tempTarget) || (attacker != null && attacker.IgnoresProtector()))
            {
                if (tempTarget.CanBeTargetedBy(attacker) && tempTarget.CanBeAttackedBy(attacker))
                {
                    result.Add(tempTarget);
                }
            }
        }

        if (doHighlight)
        {
            // With doHighlight the result becomes the shared highlight list; it is a separate
            // copy, so later edits to one list do not change the other.
            gameData.highlightedCards = new List<QuasaRelCard>(result);

            if (attacker != null)
            {
                attacker.HighlightCard(true);
            }

            if (game != null)
            {
                game.DrawHighlightedCards();
            }
        }

        return result;
    }

    /// <summary>
    /// Clears the highlight on every listed card and empties the list. The current attacker is
    /// unhighlighted separately because Cast highlights the card it sets as gameData.attacker after
    /// taking it out of the list.
    /// </summary>
    public static void UnhighlightCards()
    {
        for (int i = 0; i < gameData.highlightedCards.Count; i++)
        {
            gameData.highlightedCards[i].HighlightCard(false);
        }
        gameData.highlightedCards.Clear();

        if (gameData.attacker != null)
        {
            gameData.attacker.HighlightCard(false);
        }
    }

    /// <summary>
    /// Per-frame tick: advances the encrypted store, then each card of the current side (hero and
    /// attachments, allies and attachments, items and attachments, hand, graveyard, deck,
    /// resources), all locations, then the same zones of the other side, then orphaned cards, and
    /// last the state machine.
    /// </summary>
    public static void Update(float deltaTime)
    {
        model.data.Update(deltaTime);

        QuasaRelCard card = GetHero();
        if (card != null)
        {
            card.Update(deltaTime);

            for (int j = 0; j < card.attachedCards.Count; j++)
            {
                card.attachedCards[j].Update(deltaTime);
            }
        }

        for (int i = 0; i < AlliesCount(); i++)
        {
            card = GetAlly(i);
            card.Update(deltaTime);

            for (int j = 0; j < card.attachedCards.Count; j++)
            {
                card.attachedCards[j].Update(deltaTime);
            }

            // If the ally at i changed during its update, a card at or before i was removed, so i
            // steps back to visit the card that moved into that slot.
            if (i < AlliesCount() && card != GetAlly(i))
            {
                i--;
            }
        }

        for (int i = 0; i < ItemsCount(); i++)
        {
            card = GetItem(i);
            card.Update(deltaTime);

            for (int j = 0; j < card.attachedCards.Count; j++)
            {
                card.attachedCards[j].Update(deltaTime);
            }
        }

        for (int i = 0; i < HandCount(); i++)
        {
            card = GetHand(i);
            card.Update(deltaTime);
        }

        for (int i = 0; i < GraveyardCount(); i++)
        {
            card = GetGraveyard(i);
            card.Update(deltaTime);
        }

        for (int i = 0; i < DeckCount(); i++)
        {
            card = GetDeck(i);
            card.Update(deltaTime);
        }

        for (int i = 0; i < ResourcesCount(); i++)
        {
            card = GetResource(i);
            card.Update(deltaTime);
        }

        for (int i = 0; i < LocationsCount(); i++)
        {
            card = GetLocation(i);
            card.Update(deltaTime);
        }



        // second player

        card = GetEnemyHero();
        if (card != null)
        {
            card.Update(deltaTime);

            for (int j = 0; j < card.attachedCards.Count; j++)
            {
                card.attachedCards[j].Update(deltaTime);
            }
        }

        for (int i = 0; i < EnemyAlliesCount(); i++)
        {
            card = GetEnemyAlly(i);
            card.Update(deltaTime);

            for (int j = 0; j < card.attachedCards.Count; j++)
            {
                card.attachedCards[j].Update(deltaTime);
            }

            if (i < EnemyAlliesCount() && card != GetEnemyAlly(i))
            {
                i--;
            }
        }

        for (int i = 0; i < EnemyItemsCount(); i++)
        {
            card = GetEnemyItem(i);
            card.Update(deltaTime);

            for (int j = 0; j < card.attachedCards.Count; j++)
            {
                card.attachedCards[j].Update(deltaTime);
            }
        }

        for (int i = 0; i < EnemyHandCount(); i++)
        {
            card = GetEnemyHand(i);
            card.Update(deltaTime);
        }

        for (int i = 0; i < EnemyGraveyardCount(); i++)
        {
            card = GetEnemyGraveyard(i);
            card.Update(deltaTime);
        }

        for (int i = 0; i < EnemyDeckCount(); i++)
        {
            card = GetEnemyDeck(i);
            card.Update(deltaTime);
        }

        for (int i = 0; i < EnemyResourcesCount(); i++)
        {
            card = GetEnemyResource(i);
            card.Update(deltaTime);
        }

        for (int i = 0; i < model.orphanedCards.Count; i++)
        {
            card = model.orphanedCards[i];
            card.Update(deltaTime);

            // A card that left orphanedCards during its own update shifted the next one into slot
            // i, so i steps back.
            if (!model.orphanedCards.Contains(card))
            {
                i--;
            }
        }

        model.gameState.Update(deltaTime);
    }

    public static void Cast(QuasaRelCard card)
    {
        Cast(card, false);
    }

    /// <summary>
    /// Plays a card from the hand or uses the ability of a card in play for the current side. It
    /// decides which of the two it is, works out and pays the cost unless isPartTwo, then resolves
    /// at once when no targets are needed or enters the target state for SetTarget to finish.
    /// isPartTwo marks the second half of a queued cast, for which payment is skipped.
    /// </summary>
    public static void Cast(QuasaRelCard card, bool isPartTwo)
    {
        QuasaRelCard hero = GetHero();
        int save = CurSide();

        // Clears the view's clicked card before anything else happens.
        if (game != null)
        {
            game.clickedCard = null;
        }

        // Cleared so a true value later comes from this cast.
        gameData.trapTriggered = false;

        // The cost is worked out before RemoveHand, because GetSummoningCost adds the card's own
        // hand-only change only while the card is still in the hand.
        int cost;
        // Queued Cast
        if (isPartTwo && GameController.queuedClickedCard != null
            && GameController.queuedClickedCard.cardType == CardTypeEnum.Ability
            && !ItemsContains(GameController.queuedClickedCard))
        {
            // Second half of a queued cast whose queued card is an ability not among the items:
            // costed as a played card and not taken from the hand here.
            cost = GetSummoningCost(card);
            gameData.isAbility = false;
        }
        else if (HandContains(card))
        {
            cost = GetSummoningCost(card);

            RemoveHand(card);
            gameData.isAbility = false;
        }
        else
        {
            // Neither queued nor in the hand: treated as the ability of a card in play, costed at
            // its ability cost.
            gameData.isAbility = true;
            cost = card.AbilityCost();
        }

        // Payment: a hero's ability spends the hero's own shadow energy; armor and weapon
        // abilities spend the hero's shadow energy unless they use durability, which costs nothing
        // here; other shadow-energy abilities also spend the hero's; remaining abilities above 0
        // spend resources unless they use durability. A played card spends resources. Each spend
        // is skipped for part two.
        gameData.usedShadowEnergy = false;
        if (gameData.isAbility && card.cardType == CardTypeEnum.Hero)
        {
            if (!isPartTwo)
            {
                gameData.usedShadowEnergy = true;

                card.SetShadowEnergy(card.shadowEnergy - cost);
            }
        }
        else if (gameData.isAbility)
        {
            if ((card.cardSubType == CardSubTypeEnum.Armor
                 || card.cardSubType == CardSubTypeEnum.Weapon))
            {
                if (card.usesDurability)
                {
                    ;
                }
                else if (!isPartTwo)
                {
                    gameData.usedShadowEnergy = true;

                    // hero is the current side's hero read at the top; this line needs one to
                    // exist.
                    hero.SetShadowEnergy(hero.shadowEnergy - cost);
                }
            }
            else if (card.usesShadowEnergy)
            {
                if (!isPartTwo)
                {
                    gameData.usedShadowEnergy = true;

                    hero.SetShadowEnergy(hero.shadowEnergy - cost);
                }
            }
            else if (cost > 0)
            {
                if (gameData.isAbility &&
                    card.usesDurability)
                {
                    ;
                }
                else
                {
                    if (!isPartTwo)
                    {
                        SpendResources(cost);
                    }

                    // Mana is refreshed even for part two, where nothing was spent.
                    UpdateAvailableMana();
                }
            }
        }
        else
        {
            if (cost > 0)
            {
                if (!isPartTwo)
                {
                    SpendResources(cost);
                }

                UpdateAvailableMana();
            }
        }

        // Spawns the Activated effect prefab just above the card and parents it to the card so it
        // follows the card's moves.
        if (card.gameObject != null)
        {
            UnityEngine.Vector3 v = card.gameObject.transform.position;
            v.y += 0.1f;
            UnityEngine.GameObject effect = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Activated"), v,
                                                                   card.gameObject.transform.rotation);
            effect.transform.parent = card.gameObject.transform;
        }

        // Passed to the view's hand layout as the recentring speed.
        float recenterCardsSpeed = 1;

        if (game != null)
        {
            game.UpdateHand(save, recenterCardsSpeed, false);
        }

        // The cast card leaves the highlight list and loses its glow before any targets are
        // highlighted.
        gameData.highlightedCards.Remove(card);
        card.HighlightCard(false);

        // Abilities use their own target count; more than one target sets isMultipleTargets.
        gameData.targetsNeeded = card.NumberOfTargets();
        if (gameData.isAbility)
        {
            gameData.targetsNeeded = card.NumberOfAbilityTargets();
        }

        if (gameData.targetsNeeded > 1)
        {
            gameData.isMultipleTargets = true;
        }
        else
        {
            gameData.isMultipleTargets = false;
        }

        // No targets: the multiplayer turn timer gains 15 seconds, stored targets are cleared,
        // OnBeforeCardCast listeners may set cancelCast, and then the ability or cast hooks fire
        // unless cancelled. The state returns to action.
        if (gameData.targetsNeeded == 0)
        {
            GameManager.mpTurnTime += 15;

            gameData.cancelCast = false;
            card.cardScript.ClearTargets();
            OnBeforeCardCast(card, gameData.isAbility);
            if (!gameData.cancelCast && gameData.isAbility)
            {
                card.OnUseAbility();
                OnCardAbility(card);
            }
            else if (!gameData.cancelCast && !gameData.isAbility)
            {
                card.OnCast();
                OnCardCast(card);
            }

            if (gameData.usedShadowEnergy)
            {
                OnUsedShadowEnergy(card);
            }

            GameStateActivate(GameState.GameStateType.action);
        }
        else
        {
            // Targeted: the card becomes gameData.attacker with no targets picked and starts
            // targeting, the state moves to target and the valid targets are highlighted. Each
            // later SetTarget call counts one target down.
            if (gameData.isAbility)
            {
                gameData.attacker = card;
                gameData.targetsPicked = 0;
                card.StartTargeting();

                GameStateActivate(GameState.GameStateType.target);

                gameData.highlightedCards = card.GetAbilityTargets();
                card.HighlightCard(true);
            }
            else
            {
                gameData.attacker = card;
                gameData.targetsPicked = 0;
                card.StartTargeting();

                // A played card with a visual is recorded as CastedCard and unparented while it
                // waits for targets.
                if (card.gameObject != null)
                {
                    gameData.CastedCard = card;
                    card.gameObject.transform.parent = null;
                }

                GameStateActivate(GameState.GameStateType.target);

                gameData.highlightedCards = card.GetTargets();
                card.HighlightCard(true);
            }

            if (game != null)
            {
                game.DrawHighlightedCards();
            }
        }
    }

    /// <summary>
    /// Only records the pair; no combat happens here.
    /// </summary>
    public static void QueueAttack(QuasaRelCard _attacker, QuasaRelCard _target)
    {
        model.queuedAttackers.Add(_attacker);
        model.queuedTargets.Add(_target);
    }

    /// <summary>
    /// Makes a new resource card for side. A visual is made only when the current side's hero has a
    /// game object, and it is placed at the playmat slot after side's current last resource. The
    /// card is set to 0 (available) and gets side as original owner.
    /// </summary>
    public static void CreateResource(int side)
    {
		QuasaRelCard newCard = new QuasaRelCard();
        UnityEngine.GameObject newGuy = null;

        if (GetHero() != null && GetHero().gameObject != null)
        {
            UnityEngine.Vector3 v = Playmat.ResourcesLocation(side, ResourcesCount(side));
            newGuy = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("card"), v, UnityEngine.Quaternion.identity);
            newCard.SetObject(newGuy);
        }

        newCard.SetCard(0, side);
        newCard.originalOwner = side;

        if (newGuy != null)
        {
            newCard.SetCardBack(GameModel.CardBack(side));

            newGuy.transform.Rotate(UnityEngine.Vector3.forward * 180);
            // Only side 0's resources get the drag component, added in a disabled state; the
            // GameManager condition decides whether it is added at all.
            if (side == 0)
            {
                if (GameManager.mid == 0 || !GameManager.mpIsObserving)
                {
                    newGuy.AddComponent<UIDragCard>();
                    newGuy.GetComponent<UIDragCard>().target = newGuy.transform;
                    newGuy.GetComponent<UIDragCard>().enabled = false;
                }
            }
        }

        // The new card is in no hand, so the RemoveHand inside AddResource removes nothing but
        // still fires OnHandChanged.
        AddResource(newCard);
    }

    public static void Attack(QuasaRelCard _attacker, QuasaRelCard _target)
    {
		Attack(_attacker, _target, true);
	}

	/// <summary>
	/// Resolves a fight between _attacker and _target. directAttack marks the attacker as having
	/// attacked directly and lets cleanup exhaust it. Without a Gameplay view, or while simulating,
	/// both strikes and cleanup run at once; otherwise input is blocked and the same sequence runs
	/// in a coroutine with animations, which unblocks input and cleans up at the end.
	/// </summary>
	public static void Attack(QuasaRelCard _attacker, QuasaRelCard _target, bool directAttack)
	{
		gameData.usedShadowEnergy = false;
        gameData.attacker = _attacker;
        gameData.target = _target;

		if (directAttack)
		{
			gameData.attacker.attackedDirectlyThisTurn = true;
		}

        // Setup runs before the branch, so both paths share it.
        model._Attack_Setup();

        if (game == null || isSimulating)
        {
            // A Defender target strikes first unless the attacker has Ambush: Part2, the target
            // hitting the attacker, runs before Part1. Equipment is re-read before each strike
            // because the first strike can break or remove it.
            if (CheckIsDefender(_target) && !CheckHasAmbush(_attacker))
            {
                model.UpdateCombatWeaponsAndArmor();
                model._Attack_Part2();

                model.UpdateCombatWeaponsAndArmor();
                model._Attack_Part1();
            }
            else
            {
                model.UpdateCombatWeaponsAndArmor();
                model._Attack_Part1();

                model.UpdateCombatWeaponsAndArmor();
                model._Attack_Part2();
            }

			model._Attack_Cleanup(directAttack);
        }
        else
        {
            game.BlockInput(true);
			CoroutineManager.Start(model._DoAttackAnimation(directAttack));
        }
    }

    /// <summary>
    /// Loads each fighter's current armor and weapon. Armor card 164 of the Base set clears its
    /// wearer's weapon for the strike.
    /// </summary>
    void UpdateCombatWeaponsAndArmor()
    {
        attackerArmor = GetArmor(gameData.attacker);
        attackerWeapon = GetWeapon(gameData.attacker);
        targetArmor = GetArmor(gameData.target);
        targetWeapon = GetWeapon(gameData.target);

        if (attackerArmor != null && attackerArmor.cardNumber == 164
            && attackerArmor.cardSet == CardSet.Base)
        {
            attackerWeapon = null;
        }

        if (targetArmor != null && targetArmor.cardNumber == 164
            && targetArmor.cardSet == CardSet.Base)
        {
            targetWeapon = null;
        }
    }

    /// <summary>
    /// Marks combat as running, clears per-fight flags and highlights, raises OnAttackBy and
    /// OnEnterCombat, applies the card-57 ignite, loads equipment, and in a visual game moves both
    /// fighters and their equipment into attack position.
    /// </summary>
    void _Attack_Setup()
    {
        if (game != null)
        {
            game.HideCard();
        }

        // doingAttackAnimation is set even on the instant path; Draw and DrawFromBottom check it
        // before touching the view.
        gameData.doingAttackAnimation = true;
        gameData.inCombat = true;
        gameData.abortCombat = false;
        gameData.attackerWasRevivedInCombat = false;
        gameData.weaponShouldLoseAdditionalDurability = false;
        gameData.trapTriggered = false;

        UnhighlightCards();

        OnAttackBy(gameData.attacker, gameData.target);

        // Card 57 of the Base set sets an ally it fights on fire, if the ally is alive, not in a
        // graveyard, and the card's passives are not blocked. It is checked with the card as
        // target and as attacker.
        if (gameData.attacker.cardType == CardTypeEnum.Ally 
            && gameData.target.cardNumber == 57
            && gameData.target.cardSet == CardSet.Base
            && gameData.attacker.curHealth > 0 && !GraveyardContains(gameData.attacker))
        {
            if (CheckCanUsePassiveAbilities(gameData.target))
            {
                gameData.attacker.SetOnFire(gameData.target);
            }
        }
        if (gameData.target.cardType == CardTypeEnum.Ally
            && gameData.attacker.cardNumber == 57
            && gameData.attacker.cardSet == CardSet.Base
            && gameData.target.curHealth > 0 && !GraveyardContains(gameData.target))
        {
            if (CheckCanUsePassiveAbilities(gameData.attacker))
            {
                gameData.target.SetOnFire(gameData.attacker);
            }
        }

        OnEnterCombat(gameData.attacker, gameData.target);

        UpdateCombatWeaponsAndArmor();

        if (game != null && !isSimulating)
        {
            sTween.stop(gameData.attacker.gameObject);
            sTween.stop(gameData.target.gameObject);

            // Fighters are parented to the main camera and tweened over 0.5 s to their attack
            // positions; weapons go to +4.5 and armor to -4.5 on the wearer's local x.
            gameData.attacker.gameObject.transform.parent = UnityEngine.Camera.main.transform;
            gameData.target.gameObject.transform.parent = UnityEngine.Camera.main.transform;

            sTween.moveTo(gameData.attacker.gameObject, 0.5f, 0.0f, CameraControl.GetAttackPos(gameData.attacker, true));
            sTween.rotateTo(gameData.attacker.gameObject, 0.5f, 0.0f, 90.0f, 180.0f, 0.0f);
            sTween.scaleTo(gameData.attacker.gameObject, 0.5f, 0.0f, UnityEngine.Vector3.one);

            sTween.moveTo(gameData.target.gameObject, 0.5f, 0.0f, CameraControl.GetAttackPos(gameData.target, false));
            sTween.rotateTo(gameData.target.gameObject, 0.5f, 0.0f, 90.0f, 180.0f, 0.0f);
            sTween.scaleTo(gameData.target.gameObject, 0.5f, 0.0f, UnityEngine.Vector3.one);

            if (attackerWeapon != null)
            {
                attackerWeapon.gameObject.transform.parent = gameData.attacker.gameObject.transform;
                sTween.moveTo(attackerWeapon.gameObject, 0.5f, 0.0f, 4.5f, -0.5f, 0.0f);
                sTween.rotateTo(attackerWeapon.gameObject, 0.5f, 0.0f, 0.0f, 0.0f, 0.0f);
                sTween.scaleTo(attackerWeapon.gameObject, 0.5f, 0.0f, UnityEngine.Vector3.one);
            }
            if (attackerArmor != null)
            {
                attackerArmor.gameObject.transform.parent = gameData.attacker.gameObject.transform;
                sTween.moveTo(attackerArmor.gameObject, 0.5f, 0.0f, -4.5f, -0.5f, 0.0f);
                sTween.rotateTo(attackerArmor.gameObject, 0.5f, 0.0f, 0.0f, 0.0f, 0.0f);
                sTween.scaleTo(attackerArmor.gameObject, 0.5f, 0.0f, UnityEngine.Vector3.one);
            }

            if (targetWeapon != null)
            {
                targetWeapon.gameObject.transform.parent = gameData.target.gameObject.transform;
                sTween.moveTo(targetWeapon.gameObject, 0.5f, 0.0f, 4.5f, -0.5f, 0.0f);
                sTween.rotateTo(targetWeapon.gameObject, 0.5f, 0.0f, 0.0f, 0.0f, 0.0f);
                sTween.scaleTo(targetWeapon.gameObject, 0.5f, 0.0f, UnityEngine.Vector3.one);
            }
            if (targetArmor != null)
            {
                targetArmor.gameObject.transform.parent = gameData.target.gameObject.transform;
                sTween.moveTo(targetArmor.gameObject, 0.5f, 0.0f, -4.5f, -0.5f, 0.0f);
                sTween.rotateTo(targetArmor.gameObject, 0.5f, 0.0f, 0.0f, 0.0f, 0.0f);
                sTween.scaleTo(targetArmor.gameObject, 0.5f, 0.0f, UnityEngine.Vector3.one);
            }
        }
    }

    /// <summary>
    /// The attacker's strike on the target. It stops at once if either fighter is out of play or
    /// dead, or if combat was already aborted.
    /// </summary>
    void _Attack_Part1()
    {
        gameData.attackPart = 1;

        if (!StillInPlayAndAlive(gameData.attacker) || !StillInPlayAndAlive(gameData.target))
        {
            return;
        }

        if (gameData.abortCombat)
        {
            return;
        }

        // hp is kept so the damage actually dealt can be measured after Damage runs.
        int hp = gameData.target.curHealth;
        int damage = gameData.attacker.attack;
        bool hadAmbush = (CheckHasAmbush(gameData.attacker) || (attackerWeapon != null && CheckHasAmbush(attackerWeapon)));

        // Damage is built as attacker attack + weapon attack + weapon bonus + attacker bonus,
        // minus armor defense (only if the weapon lets armor reduce it), armor reduction and
        // target reduction. Example: attack 3, weapon 2, no bonuses, armor defense 2 and no
        // further reduction gives 3.
        if (attackerWeapon != null)
        {
            damage += attackerWeapon.attack;

            // Weapon card 184 of the Base set gets its special hook before its bonus is counted.
            if (attackerWeapon.cardNumber == 184 && attackerWeapon.cardSet == CardSet.Base)
            {
                attackerWeapon.OnSpecialCase();
            }

            damage += GetAttackDamageIncrease(attackerWeapon, damage);
        }

        damage += GetAttackDamageIncrease(gameData.attacker, damage);

        if (targetArmor != null)
        {
            // Armor's effective defense is its base defense plus its current change.
            int save = targetArmor.defense + targetArmor.GetDefenseValueChange(targetArmor);

            if (attackerWeapon == null || attackerWeapon.cardScript.ArmorCanReduceWeaponDamage())
            {
                damage -= save;
            }

            // Armor card 162 of the Base set calls Freeze(1) on the attacker whenever it is hit.
            if (targetArmor.cardNumber == 162
                && targetArmor.cardSet == CardSet.Base)
            {
                gameData.attacker.Freeze(1);
            }

            damage -= GetAttackDamageReduction(targetArmor, damage);
        }

        damage -= GetAttackDamageReduction(gameData.target, damage);

        // A negative total becomes 0, as does any damage to a target that cannot be damaged,
        // unless CannotReduceAnyDamageAtAll is set on it.
        if (damage < 0
            || (!gameData.target.CanBeDamaged(false) && !gameData.target.CannotReduceAnyDamageAtAll()))
        {
            damage = 0;
        }

        // The damage type and the last Damage flag come from the weapon when there is one: the
        // flag is the negation of AllyAndArmorAbilitiesCanReduceDamage.
        AttackTypeEnum damageType = gameData.attacker.attackType;
        bool weaponMayIgnoreArmor = true;

        if (attackerWeapon != null)
        {
            damageType = attackerWeapon.attackType;
            weaponMayIgnoreArmor = attackerWeapon.cardScript.AllyAndArmorAbilitiesCanReduceDamage();
        }

        gameData.target.Damage(damage, 0, gameData.attacker, true, !weaponMayIgnoreArmor, damageType);

        // Either fighter at 0 health or less raises OnKillsInCombat with the other as killer.
        if (gameData.target.curHealth <= 0)
        {
            OnKillsInCombat(gameData.attacker, gameData.target);
        }

        if (gameData.attacker.curHealth <= 0)
        {
            OnKillsInCombat(gameData.target, gameData.attacker);
        }

        // The weapon loses one durability per strike, or two when
        // weaponShouldLoseAdditionalDurability was set. Broken equipment with a visual is
        // unparented and tweened to 0.5 below its wearer.
        if (attackerWeapon != null)
        {
            attackerWeapon.DecreaseDurability();
            if (gameData.weaponShouldLoseAdditionalDurability)
            {
                attackerWeapon.DecreaseDurability();
            }

            if (attackerWeapon.durability <= 0 && attackerWeapon.gameObject != null)
            {
                attackerWeapon.gameObject.transform.parent = null;
                UnityEngine.Vector3 moveTarget = gameData.attacker.gameObject.transform.position;
                moveTarget.y -= 0.5f;

                sTween.moveTo(attackerWeapon.gameObject, 0.5f, 1.0f, moveTarget);
            }
        }

        if (targetArmor != null)
        {
            targetArmor.DecreaseDurability();
            if (targetArmor.durability <= 0 && targetArmor.gameObject != null)
            {
                targetArmor.gameObject.transform.parent = null;
                UnityEngine.Vector3 moveTarget = gameData.target.gameObject.transform.position;
                moveTarget.y -= 0.5f;

                sTween.moveTo(targetArmor.gameObject, 0.5f, 1.0f, moveTarget);
            }
        }

        // From here damage means health actually lost, so the effects below see 0 when Damage
        // prevented everything.
        damage = hp - gameData.target.curHealth;

        // Card-specific on-hit effects follow, each keyed by card number and set, most requiring
        // damage above 0 against a hero.
        if (damage > 0 && attackerWeapon != null && gameData.target.cardType == CardTypeEnum.Hero
            && attackerWeapon.cardNumber == 182 && attackerWeapon.cardSet == CardSet.Fates)
        {
            attackerWeapon.OnSpecialCase();
        }
        if (damage > 0 && gameData.attacker.cardNumber == 10
            && gameData.attacker.cardSet == CardSet.Base 
            && gameData.target.cardType == CardTypeEnum.Hero)
        {
            gameData.attacker.OnSpecialCase();
        }
        if (damage > 0 && gameData.attacker.IsCardNumber(210, CardSet.Prophecies) && gameData.target.cardType == CardTypeEnum.Hero)
        {
            gameData.attacker.OnSpecialCase();
        }
        // A Base card 104 attached to the weapon poisons a damaged target on behalf of the
        // weapon's hero.
        if (damage > 0 && attackerWeapon != null)
        {
            for (int j = 0; j < attackerWeapon.attachedCards.Count; j++)
            {
                if (attackerWeapon.attachedCards[j].cardNumber == 104
                    && attackerWeapon.attachedCards[j].cardSet == CardSet.Base)
                {
                    gameData.target.Poison(GetHero(attackerWeapon));
                }
            }
        }
        if (damage > 0 && attackerArmor != null && attackerArmor.cardNumber == 166
            && attackerArmor.cardSet == CardSet.Base
            && gameData.target.cardType == CardTypeEnum.Hero)
        {
            // Base armor 166 on an attacker that hit a hero steals a card from the enemy hand when
            // the current hand has room. The index is mid (or qid when mid is 0) plus the current
            // deck count, modulo the enemy hand size: qid 7, deck 12 and hand 5 give 19 % 5 = 4.
            if (HandCount() < MaxHandSize()
                && EnemyHandCount() > 0)
            {
                int choose = 0;

                if (GameManager.mid != 0)
                {
                    choose = (GameManager.mid + DeckCount()) % EnemyHandCount();
                }
                else
                {
                    choose = (GameManager.qid + DeckCount()) % EnemyHandCount();
                }

                QuasaRelCard stolen = GetEnemyHand(choose);
                RemoveHand(stolen);
                stolen.ownerSide = CurSide();
                AddHand(stolen);
            }
        }

        if (damage > 0)
        {
            OnAttackDamage(gameData.attacker, gameData.target);
        }

        // Base card 54 gains 1 attack and 1 health when it kills an ally and survives with
        // passives allowed.
        if (gameData.target.curHealth <= 0 || GraveyardContains(gameData.target))
        {
            if (gameData.attacker.cardNumber == 54
                && gameData.attacker.cardSet == CardSet.Base
                && gameData.attacker.curHealth > 0 && !GraveyardContains(gameData.attacker)
                && gameData.target.cardType == CardTypeEnum.Ally)
            {
                if (CheckCanUsePassiveAbilities(gameData.attacker))
                {
                    gameData.attacker.GainBaseAttack(1);
                    gameData.attacker.GainHealth(1);
                }
            }
        }

        // Base weapon 200 sends a surviving, non-Steadfast ally target back to its original
        // owner's hand when that hand has fewer than 7 cards, and aborts combat.
        if (damage > 0 && attackerWeapon != null && gameData.target.cardType == CardTypeEnum.Ally 
            && attackerWeapon.cardNumber == 200 && attackerWeapon.cardSet == CardSet.Base
            && gameData.target.curHealth > 0 && !GraveyardContains(gameData.target)
            && HandCount(gameData.target.originalOwner) < 7
            && !CheckHasSteadfast(gameData.target))
        {
            RemoveAlly(gameData.target);
            int oldOwner = gameData.target.ownerSide;
            gameData.target.ownerSide = gameData.target.originalOwner;
            AddHand(gameData.target);

            gameData.target.ResetCard(true, oldOwner);
            gameData.abortCombat = true;
        }

        // Ambush on the attacker or its weapon, a disabled target, or a target now in a hand all
        // abort combat, which Part2 checks before retaliating.
        if (hadAmbush)
        {
            gameData.abortCombat = true;
        }
        if (gameData.target.disabledCountdown > 0)
        {
            gameData.abortCombat = true;
        }
        if (HandContains(gameData.target))
        {
            gameData.abortCombat = true;
        }
    }

    /// <summary>
    /// The target's retaliation on the attacker, mirroring Part1. It happens only when the target
    /// is not a hero or holds a usable weapon, combat is not aborted, and the target CanDefend; an
    /// unarmed hero does not strike back here.
    /// </summary>
    void _Attack_Part2()
    {
        gameData.attackPart = 2;

        if (!StillInPlayAndAlive(gameData.attacker) || !StillInPlayAndAlive(gameData.target))
        {
            return;
        }

        // hp is kept so the health actually lost can be measured after Damage.
        int hp = gameData.attacker.curHealth;
        int damage = 0;

        if (gameData.target.cardType != CardTypeEnum.Hero || targetWeapon != null)
        {
            if (!gameData.abortCombat)
            {
                if (gameData.target.CanDefend())
                {
                    damage = gameData.target.attack;

                    if (targetWeapon != null)
                    {
                        damage += targetWeapon.attack;
                        damage += GetDefendDamageIncrease(targetWeapon, damage);
                    }

                    damage += GetDefendDamageIncrease(gameData.target, damage);

                    if (attackerArmor != null)
                    {
                        int save = attackerArmor.defense + attackerArmor.GetDefenseValueChange(attackerArmor);
                        if (targetWeapon == null || targetWeapon.cardScript.ArmorCanReduceWeaponDamage())
                        {
                            damage -= save;
                        }

                        damage -= GetDefendDamageReduction(attackerArmor, damage);
                    }

                    damage -= GetDefendDamageReduction(gameData.attacker, damage);

                    if (damage < 0 || (!gameData.attacker.CanBeDamaged(false) && !gameData.attacker.CannotReduceAnyDamageAtAll()))
                    {
                        damage = 0;
                    }

                    AttackTypeEnum damageType = gameData.target.attackType;
                    bool weaponMayIgnoreArmor = true;

                    if (targetWeapon != null)
                    {
                        damageType = targetWeapon.attackType;
                        weaponMayIgnoreArmor = targetWeapon.cardScript.AllyAndArmorAbilitiesCanReduceDamage();
                    }

                    gameData.attacker.Damage(damage, 0, gameData.target, true, !weaponMayIgnoreArmor, damageType);

                    if (gameData.attacker.curHealth <= 0)
                    {
                        OnKillsInCombat(gameData.target, gameData.attacker);
                    }

                    if (gameData.target.curHealth <= 0)
                    {
                        OnKillsInCombat(gameData.attacker, gameData.target);
                    }

                    if (targetWeapon != null)
                    {
                        // Base weapon 194 keeps its durability when it retaliates.
                        if (targetWeapon.cardNumber != 194 || targetWeapon.cardSet != CardSet.Base)
                        {
                            targetWeapon.DecreaseDurability();
                            if (gameData.weaponShouldLoseAdditionalDurability)
                            {
                                targetWeapon.DecreaseDurability();
                            }
                        }

                        if (targetWeapon.durability <= 0 && targetWeapon.gameObject != null)
                        {
                            targetWeapon.gameObject.transform.parent = null;
                            UnityEngine.Vector3 moveTarget = gameData.target.gameObject.transform.position;
                            moveTarget.y -= 0.5f;

                            sTween.moveTo(targetWeapon.gameObject, 0.5f, 1.0f, moveTarget);
                        }
                    }
                    if (attackerArmor != null)
                    {
                        attackerArmor.DecreaseDurability();
                        if (attackerArmor.durability <= 0 && attackerArmor.gameObject != null)
                        {
                            attackerArmor.gameObject.transform.parent = null;
                            UnityEngine.Vector3 moveTarget = gameData.attacker.gameObject.transform.position;
                            moveTarget.y -= 0.5f;

                            sTween.moveTo(attackerArmor.gameObject, 0.5f, 1.0f, moveTarget);
                        }
                    }

                    // From here damage is the health the attacker actually lost.
                    damage = hp - gameData.attacker.curHealth;
                    if (damage > 0)
                    {
                        OnAttackDamage(gameData.target, gameData.attacker);
                    }

                    if (damage > 0 && gameData.target.IsCardNumber(10, CardSet.Crystals) && gameData.attacker.cardType == CardTypeEnum.Hero)
                    {
                        gameData.target.OnSpecialCase();
                    }
                    if (damage > 0 && gameData.target.IsCardNumber(210, CardSet.Prophecies) && gameData.attacker.cardType == CardTypeEnum.Hero)
                    {
                        gameData.target.OnSpecialCase();
                    }
                    if (damage > 0 && targetWeapon != null )
                    {
                        for (int j = 0; j < targetWeapon.attachedCards.Count; j++)
                        {
                            if (targetWeapon.attachedCards[j].cardNumber == 104
                                && targetWeapon.attachedCards[j].cardSet == CardSet.Base)
                            {
                                gameData.attacker.Poison(GetHero(targetWeapon));
                            }
                        }
                    }
                    // Mirror of the armor-166 steal: armor still worn by the target moves a card
                    // from the current side's hand to the other side.
                    if (damage > 0 && targetArmor != null && targetArmor.cardNumber == 166
                        && targetArmor.cardSet == CardSet.Base
                        && ItemsContains(targetArmor)
                        && gameData.attacker.cardType == CardTypeEnum.Hero 
                        && EnemyHandCount() < MaxHandSize()
                        && HandCount() > 0)
                    {
                        int choose = 0;

                        if (GameManager.mid != 0)
                        {
                            choose = (GameManager.mid + DeckCount()) % HandCount();
                        }
                        else
                        {
                            choose = (GameManager.qid + DeckCount()) % HandCount();
                        }

                        QuasaRelCard stolen = GetHand(choose);
                        RemoveHand(stolen);
                        stolen.ownerSide = 1 - stolen.ownerSide;
                        AddHand(stolen);
                    }

                    if (gameData.attacker.curHealth <= 0 || GraveyardContains(gameData.attacker))
                    {
                        if (gameData.target.cardNumber == 54
                            && gameData.target.cardSet == CardSet.Base
                            && gameData.target.curHealth > 0 && !GraveyardContains(gameData.target)
                            && gameData.attacker.cardType == CardTypeEnum.Ally)
                        {
                            gameData.target.GainBaseAttack(1);
                            gameData.target.GainHealth(1);
                        }
                    }

                    // Base weapon 200 on the defender returns a surviving, non-Steadfast attacker
                    // ally to its original owner's hand.
                    if (damage > 0 && targetWeapon != null && gameData.attacker.cardType == CardTypeEnum.Ally
                        && targetWeapon.cardNumber == 200 && targetWeapon.cardSet == CardSet.Base
                        && gameData.attacker.curHealth > 0 && !GraveyardContains(gameData.attacker)
                        && HandCount(gameData.attacker.originalOwner) < 7
                        && !CheckHasSteadfast(gameData.attacker))
                    {
                        RemoveAlly(gameData.attacker);
                        gameData.attacker.ownerSide = gameData.attacker.originalOwner;
                        AddHand(gameData.attacker);
                        gameData.attacker.ResetCard(-1);
                    }
                }
            }
        }


    }

    /// <summary>
    /// Ends the fight. An attacker still in play and not revived during combat counts one more
    /// attack and is exhausted after a direct attack, unless something allows another attack.
    /// Combat flags are then cleared, exit hooks fire and the state softly returns to action.
    /// </summary>
    void _Attack_Cleanup(bool directAttack)
    {
        if (!GraveyardContains(gameData.attacker) && !HandContains(gameData.attacker) && !gameData.attackerWasRevivedInCombat)
        {
            gameData.attacker.attackCount += 1;

            bool shouldExhaust = directAttack;

            // Base attachments 114 or 84 spare the attacker on its first attack; attackCount below
            // 2 means this was the first.
            for (int j = 0; j < gameData.attacker.attachedCards.Count; j++)
            {
                if (gameData.attacker.attachedCards[j].cardNumber == 114
                    && gameData.attacker.attachedCards[j].cardSet == CardSet.Base && gameData.attacker.attackCount < 2)
                {
                    shouldExhaust = false;
                }
                if (gameData.attacker.attachedCards[j].cardNumber == 84 
                    && gameData.attacker.attachedCards[j].cardSet == CardSet.Base && gameData.attacker.attackCount < 2)
                {
                    shouldExhaust = false;
                }
            }

            // An ally of the current side with AllowHeroToAttackTwice spares a hero on its first
            // attack.
            for (int j = 0; j < AlliesCount(CurSide()); j++)
            {
                QuasaRelCard ally = GetAlly(CurSide(), j);
                if (gameData.attacker.cardType == CardTypeEnum.Hero && ally.cardScript.AllowHeroToAttackTwice() && gameData.attacker.attackCount < 2)
                {
                    shouldExhaust = false;
                    break;
                }
            }

            // Any card in play can veto exhaustion through this check.
            if (!CheckShouldExhaustAfterAttack(gameData.attacker))
            {
                shouldExhaust = false;
            }

            if (HandContains(gameData.attacker))
            {
                shouldExhaust = false;
            }

            if (DeckContains(gameData.attacker))
            {
                shouldExhaust = false;
            }

            // A card attacking outside its owner's turn is not exhausted.
            if (CurSide() != gameData.attacker.ownerSide)
            {
                shouldExhaust = false;
            }

            if (shouldExhaust)
            {
                gameData.attacker.SetFullyExhausted(true);
            }
        }

        // Combat flags are cleared before OnExitCombat, so exit listeners see the fight as over.
        gameData.doingAttackAnimation = false;
        gameData.abortCombat = false;
        gameData.inCombat = false;

        if (!gameData.attackerWasRevivedInCombat)
        {
            OnExitCombat(gameData.attacker, gameData.target);
        }
        
        // Targets stored on the attacker are cleared whether or not it was revived.
        gameData.attacker.ClearTargets();
        gameData.attackerWasRevivedInCombat = false;

        GameStateActivate(GameState.GameStateType.action, true);
    }

    /// <summary>
    /// Animated attacker strike: picks an effect prefab from the attack type (the weapon's type
    /// overrides; fangs use the claw effect; sword is the default), spawns it on the target and
    /// runs _Attack_Part1 between two yields. A hero without a weapon, or aborted combat, skips
    /// both the effect and the strike.
    /// </summary>
    System.Collections.IEnumerator _Attack_Anim_Part1()
    {
        if (!StillInPlayAndAlive(gameData.attacker) || !StillInPlayAndAlive(gameData.target))
        {
            yield break;
        }
        
        if (gameData.attacker.cardType != CardTypeEnum.Hero || attackerWeapon != null)
        {
            if (!gameData.abortCombat)
            {
                string attackName = "attacks/AttackSword";
                switch (gameData.attacker.attackType)
                {
                    case AttackTypeEnum.Sword: attackName = "attacks/AttackSword"; break;
                    case AttackTypeEnum.Claw: attackName = "attacks/AttackClaw"; break;
                    case AttackTypeEnum.Bow: attackName = "attacks/AttackBow"; break;
                    case AttackTypeEnum.Fangs: attackName = "attacks/AttackClaw"; break;
                }

                if (attackerWeapon != null)
                {
                    switch (attackerWeapon.attackType)
                    {
                        case AttackTypeEnum.Sword: attackName = "attacks/AttackSword"; break;
                        case AttackTypeEnum.Claw: attackName = "attacks/AttackClaw"; break;
                        case AttackTypeEnum.Bow: attackName = "attacks/AttackBow"; break;
                        case AttackTypeEnum.Fangs: attackName = "attacks/AttackClaw"; break;
                        default: attackName = "attacks/AttackSword"; break;
                    }
                }

                UnityEngine.GameObject effect =
                    (UnityEngine.GameObject) UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(attackName),
                                                                            gameData.target.gameObject.transform.position, gameData.target.gameObject.transform.rotation);

                effect.transform.parent = gameData.target.gameObject.transform;

                // The strike resolves between the two yields, after the effect has appeared.
                yield return 2;
                _Attack_Part1();
                yield return 2;
            }
        }
    }

    /// <summary>
    /// Animated retaliation under the same gates as _Attack_Part2. Bows use the retaliate prefab,
    /// and the effect is spawned at the attacker without parenting.
    /// </summary>
    System.Collections.IEnumerator _Attack_Anim_Part2()
    {
        if (!StillInPlayAndAlive(gameData.attacker) || !StillInPlayAndAlive(gameData.target))
        {
            yield break;
        }

        if (gameData.target.cardType != CardTypeEnum.Hero || targetWeapon != null)
        {
            if (!gameData.abortCombat)
            {
                if (gameData.target.CanDefend())
                {
                    string attackName = "attacks/AttackSword";
                    switch (gameData.target.attackType)
                    {
						case AttackTypeEnum.Sword: attackName = "attacks/AttackSword"; break;
						case AttackTypeEnum.Claw: attackName = "attacks/AttackClaw"; break;
						case AttackTypeEnum.Bow: attackName = "attacks/RetaliateBow"; break;
						case AttackTypeEnum.Fangs: attackName = "attacks/AttackClaw"; break;
					}

                    if (targetWeapon != null)
                    {
                        switch (targetWeapon.attackType)
                        {
						    case AttackTypeEnum.Sword: attackName = "attacks/AttackSword"; break;
						    case AttackTypeEnum.Claw: attackName = "attacks/AttackClaw"; break;
						    case AttackTypeEnum.Bow: attackName = "attacks/RetaliateBow"; break;
						    case AttackTypeEnum.Fangs: attackName = "attacks/AttackClaw"; break;
						    default: attackName = "attacks/AttackSword"; break;
                        }
                    }

                    UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(attackName),
                                                       gameData.attacker.gameObject.transform.position, gameData.attacker.gameObject.transform.rotation);
                    yield return 2;
                    _Attack_Part2();
                    yield return 2;
                }
            }
        }

    }

    /// <summary>
    /// Coroutine body of Attack in a visual game. It waits, applies the game speed to
    /// Time.timeScale when it is not 1, runs both strikes in the same Defender/Ambush order as the
    /// instant path, restores timeScale, unparents fighters and equipment, unblocks input and runs
    /// cleanup.
    /// </summary>
    System.Collections.IEnumerator _DoAttackAnimation(bool directAttack)
    {
        yield return null;
        yield return 1;

        if (GameManager.Instance.gameSpeed != 1)
        {
            UnityEngine.Time.timeScale = GameManager.Instance.gameSpeed;
        }

        // Equipment is re-read before each animated strike, as on the instant path.
        if (CheckIsDefender(gameData.target) && !CheckHasAmbush(gameData.attacker))
        {
            UpdateCombatWeaponsAndArmor();
            yield return _Attack_Anim_Part2();

            UpdateCombatWeaponsAndArmor();
            yield return _Attack_Anim_Part1();
        }
        else
        {
            UpdateCombatWeaponsAndArmor();
            yield return _Attack_Anim_Part1();

            UpdateCombatWeaponsAndArmor();
            yield return _Attack_Anim_Part2();
        }
     
        if (GameManager.Instance.gameSpeed != 1)
        {
            UnityEngine.Time.timeScale = 1;
        }

        gameData.attacker.gameObject.transform.parent = null;
        gameData.target.gameObject.transform.parent = null;
        if (attackerArmor != null)
        {
            attackerArmor.gameObject.transform.parent = null;
        }
        if (attackerWeapon != null)
        {
            attackerWeapon.gameObject.transform.parent = null;
        }
        if (targetArmor != null)
        {
            targetArmor.gameObject.transform.parent = null;
        }
        if (targetWeapon != null)
        {
            targetWeapon.gameObject.transform.parent = null;
        }

        game.BlockInput(false);
		_Attack_Cleanup(directAttack);
    }

    /// <summary>
    /// Rebuilds the highlight list with everything the current side can act with now. A queued
    /// click overrides everything: only that card is highlighted.
    /// </summary>
    public static void GetActionReadyCards()
    {
        UnhighlightCards();

        if (GameController.queuedClickedCard != null)
        {
            UnityEngine.Debug.Log("GetActionReadyCards - found GameController.queuedClickedCard - " + GameController.queuedClickedCard.GetCardName());
            gameData.highlightedCards.Clear();
            gameData.highlightedCards.Add(GameController.queuedClickedCard);
            return;
        }

        // Mana is refreshed first because the hand and ability checks below compare against it.
        UpdateAvailableMana();

        // Hand cards whose summoning cost fits availableMana and that CanCast.
        for (int i = 0; i < HandCount(); i++)
        {
            if (GetSummoningCost(GetHand(i)) <= availableMana && GetHand(i).CanCast())
            {
                gameData.highlightedCards.Add(GetHand(i));
            }
        }

        // Allies and the hero need both CanAttack and at least one legal target; the hero can be
        // added a second time below for its ability.
        for (int i = 0; i < AlliesCount(); i++)
        {
            if (GetAlly(i).CanAttack() && GetAttackTargets(GetAlly(i), false).Count > 0)
            {
                gameData.highlightedCards.Add(GetAlly(i));
            }
        }

        if (GetHero() != null && GetHero().CanAttack() && GetAttackTargets(GetHero(), false).Count > 0)
        {
            gameData.highlightedCards.Add(GetHero());
        }

        if (GetHero() != null && GetHero().AbilityCost() <= GetHero().shadowEnergy && GetHero().CanUseAbility())
        {
            gameData.highlightedCards.Add(GetHero());
        }

        // The current side's items are listed on CanUseAbility alone.
        for (int i = 0; i < ItemsCount(); i++)
        {
            QuasaRelCard check = GetItem(i);

            if (check.CanUseAbility())
            {
                gameData.highlightedCards.Add(check);
                

                continue;
            }
        }

        // Ally abilities are compared against the hero's shadow energy when usesShadowEnergy is
        // set, otherwise against mana.
        for (int i = 0; i < AlliesCount(); i++)
        {
            QuasaRelCard check = GetAlly(i);

            if (check.usesShadowEnergy)
            {
                
                if (check.AbilityCost() <= GetHero().shadowEnergy
                    && check.CanUseAbility())
                {
                    gameData.highlightedCards.Add(check);
                }
            }
            else if (check.AbilityCost() <= availableMana
                     && check.CanUseAbility())
            {
                gameData.highlightedCards.Add(check);
            }
        }

        // The active location is compared against shadow energy or mana according to
        // usesShadowEnergy.
        QuasaRelCard activeLocation = GetActiveLocation();
        if (activeLocation != null && activeLocation.CanUseAbility())
        {
            if (activeLocation.AbilityCost() <= (activeLocation.usesShadowEnergy ? GetHero().shadowEnergy : availableMana))
            {
                gameData.highlightedCards.Add(activeLocation);
            }
        }

        // Enemy items marked usableByAnyone can be used by the current side: equipment and
        // shadow-energy items against the current hero's shadow energy, durability items with no
        // cost check, and the rest against mana.
        for (int i = 0; i < EnemyItemsCount(); i++)
        {
            QuasaRelCard check = GetEnemyItem(i);

            if (check.usableByAnyone)
            {
                if (check.cardSubType == CardSubTypeEnum.Armor ||
                    check.cardSubType == CardSubTypeEnum.Weapon || check.usesShadowEnergy)
                {
                    if (check.AbilityCost() <= GetHero().shadowEnergy && check.CanUseAbility())
                    {
                        gameData.highlightedCards.Add(check);
                    }
                }
                else if (check.usesDurability)
                {
                    if (check.CanUseAbility())
                    {
                        gameData.highlightedCards.Add(check);
                    }
                }
                else if (check.AbilityCost() <= availableMana && check.CanUseAbility())
                {
                    gameData.highlightedCards.Add(check);
                }
            }
        }
    }

    /// <summary>
    /// Sums attack bonuses for check from the heroes, then from allies and items on check's owner
    /// side, then from the active location. Each ally, item and location receives dmg plus the
    /// bonus summed so far. If check cannot gain bonuses, positive contributions count as 0 but
    /// negative ones still apply. Example: dmg 4, +1 from a hero and +2 from an ally: the ally is
    /// asked with 5, and 3 is returned.
    /// </summary>
    public static int GetAttackDamageIncrease(QuasaRelCard check, int dmg)
    {
        int sum = 0;

        int save = 0;
        if (GetHero() != null)
        {
            save = GetHero().GetAttackDamageIncrease(check, dmg);
        }
        if (!check.canGainBonus && save > 0)
        {
            save = 0;
        }
        sum += save;

        if (GetEnemyHero() != null)
        {
            save = GetEnemyHero().GetAttackDamageIncrease(check, dmg);
        }
        if (!check.canGainBonus && save > 0)
        {
            save = 0;
        }
        sum += save;

        for (int j = 0; j < AlliesCount(check.ownerSide); j++)
        {
            QuasaRelCard target = GetAlly(check.ownerSide, j);

            save = target.GetAttackDamageIncrease(check, dmg + sum);
            if (!check.canGainBonus && save > 0)
            {
                save = 0;
            }
            sum += save;
        }

        for (int j = 0; j < ItemsCount(check.ownerSide); j++)
        {
            QuasaRelCard target = GetItem(check.ownerSide, j);

            save = target.GetAttackDamageIncrease(check, dmg + sum);
            if (!check.canGainBonus && save > 0)
            {
                save = 0;
            }
            sum += save;
        }

        // The count check keeps GetActiveLocation from returning null here.
        if (LocationsCount() > 0)
        {
            QuasaRelCard target = GetActiveLocation();

            save = target.GetAttackDamageIncrease(check, dmg + sum);
            if (!check.canGainBonus && save > 0)
            {
                save = 0;
            }
            sum += save;
        }

        return sum;
    }

    /// <summary>
    /// Retaliation counterpart of GetAttackDamageIncrease; check's own attachments are also asked,
    /// right after the heroes.
    /// </summary>
    public static int GetDefendDamageIncrease(QuasaRelCard check, int dmg)
    {
        int sum = 0;

        int save = 0;
        if (GetHero() != null)
        {
            save = GetHero().GetDefendDamageIncrease(check, dmg);
        }
        if (!check.canGainBonus && save > 0)
        {
            save = 0;
        }
        sum += save;

        if (GetEnemyHero() != null)
        {
            save = GetEnemyHero().GetDefendDamageIncrease(check, dmg);
        }
        if (!check.canGainBonus && save > 0)
        {
            save = 0;
        }
        sum += save;

        for (int j = 0; j < check.attachedCards.Count; j++)
        {
            save = check.attachedCards[j].GetDefendDamageIncrease(check, dmg + sum);
            if (!check.canGainBonus && save > 0)
            {
                save = 0;
            }
            sum += save;
        }

        for (int j = 0; j < AlliesCount(check.ownerSide); j++)
        {
            QuasaRelCard target = GetAlly(check.ownerSide, j);

            save = target.GetDefendDamageIncrease(check, dmg + sum);
            if (!check.canGainBonus && save > 0)
            {
                save = 0;
            }
            sum += save;
        }

        for (int j = 0; j < ItemsCount(check.ownerSide); j++)
        {
            QuasaRelCard target = GetItem(check.ownerSide, j);

            save = target.GetDefendDamageIncrease(check, dmg + sum);
            if (!check.canGainBonus && save > 0)
            {
                save = 0;
            }
            sum += save;
        }

        if (LocationsCount() > 0)
        {
            QuasaRelCard target = GetActiveLocation();

            save = target.GetDefendDamageIncrease(check, dmg + sum);
            if (!check.canGainBonus && save > 0)
            {
                save = 0;
            }
            sum += save;
        }

        return sum;
    }

    /// <summary>
    /// Sums reductions from the heroes, check's attachments, allies and items on check's owner side
    /// and the active location, with no bonus filter. From the attachments on, each is passed dmg
    /// plus the reduction summed so far.
    /// </summary>
    public static int GetAttackDamageReduction(QuasaRelCard check, int dmg)
    {
        int sum = 0;

        if (GetHero() != null)
        {
            sum += GetHero().GetAttackDamageReduction(check, dmg);
        }

        if (GetEnemyHero() != null)
        {
            sum += GetEnemyHero().GetAttackDamageReduction(check, dmg);
        }

        for (int j = 0; j < check.attachedCards.Count; j++)
        {
            sum += check.attachedCards[j].GetAttackDamageReduction(check, dmg + sum);
        }

        for (int j = 0; j < AlliesCount(check.ownerSide); j++)
        {
            QuasaRelCard target = GetAlly(check.ownerSide, j);

            sum += target.GetAttackDamageReduction(check, dmg + sum);
        }

        for (int j = 0; j < ItemsCount(check.ownerSide); j++)
        {
            QuasaRelCard target = GetItem(check.ownerSide, j);

            sum += target.GetAttackDamageReduction(check, dmg + sum);
        }

        if (LocationsCount() > 0)
        {
            QuasaRelCard target = GetActiveLocation();

            sum += target.GetAttackDamageReduction(check, dmg + sum);
        }

        return sum;
    }

    /// <summary>
    /// Retaliation counterpart of GetAttackDamageReduction, in the same order.
    /// </summary>
    public static int GetDefendDamageReduction(QuasaRelCard check, int dmg)
    {
        int sum = 0;

        if (GetHero() != null)
        {
            sum += GetHero().GetDefendDamageReduction(check, dmg);
        }

        if (GetEnemyHero() != null)
        {
            sum += GetEnemyHero().GetDefendDamageReduction(check, dmg);
        }

        for (int j = 0; j < check.attachedCards.Count; j++)
        {
            sum += check.attachedCards[j].GetDefendDamageReduction(check, dmg + sum);
        }

        for (int j = 0; j < AlliesCount(check.ownerSide); j++)
        {
            QuasaRelCard target = GetAlly(check.ownerSide, j);

            sum += target.GetDefendDamageReduction(check, dmg + sum);
        }

        for (int j = 0; j < ItemsCount(check.ownerSide); j++)
        {
            QuasaRelCard target = GetItem(check.ownerSide, j);

            sum += target.GetDefendDamageReduction(check, dmg + sum);
        }

        if (LocationsCount() > 0)
        {
            QuasaRelCard target = GetActiveLocation();

            sum += target.GetDefendDamageReduction(check, dmg + sum);
        }

        return sum;
    }


    /// <summary>
    /// Records per-turn damage facts and forwards OnDamage to every card in play and its
    /// attachments, current side first. An ally taking at least its current health from a source
    /// counts as killed: by a hero during combat, or by a current-side Ravager on an enemy ally.
    /// </summary>
    public static void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
    {
        if (damagedCard.cardType == CardTypeEnum.Ally && di.damage >= damagedCard.curHealth &&
            di.source != null)
        {
            if (di.source.cardType == CardTypeEnum.Hero && gameData.inCombat)
            {
                gameData.heroKilledAllyDuringCombat = true;
            }
            else if (di.source.cardSubType == CardSubTypeEnum.Ravager &&
                     di.source.ownerSide == CurSide() && damagedCard.ownerSide != CurSide())
            {
                gameData.allyWasKilledByRavagerThisTurn = true;
            }
        }

        // Electric damage is noted on any side; magic and fire only when dealt to a card not on
        // the current side.
        if (di.damage > 0)
        {
            if (di.damageType == AttackTypeEnum.Electric)
            {
                gameData.electricDamageWasDealtThisTurn = true;
            }

            if (damagedCard.ownerSide != CurSide())
            {
                if (di.damageType == AttackTypeEnum.Magic)
                {
                    gameData.arcaneDamageWasDealtToEnemyThisTurn = true;
                }
                else if (di.damageType == AttackTypeEnum.Fire)
                {
                    gameData.fireDamageWasDealtToEnemyThisTurn = true;
                }
            }
        }

        if (GetHero() != null)
        {
            GetHero().OnDamage(damagedCard, di);
            var list = GetHero().attachedCards;
            for (int j = 0; j < list.Count; j++)
            {
                list[j].OnDamage(damagedCard, di);
            }
        }

        for (int i = 0; i < AlliesCount(); i++)
        {
            QuasaRelCard card = GetAlly(i);

            card.OnDamage(damagedCard, di);

            var list = card.attachedCards;
            for (int j = 0; j < list.Count; j++)
            {
                list[j].OnDamage(damagedCard, di);
            }
        }

        for (int i = 0; i < ItemsCount(); i++)
        {
            QuasaRelCard card = GetItem(i);

            card.OnDamage(damagedCard, di);

            var list = card.attachedCards;
            for (int j = 0; j < list.Count; j++)
            {
                list[j].OnDamage(damagedCard, di); 
            }
        }

        if (LocationsCount() > 0)
        {
            QuasaRelCard card = GetActiveLocation();
            card.OnDamage(damagedCard, di);

            var list = card.attachedCards;
            for (int j = 0; j < list.Count; j++)
            {
                list[j].OnDamage(damagedCard, di);
            }
        }

        if (GetEnemyHero() != null)
        {
            GetEnemyHero().OnDamage(damagedCard, di);

            var list = GetEnemyHero().attachedCards;
            for (int j = 0; j < list.Count; j++)
            {
                list[j].OnDamage(damagedCard, di);
            }
        }

        for (int i = 0; i < EnemyAlliesCount(); i++)
        {
            QuasaRelCard card = GetEnemyAlly(i);

            card.OnDamage(damagedCard, di);

            var list = card.attachedCards;
            for (int j = 0; j < list.Count; j++)
            {
                list[j].OnDamage(damagedCard, di);
            }
        }

        for (int i = 0; i < EnemyItemsCount(); i++)
        {
            QuasaRelCard card = GetEnemyItem(i);

            card.OnDamage(damagedCard, di);

            var list = card.attachedCards;
            for (int j = 0; j < list.Count; j++)
            {
                list[j].OnDamage(damagedCard, di);
            }
        }

        // End-of-turn damage tags the card with WasKilledAtEndOfTurn, whatever the amount.
        if (di.damageType == AttackTypeEnum.EndOfTurn)
        {
            damagedCard.keywords |= KeywordAbilities.WasKilledAtEndOfTurn;
        }
    }

    /// <summary>
    /// This and the other On* wrappers pack their arguments into an object array and broadcast them
    /// through CallbackOn.
    /// </summary>
    public static void OnAttackBy(QuasaRelCard attacker, QuasaRelCard target)
    {
        CallbackOn(SpecificCard.CallbackOnEnum.OnAttackBy, new object[] { attacker, target });
    }

    public static void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target)
    {
        CallbackOn(SpecificCard.CallbackOnEnum.OnAttackDamage, new object[] { attacker, target });
    }

    public static void OnDestroyed(QuasaRelCard card)
    {
        CallbackOn(SpecificCard.CallbackOnEnum.OnDestroyed, new object[] { card });
    }

    public static void OnCardReset(QuasaRelCard card)
    {
        CallbackOn(SpecificCard.CallbackOnEnum.OnCardReset, new object[] { card });
    }

    public static void OnKillsInCombat(QuasaRelCard killer, QuasaRelCard killed)
    {
        CallbackOn(SpecificCard.CallbackOnEnum.OnKillsInCombat, new object[] { killer, killed });
    }

    /// <summary>
    /// Also records that shadow energy was used this turn, and separately that a non-hero card used
    /// it.
    /// </summary>
    public static void OnUsedShadowEnergy(QuasaRelCard card)
    {
        gameData.shadowEnergyWasUsedThisTurn = true;
        if (card.cardType != CardTypeEnum.Hero)
        {
            gameData.shadowEnergyWasUsedNotHeroThisTurn = true;
        }

        CallbackOn(SpecificCard.CallbackOnEnum.OnUsedShadowEnergy, new object[] { card });
    }

	/// <summary>
	/// The passive-ability gate comes first; then any card in play can veto Haste.
	/// </summary>
	public static bool CheckCanUseHaste(QuasaRelCard check)
	{
        if (!CheckCanUsePassiveAbilities(check))
        {
            return false;
        }

        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanUseHaste, true, check);
	}

	public static bool CheckCanUseAmbush(QuasaRelCard check)
	{
        if (!CheckCanUsePassiveAbilities(check))
        {
            return false;
        }

        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanUseAmbush, true, check);
	}

    public static bool CheckCanUsePassiveAbilities(QuasaRelCard check)
    {
        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanUsePassiveAbilities, true, check);
    }

    /// <summary>
    /// Polls the current side's hero, allies, items and active location, each with attachments,
    /// then the other side's hero, allies and items with attachments. The first answer that differs
    /// from expectedResult ends the poll and !expectedResult is returned. So with true, one false
    /// answer vetoes; with false, one true answer grants. If no card disagrees, expectedResult is
    /// returned.
    /// </summary>
    public static bool CallbackCheck(SpecificCard.CallbackCheckEnum method, bool expectedResult, QuasaRelCard check)
    {
        QuasaRelCard hero = GetHero();
        if (hero != null)
        {
            if (hero.cardScript.CallbackCheck(method, check) != expectedResult)
            {
                return !expectedResult;
            }

            for (int j = 0; j < hero.attachedCards.Count; j++)
            {
                if (hero.attachedCards[j].cardScript.CallbackCheck(method, check) != expectedResult)
                {
                    return !expectedResult;
                }
            }
        }

        for (int i = 0; i < AlliesCount(); i++)
        {
            QuasaRelCard ally = GetAlly(i);

            if (ally.cardScript.CallbackCheck(method, check) != expectedResult)
            {
                return !expectedResult;
            }

            for (int j = 0; j < ally.attachedCards.Count; j++)
            {
                if (ally.attachedCards[j].cardScript.CallbackCheck(method, check) != expectedResult)
                {
                    return !expectedResult;
                }
            }
        }

        for (int i = 0; i < ItemsCount(); i++)
        {
            QuasaRelCard item = GetItem(i);

            if (item.cardScript.CallbackCheck(method, check) != expectedResult)
            {
                return !expectedResult;
            }

            for (int j = 0; j < item.attachedCards.Count; j++)
            {
                if (item.attachedCards[j].cardScript.CallbackCheck(method, check) != expectedResult)
                {
                    return !expectedResult;
                }
            }
        }

        if (LocationsCount() > 0)
        {
            QuasaRelCard location = GetActiveLocation();
            if (location.cardScript.CallbackCheck(method, check) != expectedResult)
            {
                return !expectedResult;
            }

            for (int j = 0; j < location.attachedCards.Count; j++)
            {
                if (location.attachedCards[j].cardScript.CallbackCheck(method, check) != expectedResult)
                {
                    return !expectedResult;
                }
            }
        }

        hero = GetEnemyHero();
        if (hero != null)
        {
            if (hero.cardScript.CallbackCheck(method, check) != expectedResult)
            {
                return !expectedResult;
            }

            for (int j = 0; j < hero.attachedCards.Count; j++)
            {
                if (hero.attachedCards[j].cardScript.CallbackCheck(method, check) != expectedResult)
                {
                    return !expectedResult;
                }
            }
        }

        for (int i = 0; i < EnemyAlliesCount(); i++)
        {
            QuasaRelCard ally = GetEnemyAlly(i);

            if (ally.cardScript.CallbackCheck(method, check) != expectedResult)
            {
                return !expectedResult;
            }

            for (int j = 0; j < ally.attachedCards.Count; j++)
            {
                if (ally.attachedCards[j].cardScript.CallbackCheck(method, check) != expectedResult)
                {
                    return !expectedResult;
                }
            }
        }

        for (int i = 0; i < EnemyItemsCount(); i++)
        {
            QuasaRelCard item = GetEnemyItem(i);

            if (item.cardScript.CallbackCheck(method, check) != expectedResult)
            {
                return !expectedResult;
            }

            for (int j = 0; j < item.attachedCards.Count; j++)
            {
                if (item.attachedCards[j].cardScript.CallbackCheck(method, check) != expectedResult)
                {
                    return !expectedResult;
                }
            }
        }

        return expectedResult;
    }

    /// <summary>
    /// Sends a hook to every card in play and its attachments in a fixed order: current hero,
    /// allies, items, active location, then the other side's hero, allies and items. The ally and
    /// item loops step back when their list shrinks during a call, so the card after a removed one
    /// is not skipped.
    /// </summary>
    public static void CallbackOn(SpecificCard.CallbackOnEnum method, object[] functionParams)
    {
        QuasaRelCard hero = GetHero();
        if (hero != null)
        {
            hero.cardScript.CallbackOn(method, functionParams);

            for (int j = 0; j < hero.attachedCards.Count; j++)
            {
                hero.attachedCards[j].cardScript.CallbackOn(method, functionParams);
            }
        }

        int alliesCount = AlliesCount();
        for (int i = 0; i < AlliesCount(); i++)
        {
            QuasaRelCard ally = GetAlly(i);

            ally.cardScript.CallbackOn(method, functionParams);

            for (int j = 0; j < ally.attachedCards.Count; j++)
            {
                ally.attachedCards[j].cardScript.CallbackOn(method, functionParams);
            }

            if (alliesCount != AlliesCount())
            {
                i--;
                alliesCount = AlliesCount();
            }
        }

        // alliesCount is reused here to track the item count.
        alliesCount = ItemsCount();
        for (int i = 0; i < ItemsCount(); i++)
        {
            QuasaRelCard item = GetItem(i);

            item.cardScript.CallbackOn(method, functionParams);

            for (int j = 0; j < item.attachedCards.Count; j++)
            {
                item.attachedCards[j].cardScript.CallbackOn(method, functionParams);
            }

            if (alliesCount != ItemsCount())
            {
                i--;
                alliesCount = ItemsCount();
            }
        }

        if (LocationsCount() > 0)
        {
            QuasaRelCard location = GetActiveLocation();

            location.cardScript.CallbackOn(method, functionParams);

            for (int j = 0; j < location.attachedCards.Count; j++)
            {
                location.attachedCards[j].cardScript.CallbackOn(method, functionParams);
            }
        }

        hero = GetEnemyHero();
        if (hero != null)
        {
            hero.cardScript.CallbackOn(method, functionParams);

            for (int j = 0; j < hero.attachedCards.Count; j++)
            {
                hero.attachedCards[j].cardScript.CallbackOn(method, functionParams);
            }
        }

        alliesCount = EnemyAlliesCount();
        for (int i = 0; i < EnemyAlliesCount(); i++)
        {
            QuasaRelCard ally = GetEnemyAlly(i);

            ally.cardScript.CallbackOn(method, functionParams);

            for (int j = 0; j < ally.attachedCards.Count; j++)
            {
                ally.attachedCards[j].cardScript.CallbackOn(method, functionParams);
            }

            if (alliesCount != EnemyAlliesCount())
            {
                i--;
                alliesCount = EnemyAlliesCount();
            }
        }

        alliesCount = EnemyItemsCount();
        for (int i = 0; i < EnemyItemsCount(); i++)
        {
            QuasaRelCard item = GetEnemyItem(i);

            item.cardScript.CallbackOn(method, functionParams);

            for (int j = 0; j < item.attachedCards.Count; j++)
            {
                item.attachedCards[j].cardScript.CallbackOn(method, functionParams);
            }

            if (alliesCount != EnemyItemsCount())
            {
                i--;
                alliesCount = EnemyItemsCount();
            }
        }
    }

    public static bool CheckCanUseAbilities(QuasaRelCard check)
    {
        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanUseAbilities, true, check);
    }

    public static bool CheckCanGenerateShadowEnergy(QuasaRelCard check)
    {
        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanGenerateShadowEnergy, true, check);
    }

    public static bool CheckCanUseProtector(QuasaRelCard check)
    {
        if (!CheckCanUsePassiveAbilities(check))
        {
            return false;
        }

        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanUseProtector, true, check);
    }

    /// <summary>
    /// expectedResult is false, so one card answering true grants immunity.
    /// </summary>
    public static bool CheckImmuneToEnemyAttachments(QuasaRelCard check)
    {
        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckImmuneToEnemyAttachments, false, check);
    }

    /// <summary>
    /// Items and abilities cannot have Stealth.
    /// </summary>
    public static bool CheckCanUseStealth(QuasaRelCard check)
    {
        if (!CheckCanUsePassiveAbilities(check))
        {
            return false;
        }

        if (check.cardType == CardTypeEnum.Item || check.cardType == CardTypeEnum.Ability)
        {
            return false;
        }

        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanUseStealth, true, check);
    }

    public static bool CheckCanReturnToHandFromGraveyard(QuasaRelCard check)
    {
        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanReturnToHandFromGraveyard, true, check);
    }

    public static bool CheckCanUseHidden(QuasaRelCard check)
    {
        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanUseHidden, true, check);
    }

	/// <summary>
	/// After the passive gate, Steadfast is granted by any card answering true.
	/// </summary>
	public static bool CheckHasSteadfast(QuasaRelCard check)
	{
        if (!CheckCanUsePassiveAbilities(check))
        {
            return false;
        }

        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckHasSteadfast, false, check);
	}

    /// <summary>
    /// Flags hero attacks and current-side ally attacks for this turn before the broadcast.
    /// </summary>
    public static void OnEnterCombat(QuasaRelCard attacker, QuasaRelCard target)
    {
        if (attacker == GetHero())
        {
            gameData.heroAttackedThisTurn = true;
        }
        if (attacker.cardType == CardTypeEnum.Ally && attacker.ownerSide == CurSide())
        {
            gameData.friendlyAllyHasAttackedThisTurn = true;
        }

        CallbackOn(SpecificCard.CallbackOnEnum.OnEnterCombat, new object[] { attacker, target });
    }

    public static void OnExitCombat(QuasaRelCard attacker, QuasaRelCard target)
    {
        CallbackOn(SpecificCard.CallbackOnEnum.OnExitCombat, new object[] { attacker, target });
    }

    public static void OnTargeted(QuasaRelCard attacker, QuasaRelCard target)
    {
        CallbackOn(SpecificCard.CallbackOnEnum.OnTargeted, new object[] { attacker, target });
    }

    public static void OnGainedShadowEnergy(QuasaRelCard card)
    {
        CallbackOn(SpecificCard.CallbackOnEnum.OnGainedShadowEnergy, new object[] { card });
    }

    bool CheckShouldExhaustAfterAttack(QuasaRelCard card)
    {
        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckShouldExhaustAfterAttack, true, card);
    }

    /// <summary>
    /// Returns how much damage the cards in play remove, on a running value. Heroes with their
    /// attachments, and attachments of allies, always apply. Ally, item and location reductions
    /// apply when isCantBeReduced is false, when they raise damage, or for items that are not
    /// armor. Example: damage 5 with isCantBeReduced true, an ally reducing by 2 is ignored and a
    /// non-armor item reducing by 1 applies, so 1 is returned.
    /// </summary>
    public static int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, bool isCantBeReduced, AttackTypeEnum damageType)
    {
        int save = damage;
        int save2 = damage;

        if (GetHero() != null)
        {
            damage -= GetHero().GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
            for (int j = 0; j < GetHero().attachedCards.Count; j++)
            {
                damage -= GetHero().attachedCards[j].GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
            }
        }

        if (GetEnemyHero() != null)
        {
            damage -= GetEnemyHero().GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
            for (int j = 0; j < GetEnemyHero().attachedCards.Count; j++)
            {
                damage -= GetEnemyHero().attachedCards[j].GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
            }
        }

        // save2 > damage only when a card reports a negative reduction, which raises damage.
        for (int i = 0; i < AlliesCount(); i++)
        {
            QuasaRelCard ally = GetAlly(i);

            save2 = damage - ally.GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
            if (!isCantBeReduced || save2 > damage)
            {
                damage = save2;
            }
            for (int j = 0; j < ally.attachedCards.Count; j++)
            {
                damage -= ally.attachedCards[j].GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
            }
        }

        for (int i = 0; i < ItemsCount(); i++)
        {
            QuasaRelCard item = GetItem(i);

            save2 = damage - item.GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
            if (!isCantBeReduced || save2 > damage || item.cardSubType != CardSubTypeEnum.Armor)
            {
                damage = save2;
            }
        }

        if (LocationsCount() > 0)
        {
            QuasaRelCard location = GetActiveLocation();

            save2 = damage - location.GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
            if (!isCantBeReduced || save2 > damage)
            {
                damage = save2;
            }
        }

        for (int i = 0; i < EnemyAlliesCount(); i++)
        {
            QuasaRelCard ally = GetEnemyAlly(i);

            save2 = damage - ally.GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
            if (!isCantBeReduced || save2 > damage)
            {
                damage = save2;
            }
            for (int j = 0; j < ally.attachedCards.Count; j++)
            {
                damage -= ally.attachedCards[j].GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
            }
        }

        for (int i = 0; i < EnemyItemsCount(); i++)
        {
            QuasaRelCard item = GetEnemyItem(i);

            save2 = damage - item.GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
            if (!isCantBeReduced || save2 > damage || item.cardSubType != CardSubTypeEnum.Armor)
            {
                damage = save2;
            }
        }

        // Total reduction = starting damage minus final; it is negative when cards raised the
        // damage.
        return save - damage;
    }

    /// <summary>
    /// Starts from castCost, adds the card's own hand-only change while it is in a hand, then each
    /// change from heroes and allies with their attachments, items and the active location on both
    /// sides. Cost 4 with -2 from an ally and -3 from a location gives -1, returned as 0.
    /// </summary>
    public static int GetSummoningCost(QuasaRelCard card)
    {
        int result = card.castCost;

        if (HandContains(card))
        {
            result += card.cardScript.GetSummoningCostIncrease(card);
        }

        if (GetHero() != null)
        {
            result += GetHero().cardScript.GetSummoningCostIncrease(card);
            for (int j = 0; j < GetHero().attachedCards.Count; j++)
            {
                result += GetHero().attachedCards[j].cardScript.GetSummoningCostIncrease(card);
            }
        }

        if (GetEnemyHero() != null)
        {
            result += GetEnemyHero().cardScript.GetSummoningCostIncrease(card);
            for (int j = 0; j < GetEnemyHero().attachedCards.Count; j++)
            {
                result += GetEnemyHero().attachedCards[j].cardScript.GetSummoningCostIncrease(card);
            }
        }

        for (int i = 0; i < AlliesCount(); i++)
        {
            QuasaRelCard ally = GetAlly(i);

            result += ally.cardScript.GetSummoningCostIncrease(card);
            for (int j = 0; j < ally.attachedCards.Count; j++)
            {
                result += ally.attachedCards[j].cardScript.GetSummoningCostIncrease(card);
            }
        }

        for (int i = 0; i < ItemsCount(); i++)
        {
            QuasaRelCard item = GetItem(i);

            result += item.cardScript.GetSummoningCostIncrease(card);
        }

        if (GameModel.LocationsCount() > 0)
        {
            QuasaRelCard location = GetActiveLocation();

            result += location.cardScript.GetSummoningCostIncrease(card);
        }

        for (int i = 0; i < EnemyAlliesCount(); i++)
        {
            QuasaRelCard ally = GetEnemyAlly(i);

            result += ally.cardScript.GetSummoningCostIncrease(card);
            for (int j = 0; j < ally.attachedCards.Count; j++)
            {
                result += ally.attachedCards[j].cardScript.GetSummoningCostIncrease(card);
            }
        }

        for (int i = 0; i < EnemyItemsCount(); i++)
        {
            QuasaRelCard item = GetEnemyItem(i);

            result += item.cardScript.GetSummoningCostIncrease(card);
        }

        if (result < 0)
        {
            return 0;
        }

        return result;
    }

    /// <summary>
    /// Advances the heroes, allies, items and active location of both sides by seconds, without
    /// ticking hand, deck, graveyard, resources or attachments.
    /// </summary>
    public static void Simulate(float seconds)
    {
        QuasaRelCard card;

        if (GetHero() != null)
        {
            GetHero().Update(seconds);
        }
        if (GetEnemyHero() != null)
        {
            GetEnemyHero().Update(seconds);
        }

        for (int i = 0; i < AlliesCount(); i++)
        {
            card = GetAlly(i);
            card.Update(seconds);
        }
        for (int i = 0; i < ItemsCount(); i++)
        {
            card = GetItem(i);
            card.Update(seconds);
        }

        if (LocationsCount() > 0)
        {
            card = GetActiveLocation();
            card.Update(seconds);
        }

        for (int i = 0; i < EnemyAlliesCount(); i++)
        {
            card = GetEnemyAlly(i);
            card.Update(seconds);
        }
        for (int i = 0; i < EnemyItemsCount(); i++)
        {
            card = GetEnemyItem(i);
            card.Update(seconds);
        }
    }

    public static bool CheckCanUseDefender(QuasaRelCard check)
    {
        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanUseDefender, true, check);
    }

    public static bool CheckCanItemBeDestroyed(QuasaRelCard check)
    {
        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanItemBeDestroyed, true, check);
    }

    /// <summary>
    /// Match statistics count cast abilities, items and allies only in the real game, not on
    /// copies.
    /// </summary>
    public static void OnCardCast(QuasaRelCard card)
    {
        if (!GameModel.isSimulating) {
            if (card.cardType == CardTypeEnum.Ability){
                    Singleton<MatchStats>.Instance.AbilityPlayed(card.ownerSide);
            }
            if (card.cardType == CardTypeEnum.Item){
	            Singleton<MatchStats>.Instance.ItemPlayed(card.ownerSide);
            }
            if (card.cardType == CardTypeEnum.Ally){
	            Singleton<MatchStats>.Instance.AllyPlayed(card.ownerSide);
            }
        }
        CallbackOn(SpecificCard.CallbackOnEnum.OnCardCast, new object[] { card });
    }

    public static void OnCardAbility(QuasaRelCard card)
    {
        CallbackOn(SpecificCard.CallbackOnEnum.OnCardAbility, new object[] { card });
    }

    /// <summary>
    /// Threads the healing amount through every card in play: each script receives the previous
    /// output, so the order matters when changes are not simple additions. Current hero, allies,
    /// items and location come first, then the other side's hero, allies and items.
    /// </summary>
    public static int GetHealingReduced(QuasaRelCard check, int dmg)
    {
        if (GetHero() != null)
        {
            dmg = GetHero().cardScript.GetHealingReduced(check, dmg);
            for (int j = 0; j < GetHero().attachedCards.Count; j++)
            {
                dmg = GetHero().attachedCards[j].cardScript.GetHealingReduced(check, dmg);
            }
        }

        for (int i = 0; i < AlliesCount(); i++)
        {
            QuasaRelCard ally = GetAlly(i);

            dmg = ally.cardScript.GetHealingReduced(check, dmg);
            for (int j = 0; j < ally.attachedCards.Count; j++)
            {
                dmg = ally.attachedCards[j].cardScript.GetHealingReduced(check, dmg);
            }
        }

        for (int i = 0; i < ItemsCount(); i++)
        {
            QuasaRelCard item = GetItem(i);

            dmg = item.cardScript.GetHealingReduced(check, dmg);
        }

        if (LocationsCount() > 0)
        {
            QuasaRelCard location = GetActiveLocation();

            dmg = location.cardScript.GetHealingReduced(check, dmg);
        }

        if (GetEnemyHero() != null)
        {
            dmg = GetEnemyHero().cardScript.GetHealingReduced(check, dmg);
            for (int j = 0; j < GetEnemyHero().attachedCards.Count; j++)
            {
                dmg = GetEnemyHero().attachedCards[j].cardScript.GetHealingReduced(check, dmg);
            }
        }

        for (int i = 0; i < EnemyAlliesCount(); i++)
        {
            QuasaRelCard ally = GetEnemyAlly(i);

            dmg = ally.cardScript.GetHealingReduced(check, dmg);
            for (int j = 0; j < ally.attachedCards.Count; j++)
            {
                dmg = ally.attachedCards[j].cardScript.GetHealingReduced(check, dmg);
            }
        }

        for (int i = 0; i < EnemyItemsCount(); i++)
        {
            QuasaRelCard item = GetEnemyItem(i);

            dmg = item.cardScript.GetHealingReduced(check, dmg);
        }

        return dmg;
    }

    public static void OnSacrifice(QuasaRelCard card)
    {
        CallbackOn(SpecificCard.CallbackOnEnum.OnSacrifice, new object[] { card });
    }

    public static bool CheckCanBeAblazed(QuasaRelCard check)
    {
        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanBeAblazed, true, check);
    }

	public static void OnHealed(QuasaRelCard card, QuasaRelCard source, int amount)
	{
		CallbackOn(SpecificCard.CallbackOnEnum.OnHealed, new object[] { card, source, amount });
	}

	public static void OnAllyLeftTheBoard(int side)
	{
		CallbackOn(SpecificCard.CallbackOnEnum.OnAllyLeftTheBoard, new object[] { side });
	}

	public static void OnTopOfDeckChanged(int side)
	{
		CallbackOn(SpecificCard.CallbackOnEnum.OnTopOfDeckChanged, new object[] { side });
	}

	public static void OnAllyGainedHealthOrAttack(QuasaRelCard ally)
	{
        gameData.allyHasGainedBaseAttackOrHealthThisTurn = true;
		CallbackOn(SpecificCard.CallbackOnEnum.OnAllyGainedHealthOrAttack, new object[] { ally });
	}

	public static void OnCardExiled(QuasaRelCard card)
	{
		gameData.cardsExiledThisTurn++;
		CallbackOn(SpecificCard.CallbackOnEnum.OnCardExiled, new object[] { card });
	}

	public static void OnHandChanged(int side)
	{
		CallbackOn(SpecificCard.CallbackOnEnum.OnHandChanged, new object[] { side });
	}

	/// <summary>
	/// Abilities and locations discarded from the current side's own hand raise a shared counter,
	/// and abilities also set a flag; for the other hand only abilities are flagged. After the
	/// broadcast, the discarded card's own AfterDiscardedFromAnywhere runs.
	/// </summary>
	public static void OnDiscardFromHand(int side, QuasaRelCard discardedCard)
	{
		if (side == CurSide())
		{
            if (discardedCard.cardType == CardTypeEnum.Ability)
            {
                gameData.abilityWasDiscardedFromMyHandThisTurn = true;
                gameData.abilitiesOrLocationsDiscardedFromMyHandThisTurn++;
            }
            else if (discardedCard.cardType == CardTypeEnum.Location)
            {
                gameData.abilitiesOrLocationsDiscardedFromMyHandThisTurn++;
            }

        }
		else
		{
            if (discardedCard.cardType == CardTypeEnum.Ability)
            {
                gameData.abilityWasDiscardedFromEnemyHandThisTurn = true;
            }
        }

		CallbackOn(SpecificCard.CallbackOnEnum.OnDiscardFromHand, new object[] { side, discardedCard });

		gameData.discardedFromAnywhereThisTurn = true;
		discardedCard.cardScript.AfterDiscardedFromAnywhere(side);
	}

	/// <summary>
	/// Same pattern for deck discards, with only the own-deck flag.
	/// </summary>
	public static void OnDiscardFromDeck(int side, QuasaRelCard discardedCard)
	{
		if (side == CurSide())
		{
			gameData.discardedFromMyDeckThisTurn = true;
		}

		CallbackOn(SpecificCard.CallbackOnEnum.OnDiscardFromDeck, new object[] { side, discardedCard });

		gameData.discardedFromAnywhereThisTurn = true;
		discardedCard.cardScript.AfterDiscardedFromAnywhere(side);
	}

	/// <summary>
	/// Takes a card out of every zone and puts it in its original owner's removed pile. It is
	/// detached from any host first and reset unless it sits in a graveyard. With exiled, the exile
	/// count and broadcast follow.
	/// </summary>
	public static void RemoveFromTheGame(QuasaRelCard card, bool exiled = true)
	{
		if (card.attachedTo != null)
		{
			card.attachedTo.RemoveAttachedCard(card, true);
		}

		if (!GraveyardContains(card))
		{
			card.ResetCard(-1);
		}
		// Remove from everywhere:
		RemoveAlly(card);
		RemoveDeck(card);
		RemoveGraveyard(card, false);
		RemoveHand(card);
		RemoveItem(card);
		RemoveResource(card);
        // Read before removal: if this card was the active location the broadcast no longer
        // reaches it, so its own script gets OnCardExiled directly.
        QuasaRelCard prevActiveLocation = GetActiveLocation();
		RemoveLocation(card);
		AddRemoved(card);

		if (exiled)
		{
			OnCardExiled(card);
            if (card.cardType == CardTypeEnum.Location && card == prevActiveLocation)
            {
                card.cardScript.OnCardExiled(card);
            }
		}
	}

	/// <summary>
	/// Reverses removal by taking the card off the removed pile and resetting it with -1; it is not
	/// placed in any zone here.
	/// </summary>
	public static void ReturnToTheGame(QuasaRelCard card)
	{
		RemoveRemoved(card);
		card.ResetCard(-1);
	}

	public static void OnBeforeCardCast(QuasaRelCard card, bool isAbility)
	{
		CallbackOn(SpecificCard.CallbackOnEnum.OnBeforeCardCast, new object[] { card, isAbility });
	}

	public static void OnCardDetached(QuasaRelCard attachedTo, QuasaRelCard removed, bool dontKill, int sideBeforeGraveyard)
	{
		CallbackOn(SpecificCard.CallbackOnEnum.OnCardDetached, new object[] { attachedTo, removed, dontKill, sideBeforeGraveyard });
	}

	public static bool CheckCanSupportAbilitiesPreventAttack(QuasaRelCard check)
	{
		return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanSupportAbilitiesPreventAttack, true, check);
	}

    /// <summary>
    /// Recomputes stats for everything in play: heroes get health and effects, allies get attack,
    /// health and effects, and weapons get attack only.
    /// </summary>
    public static void RefreshStatus()
	{
		if (GetHero() != null)
		{
			GetHero().UpdateHealth();
			GetHero().UpdateEffects();
		}

		for (int i = 0; i < AlliesCount(); i++)
		{
			GetAlly(i).UpdateAttack();
			GetAlly(i).UpdateHealth();
			GetAlly(i).UpdateEffects();
		}

		for (int i = 0; i < ItemsCount(); i++)
		{
			if (GetItem(i).cardSubType == CardSubTypeEnum.Weapon)
			{
				GetItem(i).UpdateAttack();
			}
		}

		if (GetEnemyHero() != null)
		{
			GetEnemyHero().UpdateHealth();
			GetEnemyHero().UpdateEffects();
		}

		for (int i = 0; i < EnemyAlliesCount(); i++)
		{
			GetEnemyAlly(i).UpdateAttack();
			GetEnemyAlly(i).UpdateHealth();
			GetEnemyAlly(i).UpdateEffects();
		}

		for (int i = 0; i < EnemyItemsCount(); i++)
		{
			if (GetEnemyItem(i).cardSubType == CardSubTypeEnum.Weapon)
			{
				GetEnemyItem(i).UpdateAttack();
			}
		}
	}

	/// <summary>
	/// Smallest attack cap reported by any card in play, starting from 999, so a result of 999
	/// means no card set a lower cap. Heroes with attachments, allies with attachments, items, the
	/// active location, both sides.
	/// </summary>
	public static int GetMaxAttack(QuasaRelCard card)
	{
		int result = 999;
		int temp;
		if (GetHero() != null)
		{
			temp = GetHero().cardScript.GetMaxAttack(card);
			if (temp < result)
			{
				result = temp;
			}

            List<QuasaRelCard> list = GetHero().attachedCards;

			for (int i = 0; i < list.Count; i++)
			{
				temp = list[i].cardScript.GetMaxAttack(card);
				if (temp < result)
				{
					result = temp;
				}
			}
		}

		for (int i = 0; i < AlliesCount(CurSide()); i++)
		{
			QuasaRelCard ally = GetAlly(CurSide(), i);
			temp = ally.cardScript.GetMaxAttack(card);
			if (temp < result)
			{
				result = temp;
			}

            var list = ally.attachedCards;

			for (int j = 0; j < list.Count; j++)
			{
				temp = list[j].cardScript.GetMaxAttack(card);
				if (temp < result)
				{
					result = temp;
				}
			}
		}

		for (int i = 0; i < ItemsCount(CurSide()); i++)
		{
			QuasaRelCard item = GetItem(CurSide(), i);
			temp = item.cardScript.GetMaxAttack(card);
			if (temp < result)
			{
				result = temp;
			}
		}

		if (LocationsCount() > 0)
		{
			QuasaRelCard location = GetActiveLocation();
			temp = location.cardScript.GetMaxAttack(card);
			if (temp < result)
			{
				result = temp;
			}
		}

		if (GetEnemyHero() != null)
		{
			temp = GetEnemyHero().cardScript.GetMaxAttack(card);
			if (temp < result)
			{
				result = temp;
			}

            List<QuasaRelCard> list = GetEnemyHero().attachedCards;

			for (int i = 0; i < list.Count; i++)
			{
				temp = list[i].cardScript.GetMaxAttack(card);
				if (temp < result)
				{
					result = temp;
				}
			}
		}

		for (int i = 0; i < AlliesCount(1 - CurSide()); i++)
		{
			QuasaRelCard ally = GetAlly(1 - CurSide(), i);
			temp = ally.cardScript.GetMaxAttack(card);
			if (temp < result)
			{
				result = temp;
			}

            var list = ally.attachedCards;

			for (int j = 0; j < list.Count; j++)
			{
				temp = list[j].cardScript.GetMaxAttack(card);
				if (temp < result)
				{
					result = temp;
				}
			}
		}

		for (int i = 0; i < ItemsCount(1 - CurSide()); i++)
		{
			QuasaRelCard item = GetItem(1 - CurSide(), i);
			temp = item.cardScript.GetMaxAttack(card);
			if (temp < result)
			{
				result = temp;
			}
		}

		return result;
	}

	/// <summary>
	/// Health counterpart of GetMaxAttack, polling in the same order.
	/// </summary>
	public static int GetMaxHealth(QuasaRelCard card)
	{
		int result = 999;
		int temp;
		if (GetHero() != null)
		{
			temp = GetHero().cardScript.GetMaxHealth(card);
			if (temp < result)
			{
				result = temp;
			}

			List<QuasaRelCard> list = GetHero().attachedCards;

			for (int i = 0; i < list.Count; i++)
			{
				temp = list[i].cardScript.GetMaxHealth(card);
				if (temp < result)
				{
					result = temp;
				}
			}
		}

		for (int i = 0; i < AlliesCount(CurSide()); i++)
		{
			QuasaRelCard ally = GetAlly(CurSide(), i);
			temp = ally.cardScript.GetMaxHealth(card);
			if (temp < result)
			{
				result = temp;
			}

            var list = ally.attachedCards;

			for (int j = 0; j < list.Count; j++)
			{
				temp = list[j].cardScript.GetMaxHealth(card);
				if (temp < result)
				{
					result = temp;
				}
			}
		}

		for (int i = 0; i < ItemsCount(CurSide()); i++)
		{
			QuasaRelCard item = GetItem(CurSide(), i);
			temp = item.cardScript.GetMaxHealth(card);
			if (temp < result)
			{
				result = temp;
			}
		}

		if (LocationsCount() > 0)
		{
			QuasaRelCard location = GetActiveLocation();
			temp = location.cardScript.GetMaxHealth(card);
			if (temp < result)
			{
				result = temp;
			}
		}

		if (GetEnemyHero() != null)
		{
			temp = GetEnemyHero().cardScript.GetMaxHealth(card);
			if (temp < result)
			{
				result = temp;
			}

			List<QuasaRelCard> list = GetEnemyHero().attachedCards;

			for (int i = 0; i < list.Count; i++)
			{
				temp = list[i].cardScript.GetMaxHealth(card);
				if (temp < result)
				{
					result = temp;
				}
			}
		}

		for (int i = 0; i < AlliesCount(1 - CurSide()); i++)
		{
			QuasaRelCard ally = GetAlly(1 - CurSide(), i);
			temp = ally.cardScript.GetMaxHealth(card);
			if (temp < result)
			{
				result = temp;
			}

            var list = ally.attachedCards;

			for (int j = 0; j < list.Count; j++)
			{
				temp = list[j].cardScript.GetMaxHealth(card);
				if (temp < result)
				{
					result = temp;
				}
			}
		}

		for (int i = 0; i < ItemsCount(1 - CurSide()); i++)
		{
			QuasaRelCard item = GetItem(1 - CurSide(), i);
			temp = item.cardScript.GetMaxHealth(card);
			if (temp < result)
			{
				result = temp;
			}
		}

		return result;
	}

	/// <summary>
	/// Tells every card in play that card went to a graveyard. The card itself is told at its
	/// former slot in the ally order: with allies A, B, C and B dying (index 1), the list is A, C
	/// and the calls go A, B, C. The loop runs up to the count inclusive, so a card that was last
	/// still gets its call; an index of -1 never matches.
	/// </summary>
	public static void OnEnterGraveyard(QuasaRelCard card, int indexOfRemovedAlly)
	{
		if (GetHero() != null)
		{
			GetHero().cardScript.OnEnterGraveyard(card);

			var list = GetHero().attachedCards;

			for (int j = 0; j < list.Count; j++)
			{
				list[j].cardScript.OnEnterGraveyard(card);
			}
		}

        int alliesCount = AlliesCount();
        for (int i = 0; i <= AlliesCount(); i++)
		{
			// Only on the side that owns the card.
			if (i == indexOfRemovedAlly && card.ownerSide == CurSide())
			{
				card.cardScript.OnEnterGraveyard(card);
				var list = card.attachedCards;

				for (int j = 0; j < list.Count; j++)
				{
					list[j].cardScript.OnEnterGraveyard(card);
				}
			}
			if (i == AlliesCount())
			{
				break;
			}

			QuasaRelCard ally = GetAlly(i);
			ally.cardScript.OnEnterGraveyard(card);

			var list2 = ally.attachedCards;

			for (int j = 0; j < list2.Count; j++)
			{
				list2[j].cardScript.OnEnterGraveyard(card);
			}

            if (alliesCount != AlliesCount())
            {
                i--;
                alliesCount = AlliesCount();
            }
        }

        // An item going to the graveyard is told about itself before the other items.
        if (card.cardType == CardTypeEnum.Item)
        {
            card.cardScript.OnEnterGraveyard(card);
        }

        alliesCount = ItemsCount();
        for (int i = 0; i < ItemsCount(); i++)
		{
			QuasaRelCard item = GetItem(i);
			item.cardScript.OnEnterGraveyard(card);

            if (alliesCount != ItemsCount())
            {
                i--;
                alliesCount = ItemsCount();
            }
        }

		if (LocationsCount() > 0)
		{
			QuasaRelCard location = GetActiveLocation();
			location.cardScript.OnEnterGraveyard(card);
			var list3 = location.attachedCards;
			for (int j = 0; j < list3.Count; j++)
			{
				list3[j].cardScript.OnEnterGraveyard(card);
			}
		}

		if (GetEnemyHero() != null)
		{
			GetEnemyHero().cardScript.OnEnterGraveyard(card);
			var list = GetEnemyHero().attachedCards;

			for (int j = 0; j < list.Count; j++)
			{
				list[j].cardScript.OnEnterGraveyard(card);
			}
		}

        alliesCount = EnemyAlliesCount();
        for (int i = 0; i <= EnemyAlliesCount(); i++)
		{
			if (i == indexOfRemovedAlly && card.ownerSide != CurSide())
			{
				card.cardScript.OnEnterGraveyard(card);
				var list = card.attachedCards;

				for (int j = 0; j < list.Count; j++)
				{
					list[j].cardScript.OnEnterGraveyard(card);
				}
			}
			if (i == EnemyAlliesCount())
			{
				break;
			}

			QuasaRelCard ally = GetEnemyAlly(i);
			ally.cardScript.OnEnterGraveyard(card);

			var list2 = ally.attachedCards;

			for (int j = 0; j < list2.Count; j++)
			{
				list2[j].cardScript.OnEnterGraveyard(card);
			}

            if (alliesCount != EnemyAlliesCount())
            {
                i--;
                alliesCount = EnemyAlliesCount();
            }
        }

        alliesCount = EnemyItemsCount();
        for (int i = 0; i < EnemyItemsCount(); i++)
		{
			QuasaRelCard item = GetEnemyItem(i);
			item.cardScript.OnEnterGraveyard(card);

            if (alliesCount != EnemyItemsCount())
            {
                i--;
                alliesCount = EnemyItemsCount();
            }
        }
	}

	/// <summary>
	/// Blocked if CheckCanUseAmbush fails; otherwise the Ambush keyword bit, or any card in play
	/// answering true, grants it. Haste and Stealth below work the same way.
	/// </summary>
	public static bool CheckHasAmbush(QuasaRelCard check)
	{
        if (!CheckCanUseAmbush(check))
        {
            return false;
        }

        if ((check.keywords & KeywordAbilities.Ambush) == KeywordAbilities.Ambush)
		{
			return true;
		}

        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckHasAmbush, false, check);
	}

	public static bool CheckHasHaste(QuasaRelCard check)
	{
        if (!CheckCanUseHaste(check))
        {
            return false;
        }

        if ((check.keywords & KeywordAbilities.Haste) == KeywordAbilities.Haste)
		{
			return true;
		}

        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckHasHaste, false, check);
	}

	public static bool CheckHasStealth(QuasaRelCard check)
	{
        if (!CheckCanUseStealth(check))
        {
            return false;
        }

        if ((check.keywords & KeywordAbilities.Stealth) == KeywordAbilities.Stealth)
		{
			return true;
		}

        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckHasStealth, false, check);
	}

	/// <summary>
	/// Defender needs both its own gate and passive abilities to pass.
	/// </summary>
	public static bool CheckIsDefender(QuasaRelCard check)
	{
        if (!CheckCanUseDefender(check))
        {
            return false;
        }

        if (!CheckCanUsePassiveAbilities(check))
        {
            return false;
        }

        if ((check.keywords & KeywordAbilities.Defender) == KeywordAbilities.Defender)
		{
			return true;
		}

        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckIsDefender, false, check);
	}

	/// <summary>
	/// Protector likewise needs its gate and passive abilities.
	/// </summary>
	public static bool CheckIsProtector(QuasaRelCard check)
	{
        if (!CheckCanUseProtector(check))
        {
            return false;
        }

        if (!CheckCanUsePassiveAbilities(check))
        {
            return false;
        }

        if ((check.keywords & KeywordAbilities.Protector) == KeywordAbilities.Protector)
		{
			return true;
		}

        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckIsProtector, false, check);
	}

	/// <summary>
	/// Sets trapTriggered. For a player watching the live game, it refreshes the hand, shows the
	/// card, calls BlockInput(2f), and tweens the card to 2 units lower on z than the show
	/// position.
	/// </summary>
	public static void TriggerTrap(QuasaRelCard card)
	{
		gameData.trapTriggered = true;
        if (!GameManager.mpIsObserving && !GameModel.isSimulating && Gameplay.Instance != null)
        {
            Gameplay.Instance.UpdateHand();
            Gameplay.Instance.ShowCard(card);
            Gameplay.Instance.BlockInput(2f);

            if (card.gameObject != null)
            {
                sTween.stop(card.gameObject);

                UnityEngine.Vector3 t = CameraControl.GetShowCardPos(card);
                t.z -= 2;

                sTween.moveTo(card.gameObject, 0.5f, 0.0f, t);
                sTween.rotateTo(card.gameObject, 0.5f, 0.0f, CameraControl.GetShowCardRot(card));
            }
        }
    }

    /// <summary>
    /// Same presentation as TriggerTrap, without setting the trap flag.
    /// </summary>
    public static void ShowCardForPlayer(QuasaRelCard card)
    {
        if (!GameManager.mpIsObserving && !GameModel.isSimulating && Gameplay.Instance != null)
        {
            Gameplay.Instance.UpdateHand();
            Gameplay.Instance.ShowCard(card);
            Gameplay.Instance.BlockInput(2f);

            if (card.gameObject != null)
            {
                sTween.stop(card.gameObject);

                UnityEngine.Vector3 t = CameraControl.GetShowCardPos(card);
                t.z -= 2;

                sTween.moveTo(card.gameObject, 0.5f, 0.0f, t);
                sTween.rotateTo(card.gameObject, 0.5f, 0.0f, CameraControl.GetShowCardRot(card));
            }
        }
    }

    /// <summary>
    /// Coroutine: moves the top (last) card of the current deck into the graveyard and shows it;
    /// with an empty deck the hero takes 1 EmptyDeck damage instead. OnDiscardFromDeck fires only
    /// when a card moved. Input is blocked with a delay of 2, or 0 when observing, and the
    /// coroutine yields that value.
    /// </summary>
    public static System.Collections.IEnumerator DiscardOneCardFromMyDeckWithReveal()
    {
        float delay = GameManager.mpIsObserving? 0:2;
        QuasaRelCard mycard = null;
        if (DeckCount() > 0)
		{
			mycard = GetDeck(DeckCount() - 1);
			RemoveDeck(mycard);
			GameModel.AddGraveyard(mycard);

			ShowCardForPlayer(mycard);
		}
		else
		{
			GetHero().Damage(1, 0.0f, null, false, true, AttackTypeEnum.EmptyDeck);
		}

        if (mycard != null)
        {
            OnDiscardFromDeck(CurSide(), mycard);
        }
        // Enough to see card flip in and out
        game.BlockInput(delay);
        yield return delay;
    }

    /// <summary>
    /// Instant version of the same discard, with no reveal.
    /// </summary>
    public static void DiscardOneCardFromMyDeck()
    {
        if (DeckCount() > 0)
        {
            QuasaRelCard discarded = GetDeck(DeckCount() - 1);

            RemoveDeck(discarded);
            AddGraveyard(discarded);

            OnDiscardFromDeck(CurSide(), discarded);
        }
        else
        {
            GetHero().Damage(1, 0.0f, null, false, true);
        }
    }

    /// <summary>
    /// Same as the reveal discard, for the other side's deck and hero.
    /// </summary>
    public static System.Collections.IEnumerator DiscardOneCardFromEnemyDeckWithReveal()
    {
        float delay = GameManager.mpIsObserving ? 0 : 2;
        QuasaRelCard yourcard = null;
        if (EnemyDeckCount() > 0)
        {
            yourcard = GetEnemyDeck(EnemyDeckCount() - 1);
            RemoveDeck(yourcard);
            AddGraveyard(yourcard);

            ShowCardForPlayer(yourcard);
        }
        else
        {
            GetEnemyHero().Damage(1, 0.0f, null, false, true, AttackTypeEnum.EmptyDeck);
        }

        if (yourcard != null)
        {
            OnDiscardFromDeck(1 - CurSide(), yourcard);
        }
        // Enough to see card flip in and out
        game.BlockInput(delay);
        yield return delay;
    }

    /// <summary>
    /// Instant version for the other side's deck.
    /// </summary>
    public static void DiscardOneCardFromEnemyDeck()
    {
        QuasaRelCard yourcard = null;
        if (EnemyDeckCount() > 0)
        {
            yourcard = GetEnemyDeck(EnemyDeckCount() - 1);
            RemoveDeck(yourcard);
            AddGraveyard(yourcard);
        }
        else
        {
            GetEnemyHero().Damage(1, 0.0f, null, false, true, AttackTypeEnum.EmptyDeck);
        }

        if (yourcard != null)
        {
            OnDiscardFromDeck(1 - CurSide(), yourcard);
        }
    }

    /// <summary>
    /// Adds one chosen target to the targeting started by Cast or an attack. A non-null card is
    /// recorded on gameData.attacker and counts targetsNeeded down; null ends targeting with the
    /// targets already picked. At zero the pending action resolves: an attack, or the cast or
    /// ability under the same cancel rules as Cast. Otherwise the target state stays. A card
    /// needing 2 targets resolves on the second call.
    /// </summary>
    public static void SetTarget(QuasaRelCard card, bool recordMove = false)
    {
        // Moves are recorded only in the real game and only when asked.
        if (!isSimulating && recordMove)
        {
            GameManager.RecordMove(GameManager.MoveTypeEnum.target, card);
        }

        if (card != null)
        {
            gameData.target = card;

            gameData.attacker.SetTarget(gameData.target);
			if (gameData.attacker.cardObjectScript != null)
			{
				gameData.attacker.cardObjectScript._targetList.Add(card);
			}

            gameData.targetsNeeded--;
            gameData.targetsPicked++;
        }
        else
        {
            gameData.targetsNeeded = 0;
        }

        if (gameData.targetsNeeded <= 0)
        {
			if (gameData.attacker.cardObjectScript != null)
            {
				gameData.attacker.cardObjectScript.RemoveTargetingLines();
                gameData.attacker.cardObjectScript.UnhighlightTargetedCards();
            }

            gameData.CastedCard = null;
            gameData.castedFromButton = false;
            if (!isSimulating)
            {
                // The multiplayer turn timer gains 15 seconds only in the real game.
                GameManager.mpTurnTime += 15;
            }

            if (gameData.isAttacking)
            {
                GameModel.Attack(gameData.attacker, gameData.target);
                gameData.isAttacking = false;
            }
            else
            {
                gameData.cancelCast = false;
                OnBeforeCardCast(gameData.attacker, gameData.isAbility);
                if (!gameData.cancelCast && gameData.isAbility)
                {
                    gameData.attacker.OnUseAbility();
                    OnCardAbility(gameData.attacker);
                    gameData.isAbility = false;
                }
                else if (!gameData.cancelCast && !gameData.isAbility)
                {
                    gameData.attacker.OnCast();
                    OnCardCast(gameData.attacker);
                }
                else if (gameData.cancelCast)
                {
					gameData.isAbility = false;
                }

                // The shadow-energy hook fires only when the cast was not cancelled.
                if (!gameData.cancelCast && gameData.usedShadowEnergy)
                {
                    OnUsedShadowEnergy(gameData.attacker);
                }

                GameModel.GameStateActivate(GameState.GameStateType.action);
            }
        }
        else
        {
            // More targets are needed: the view's click is cleared and the remaining valid targets
            // are highlighted again.
            if (!isSimulating && game != null)
            {
                game.CardClick(null);
            }
            GameModel.GameStateActivate(GameState.GameStateType.target);

            if (gameData.isAbility)
            {
                gameData.highlightedCards = gameData.attacker.GetAbilityTargets();
            }
            else
            {
                gameData.highlightedCards = gameData.attacker.GetTargets();
            }
            gameData.attacker.HighlightCard(true);

            if (!isSimulating && game != null)
            {
                game.DrawHighlightedCards();
            }
        }
    }

    /// <summary>
    /// Rebuilds highlights for the current state: action uses GetActionReadyCards, sacrifice
    /// highlights the whole hand, and target shows the valid targets of the pending attack, ability
    /// or cast.
    /// </summary>
    public static void HighlightCards()
    {
        UnhighlightCards();

        if (GameModel.CurGameState() == GameState.GameStateType.action)
        {
            GameModel.GetActionReadyCards();
        }
        else if (GameModel.CurGameState() == GameState.GameStateType.sacrifice)
        {
            for (int i = 0; i < HandCount(); i++)
            {
                gameData.highlightedCards.Add(GetHand(i));
            }
        }
        else if (GameModel.CurGameState() == GameState.GameStateType.target)
        {
            if (gameData.isAttacking)
            {
                gameData.highlightedCards = GameModel.GetAttackTargets(gameData.attacker, false);
            }
            else if (gameData.isAbility)
            {
                gameData.highlightedCards = gameData.attacker.GetAbilityTargets();
            }
            else
            {
                gameData.highlightedCards = gameData.attacker.GetTargets();
            }
        }

        if (!isSimulating && game != null)
        {
            game.DrawHighlightedCards();
        }
    }

    /// <summary>
    /// Locations share one list in GameData, which copies duplicate with the rest of GameData; the
    /// last one added is active, and earlier ones stay listed under it.
    /// </summary>
    public static QuasaRelCard GetActiveLocation()
    {
        return LocationsCount() > 0 ? model._gameData.locations[LocationsCount() - 1] : null;
    }

    public static QuasaRelCard GetLocation(int index)
    {
        return model._gameData.locations[index];
    }

    public static bool LocationsContains(QuasaRelCard card)
    {
        return model._gameData.locations.Contains(card);
    }

    public static int LocationsCount()
    {
        return model._gameData.locations.Count;
    }

    /// <summary>
    /// Appending makes the card the active location.
    /// </summary>
    public static void AddLocation(QuasaRelCard card)
    {
        RemoveHand(card);
        model._gameData.locations.Add(card);
        card.HighlightCard(false);
        model.orphanedCards.Remove(card);
    }

    public static void RemoveLocation(QuasaRelCard card)
    {
        model._gameData.locations.Remove(card);
    }
}
