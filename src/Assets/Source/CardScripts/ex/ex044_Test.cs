/*
 * SetUp resets the static GameModel and sets two heroes before each test. The single test then
 * fills the graveyard and the board and checks what casting card 44 of the Prophecies set does.
 */
using UnityEngine;

public class ex044_Test : SharpUnit.TestCase
{
	QuasaRelCard testCard;
	
	public ex044_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(44, CardSet.Prophecies);
		GameModel.SetHero(new QuasaRelCard(1));
		GameModel.SetHero(new QuasaRelCard(1, 1));
	}
	
	public override void TearDown()
	{
	}

	[SharpUnit.Test]
	public void TestRemoveTopTwoAllies()
	{
		QuasaRelCard ally1 = new QuasaRelCard(21);
		QuasaRelCard ally2 = new QuasaRelCard(22);
		QuasaRelCard ally3 = new QuasaRelCard(23);

		GameModel.AddGraveyard(ally1);
		GameModel.AddGraveyard(ally2);
		GameModel.AddGraveyard(ally3);
		
		QuasaRelCard a1 = new QuasaRelCard(41);
		GameModel.AddAlly(a1);
		int sa1 = a1.attack;
		
		QuasaRelCard a2 = new QuasaRelCard(21);
		GameModel.AddAlly(a2);
		int sa2 = a2.attack;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		// Graveyard order matters: of the three cards added, the last two (ally3 and ally2) are
		// expected to move to the hand and the first to stay, so the hand holds 2 after the cast.
		SharpUnit.Assert.AreEqual(1, GameModel.GraveyardCount());
		SharpUnit.Assert.AreEqual(2, GameModel.HandCount());
		SharpUnit.Assert.True(GameModel.HandContains(ally3));
		SharpUnit.Assert.True(GameModel.HandContains(ally2));
		SharpUnit.Assert.True(GameModel.GraveyardContains(ally1));
		

		// Only a1 gains 1 attack; a2 must keep the attack read before the cast.
		SharpUnit.Assert.AreEqual(sa1+1, a1.attack);
		SharpUnit.Assert.AreEqual(sa2, a2.attack);
	}
}
