using System.Collections.Generic;
using UnityEngine;

// The match screen: it sets up the match from the decks GameManager holds, runs the rules
// engine (GameModel) and the controller of the side to move each frame, and goes to the end
// screen when the match is over. Side 0 is the player (PlayerController); side 1 is the AI,
// or in a multiplayer match the opponent, whose moves are replayed from GameManager.mpHistory.
// The engine runs with this screen as its game (GameModel.game): GameState moves the match on
// through it; the cards' objects stay hidden, and what the match shows goes to the log.
public class Gameplay : MonoBehaviour
{
	public delegate void CallbackFunction();

	const float CONTROLLER_PAUSE = 0.5f; // seconds the controllers wait after a state change

	public static Gameplay Instance;

	public GameController[] controllers = new GameController[2];
	public QuasaRelCard clickedCard;
	public QuasaRelCard clickedCardAttachment;
	public bool blockedInput;
	public float blockedInputCountdown;
	public bool waitForInput;
	public bool isTesting;
	public bool exiting;
	public bool firstPing = true;
	public GameObject gameMenu;
	public GameObject playerGraveyard;
	public List<QuasaRelCard>[] drawQueue = { new List<QuasaRelCard>(), new List<QuasaRelCard>() };

	private List<QuasaRelCard> shownHighlights = new List<QuasaRelCard>();
	private bool ended;
	private float shownTime;
	// the effects shown whose callback is still to run (see DoEffect)
	private int effectsShown;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		GameModel.model = new GameModel();
		GameModel.game = this;

		// one watching a game replays both sides, as does a player back in a game with moves
		// (until its moves so far are replayed: see Update)
		controllers[0] = GameManager.mid != 0 && (GameManager.mpIsObserving || GameManager.mpHistory.Length > 0) ? new ReplayController() : new PlayerController();
		if (GameManager.mid != 0)
		{
			// the decks are dealt once both players are known (GameState calls StartMPGame)
			controllers[1] = new ReplayController();
			GameModel.GameStateActivate(GameState.GameStateType.waiting);
		}
		else
		{
			int seed = Random.Range(1, int.MaxValue);
			SetUpSide(0, GameManager.GetPlayerDeck(), seed);
			SetUpSide(1, GameManager.enemyDeck.Count > 0 ? GameManager.enemyDeck : GameManager.GetAIDeck(), seed + 1);
			controllers[1] = new AIController();
			GameModel.GameStateActivate(GameState.GameStateType.initializing);
		}
	}

	// The deck's first card is the hero; the others are shuffled into the deck.
	private void SetUpSide(int side, List<int> deck, int seed)
	{
		if (deck.Count == 0)
		{
			Debug.LogError("Gameplay: no deck for side " + side);
			return;
		}
		GameModel.SetHero(WithCardObject(new QuasaRelCard(deck[0], side)));
		for (int i = 1; i < deck.Count; i++)
		{
			GameModel.AddDeck(WithCardObject(new QuasaRelCard(deck[i], side)));
		}
		GameModel.ShuffleDeck(side, seed);
	}

	// The card's object, of the card prefab; it stays hidden, as there is nothing of the card
	// to show, and its script (CardObject) takes the card's clicks and targeting.
	private QuasaRelCard WithCardObject(QuasaRelCard card)
	{
		GameObject obj = (GameObject)Instantiate(Resources.Load("Card"));
		obj.SetActive(false);
		card.SetObject(obj);
		return card;
	}

	void Update()
	{
		float deltaTime = Time.deltaTime;
		GameModel.Update(deltaTime);
		DrawHighlightedCards();
		if (CurController() != null && GameModel.CurGameState() < GameState.GameStateType.victory)
		{
			// a card the replay shows is shown for a moment, then the replay goes on (and plays it)
			shownTime = waitForInput ? shownTime + deltaTime : 0;
			waitForInput = waitForInput && shownTime < CONTROLLER_PAUSE;
			if (!waitForInput && effectsShown == 0)
			{
				ReplayController replay = controllers[0] as ReplayController;
				if (replay != null && !GameManager.mpIsObserving && GameModel.CurSide() == 0 && GameManager.mpTurnIndex == GameManager.mpHistory.Length && replay.showingCard == null && !replay.drawingTargetingLines)
				{
					// the player's own moves so far are replayed: the player plays on
					controllers[0] = new PlayerController();
				}
				CurController().Update(deltaTime);
			}
		}
	}

	// Only the controller of the side whose turn it is acts and draws its buttons (none while an
	// effect is shown).
	void OnGUI()
	{
		if (CurController() != null && effectsShown == 0)
		{
			CurController().OnGUI();
		}
	}

	private GameController CurController()
	{
		return controllers[GameModel.CurSide()];
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	// Input waits while a card's effect is shown: the controllers pause; the match's state may
	// change meanwhile.
	public void BlockInput(float seconds)
	{
		PauseControllers(seconds);
	}

	// Blocks input while an attack is shown: a replay waits for it (ReplayController reads
	// blockedInputCountdown), as does the next state.
	public void BlockInput(bool block)
	{
		blockedInput = block;
		blockedInputCountdown = block ? float.MaxValue : 0;
	}

	public void BlockPopups(float seconds)
	{
		BlockInput(seconds);
	}

	public void PauseControllers()
	{
		PauseControllers(CONTROLLER_PAUSE);
	}

	// The cards of a move the AI plays out on a copy of the match (GameModel.isSimulating) pause
	// nothing here.
	public void PauseControllers(float seconds)
	{
		for (int i = 0; i < controllers.Length; i++)
		{
			if (controllers[i] != null && !GameModel.isSimulating)
			{
				controllers[i].Pause(seconds);
			}
		}
	}

	// The hands are laid out by their card objects; there are none here.
	public void UpdateHand()
	{
	}

	public void UpdateHand(bool instant)
	{
	}

	public void UpdateHand(int side)
	{
	}

	public void UpdateHand(int side, float speed, bool all)
	{
	}

	public void DrawCard(QuasaRelCard card, int side)
	{
	}

	// Shows the cards that can be played or targeted now, once for each change.
	public void DrawHighlightedCards()
	{
		List<QuasaRelCard> highlighted = GameModel.gameData.highlightedCards;
		GameState.GameStateType state = GameModel.CurGameState();
		if (GameModel.CurSide() != 0 || (state != GameState.GameStateType.sacrifice && state != GameState.GameStateType.action && state != GameState.GameStateType.target)
			|| (highlighted.Count == shownHighlights.Count && highlighted.TrueForAll(shownHighlights.Contains)))
		{
			return;
		}
		shownHighlights = new List<QuasaRelCard>(highlighted);
		List<string> names = highlighted.ConvertAll(c => c.GetCardName());
		Debug.Log(GameModel.CurGameState() + ": " + (names.Count > 0 ? string.Join(", ", names.ToArray()) : "nothing to play"));
	}

	public void ShowCard(QuasaRelCard card)
	{
		Debug.Log(card.GetCardName() + ": cost " + GameModel.GetSummoningCost(card) + ", attack " + card.attack + ", health " + card.curHealth + "/" + card.maxHealth);
	}

	// The shown card is put back: nothing is clicked any more.
	public void HideCard()
	{
		clickedCard = null;
		clickedCardAttachment = null;
	}

	public void ShowHelp(HeaderMenu.HelpID helpID)
	{
		HeaderMenu.ShowHelp(helpID);
	}

	// A click on a card, or on nothing; a click on an attachment selects its card too.
	public void CardClick(QuasaRelCard card)
	{
		clickedCardAttachment = null;
		if (card != null && card.attachedTo != null)
		{
			clickedCardAttachment = card;
			card = card.attachedTo;
		}
		clickedCard = card;
		if (card != null)
		{
			ShowCard(clickedCardAttachment ?? card);
		}
		else
		{
			HideCard();
		}
	}

	// Starts the card's attack: its targets are highlighted for the controller to pick one.
	public void StartAttack(QuasaRelCard card)
	{
		GameModel.gameData.attacker = card;
		GameModel.gameData.isAttacking = true;
		GameModel.gameData.isAbility = false;
		GameModel.gameData.targetsNeeded = 1;
		GameModel.gameData.targetsPicked = 0;
		GameModel.GameStateActivate(GameState.GameStateType.target);
		GameModel.GetAttackTargets(card, true);
	}

	public bool IsMoving(QuasaRelCard card)
	{
		return card != null && card.gameObject != null && sTween.IsMoving(card.gameObject);
	}

	public bool IsAnimationsDone()
	{
		return !blockedInput && blockedInputCountdown <= 0 && !GameModel.gameData.doingAttackAnimation;
	}

	// Both players are known: the multiplayer match starts. Both sides shuffle each deck with
	// the same seed (the first player's with the game's id, the second's with the next) and
	// start with the same player, the one GameState picks from the game's id. One watching sees
	// the game from the first player's side. It waits for the opponent's deck; a game over
	// before it started ends as the server says.
	public void StartMPGame()
	{
		if (GameManager.mpState == "finished" && !GameManager.mpIsObserving)
		{
			GameModel.GameStateActivate(GameManager.mpVictor == "DRAW" ? GameState.GameStateType.tie
				: GameManager.mpVictor == GameManager.Instance.playerName ? GameState.GameStateType.victory : GameState.GameStateType.defeat);
		}
		if (GameManager.enemyDeck.Count == 0 || GameModel.CurGameState() != GameState.GameStateType.waiting)
		{
			return;
		}
		bool second = GameManager.mpName2 == GameManager.Instance.playerName;
		SetUpSide(0, GameManager.mpDeck.Count > 0 ? GameManager.mpDeck : GameManager.GetPlayerDeck(), GameManager.mid + (second ? 1 : 0));
		SetUpSide(1, GameManager.enemyDeck, GameManager.mid + (second ? 0 : 1));
		Random.seed = GameManager.mid;
		GameModel.GameStateActivate(GameState.GameStateType.initializing);
		GameModel.SetCurSide(second ? 1 - GameManager.mid % 2 : GameManager.mid % 2);
	}

	public void OnVictory()
	{
		EndMatch("Victory");
	}

	public void OnDefeat()
	{
		EndMatch("Defeat");
	}

	public void OnDraw()
	{
		EndMatch("Draw");
	}

	// The end screen, once (GameState calls on it each frame; in a multiplayer match the server
	// is told the winner first, and GameManager.SFSEndGame calls on it).
	private void EndMatch(string endScene)
	{
		if (!ended)
		{
			ended = true;
			GameManager.LoadScene(endScene);
		}
	}

	public void OnMouseOver(GameObject obj)
	{
	}

	public void OnMouseOut(GameObject obj)
	{
	}

	// The effect is shown for its time; then the callback runs. The controllers wait for the
	// callback (a card's damage, say), so that a replay plays the next move on the same board.
	public void DoEffect(string sfx, QuasaRelCard target, float time)
	{
		DoEffect(sfx, target, time, null, false);
	}

	public void DoEffect(string sfx, QuasaRelCard target, float time, CallbackFunction callback, bool rotated)
	{
		if (callback != null)
		{
			effectsShown++;
			StartCoroutine(CallAfter(callback, time));
		}
	}

	private System.Collections.IEnumerator CallAfter(CallbackFunction callback, float time)
	{
		yield return new WaitForSeconds(time);
		effectsShown--;
		callback();
	}
}
