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
		PlayerLoop.Frame(0.1f);
		HeaderMenu.Instance.helpViewed.AddRange((HeaderMenu.HelpID[])System.Enum.GetValues(typeof(HeaderMenu.HelpID)));
		PlayerLoop.PlaceInScene(typeof(Gameplay), "Gameplay");
	}

	public override void TearDown()
	{
		PlayerLoop.UnloadScene();
		SceneManager.pendingScene = null;
	}

	[Test]
	public void TestAIWinsWhenPlayerPasses()
	{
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

	// A click reaches the card's object, whose mouse handler selects the card; a click on the
	// table (Environment's handler) deselects it.
	[Test]
	public void TestClickSelectsCardAndTableDeselects()
	{
		Environment table = (Environment)PlayerLoop.PlaceInScene(typeof(Environment), "Environment");
		table.envObject.AddComponent<Renderer>();
		table.environmentTextures = new Texture[] { new Texture2D(4, 4) };
		for (int frame = 0; frame < 1000 && (GameModel.CurSide() != 0 || GameModel.CurGameState() != GameState.GameStateType.sacrifice); frame++)
		{
			PlayerLoop.Frame(0.1f);
		}
		QuasaRelCard card = GameModel.GetHand(0, 0);
		card.cardObjectScript.SendMessage("OnMouseDown");
		card.cardObjectScript.SendMessage("OnMouseUp");
		Assert.AreEqual(card, Gameplay.Instance.clickedCard);
		table.SendMessage("OnMouseUp");
		Assert.Null(Gameplay.Instance.clickedCard);
	}
}
