/*
 * Checks that once Fates card 72 is attached to your creature, the opponent's card 126 cast on
 * that creature ends in the graveyard and the creature stays among your allies.
 */
using UnityEngine;
using SharpUnit;

public class Stoneskin_Test : TestCase {

	QuasaRelCard testCard;
	
	public Stoneskin_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(72, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown() {}
	
	[Test]
	public void TestWithMindControl () {
		QuasaRelCard toUse = new QuasaRelCard(1, (int)GameModel.PlayerSide.Opponent);
		GameModel.SetHero(toUse);
		GameModel.AddDeck(new QuasaRelCard(21, (int)GameModel.PlayerSide.Opponent));
		
		QuasaRelCard cretureToUse = new QuasaRelCard(21, (int)(GameModel.PlayerSide.You));
		GameModel.AddAlly(cretureToUse);
		GameModel.Cast(testCard);
		GameModel.SetTarget(cretureToUse);
		Assert.True(testCard.attachedTo == cretureToUse);
				
		QuasaRelCard mindControl = new QuasaRelCard(126, (int)GameModel.PlayerSide.Opponent);
		GameModel.AddHand(mindControl);
		
		// Ending the turn lets the opponent side cast. Its hero's health must still equal its
		// maximum afterward.
		GameModel.EndTurn();
		GameModel.Cast(mindControl);
		GameModel.SetTarget(cretureToUse);
		Assert.True(GameModel.GraveyardContains(mindControl));
		Assert.AreEqual(toUse.maxHealth, toUse.curHealth);
		Assert.True(GameModel.AlliesContains(cretureToUse));
	}
}
