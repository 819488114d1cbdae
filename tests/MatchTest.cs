using I2.Loc;
using SharpUnit;
using UnityEngine;
using UnityEngine.SceneManagement;

// A match against the AI, played through the match screen (Gameplay) as the host plays it.
public class Match_Test : TestCase
{
	public override void SetUp()
	{
		PlayerLoop.UnloadScene();
		GameManager.qid = 999;
		GameManager.mid = 0;
		GameManager.enemyDeck.Clear();
		SceneManager.activeScene = "Gameplay";
		SceneManager.pendingScene = null;
		PlayerLoop.PlaceInScene(typeof(HeaderMenu), "HeaderMenu");
		// A frame passes so HeaderMenu.Instance exists before its help list is filled.
		PlayerLoop.Frame(0.1f);
		HeaderMenu.Instance.helpViewed.AddRange((HeaderMenu.HelpID[])System.Enum.GetValues(typeof(HeaderMenu.HelpID)));
		PlayerLoop.PlaceInScene(typeof(Gameplay), "Gameplay");
		// it starts its match (the last test's match is over)
		PlayerLoop.Frame(0.1f);
	}

	public override void TearDown()
	{
		// The log is restored even when a test failed before its own check.
		TestLog.Restore();
		PlayerLoop.UnloadScene();
		SceneManager.pendingScene = null;
	}

	[Test]
	public void TestAIWinsWhenPlayerPasses()
	{
		// At most 100000 frames, until the match asks for a scene. On its turn the player only
		// skips the sacrifice or ends the turn, so the AI is never answered.
		for (int frame = 0; frame < 100000 && SceneManager.pendingScene == null; frame++)
		{
			if (GameModel.CurSide() == 0)
			{
				GUI.pendingPress = GameModel.CurGameState() == GameState.GameStateType.sacrifice ? ScriptLocalization.SKIP : ScriptLocalization.END_TURN;
			}
			PlayerLoop.Frame(0.1f);
		}
		Assert.AreEqual("Defeat", SceneManager.pendingScene);
		Assert.True(GameModel.GetHero(0).curHealth <= 0);
		Assert.True(GameModel.GetHero(1).curHealth > 0);
		// the end screen's damage: the AI's brought the hero down
		Assert.True(MatchStats.Instance.GetTotalDmg(1) >= GameModel.GetHero(0).maxHealth);
	}

	// Lightning Strike, paid for, strikes the enemy hero (3 damage) and an enemy ally it targets
	// in turn, and the damage is counted for the end screen; the match logs no exception meanwhile.
	[Test]
	public void TestTwoTargetSpellStrikesBoth()
	{
		SkipToAction();
		QuasaRelCard spell = null, ally = AllyFromDeck(1);
		// The loop stops at the first card numbered 74 in the player's deck.
		for (int i = 0; i < GameModel.DeckCount(0) && spell == null; i++)
		{
			spell = GameModel.GetDeck(0, i).cardNumber == 74 ? GameModel.GetDeck(0, i) : null;
		}
		if (spell == null)
		{
			// the deck the server gave holds none: one is made as the match makes its cards
			spell = new QuasaRelCard(74, 0);
			spell.SetObject((GameObject)Object.Instantiate(Resources.Load("Card")));
			spell.gameObject.SetActive(false);
		}
		// it takes the place of the hand's first card, as the hand is full
		GameModel.RemoveDeck(spell);
		GameModel.RemoveHand(GameModel.GetHand(0, 0));
		GameModel.AddHand(spell);
		// Four resources are made and renewed, so the spell can be paid for.
		for (int i = 0; i < 4; i++)
		{
			GameModel.CreateResource(0);
		}
		GameModel.RenewResources(4);
		GameModel.GameStateActivate(GameState.GameStateType.action);
		QuasaRelCard hero = GameModel.GetHero(1);
		// These are taken before the cast, and the count is checked as a difference. With dealt 5,
		// hero 20 to 17 and ally 4 to 2, the end screen must show 10.
		int heroHealth = hero.curHealth, allyHealth = ally.curHealth, dealt = MatchStats.Instance.GetTotalDmg(0);
		System.IO.StringWriter log = TestLog.Capture();
		Press(spell, ScriptLocalization.Cast);
		Press(hero, ScriptLocalization.TARGET);
		Press(ally, ScriptLocalization.TARGET);
		// The wait watches the hero only, and the ally's health is checked after it.
		RunUntilStruck(hero, heroHealth);
		TestLog.AssertNoException(log);
		Assert.AreEqual(heroHealth - 3, hero.curHealth);
		// (an ally may take less, as Kurt Whitehelm does)
		Assert.True(ally.curHealth < allyHealth);
		// the end screen's count: the health the strike took
		Assert.AreEqual(dealt + heroHealth - hero.curHealth + allyHealth - ally.curHealth, MatchStats.Instance.GetTotalDmg(0));
	}

	// An ally attacks, and its player clicks it once more (as a player does to see its targeting
	// lines) before picking its first target: the attack lands, with no exception.
	[Test]
	public void TestClickingTheAttackerAgainKeepsItsAttack()
	{
		SkipToAction();
		QuasaRelCard ally = AllyFromDeck(0);
		// Marked as having been readied, so it can be given an attack this turn.
		ally.SetNeverBeenReadied(false);
		GameModel.GameStateActivate(GameState.GameStateType.action);
		System.IO.StringWriter log = TestLog.Capture();
		Click(ally);
		Press(ally, ScriptLocalization.Attack);
		Click(ally);
		// (the enemy hero, or a protector the AI has cast)
		QuasaRelCard target = GameModel.gameData.highlightedCards[0];
		int health = target.curHealth;
		Press(target, ScriptLocalization.TARGET);
		RunUntilStruck(target, health);
		TestLog.AssertNoException(log);
		Assert.True(target.curHealth < health);
	}

	// Frames run until the card's health is no longer the one given (the strike has landed).
	private static void RunUntilStruck(QuasaRelCard card, int health)
	{
		// At most 100 frames, 10 seconds at 0.1 each. The caller checks the health itself, as a
		// strike that never lands only ends the loop.
		for (int frame = 0; frame < 100 && card.curHealth == health; frame++)
		{
			PlayerLoop.Frame(0.1f);
		}
	}

	// The player skips the sacrifice until their first action.
	private static void SkipToAction()
	{
		for (int frame = 0; frame < 1000 && (GameModel.CurSide() != 0 || GameModel.CurGameState() != GameState.GameStateType.action); frame++)
		{
			// Null on the AI's turn, so no press waits there to be taken on the player's next one.
			GUI.pendingPress = GameModel.CurSide() == 0 ? ScriptLocalization.SKIP : null;
			PlayerLoop.Frame(0.1f);
		}
		// Cleared, so a SKIP not yet taken is not pressed during the test's own action.
		GUI.pendingPress = null;
	}

	// The side's first ally in its deck with an attack (Birgitte Skullborn has none) is put in play.
	private static QuasaRelCard AllyFromDeck(int side)
	{
		QuasaRelCard ally = null;
		for (int i = 0; i < GameModel.DeckCount(side) && ally == null; i++)
		{
			ally = GameModel.GetDeck(side, i).cardType == CardTypeEnum.Ally && GameModel.GetDeck(side, i).attack > 0 ? GameModel.GetDeck(side, i) : null;
		}
		GameModel.RemoveDeck(ally);
		GameModel.AddAllyWithoutSummoning(ally);
		return ally;
	}

	// The card is clicked and the button pressed once it shows (a click that a change of state
	// undid meanwhile is made again).
	private static void Press(QuasaRelCard card, string label)
	{
		GUI.pendingPress = label;
		for (int frame = 0; frame < 100 && GUI.pendingPress != null; frame++)
		{
			Gameplay.Instance.CardClick(card);
			PlayerLoop.Frame(0.1f);
		}
		// This fails if the button did not show within 100 frames.
		Assert.Null(GUI.pendingPress);
	}

	// A click reaches the card's object, whose mouse handler selects the card; a click on the
	// table (Environment's handler) deselects it.
	[Test]
	public void TestClickSelectsCardAndTableDeselects()
	{
		Environment table = (Environment)PlayerLoop.PlaceInScene(typeof(Environment), "Environment");
		// The table's object is given a renderer and one texture before any frame runs.
		table.envObject.AddComponent<Renderer>();
		table.environmentTextures = new Texture[] { new Texture2D(4, 4) };
		// Frames run until the player's sacrifice, by which time the hand holds cards.
		for (int frame = 0; frame < 1000 && (GameModel.CurSide() != 0 || GameModel.CurGameState() != GameState.GameStateType.sacrifice); frame++)
		{
			PlayerLoop.Frame(0.1f);
		}
		QuasaRelCard card = GameModel.GetHand(0, 0);
		Click(card);
		Assert.AreEqual(card, Gameplay.Instance.clickedCard);
		table.SendMessage("OnMouseUp");
		Assert.Null(Gameplay.Instance.clickedCard);
	}

	// The mouse goes down and up on the card's object.
	private static void Click(QuasaRelCard card)
	{
		card.cardObjectScript.SendMessage("OnMouseDown");
		card.cardObjectScript.SendMessage("OnMouseUp");
	}
}
