/*
 * Tests one Prophecies card whose cast effect targets an ally. The first test checks that an ally
 * from side 1 ends up in the enemy hand. The second test checks that the card finds no targets
 * once the only side-1 ally can no longer be targeted by the side-0 hero.
 */
using UnityEngine;

using SharpUnit;

public class DarkwoodWraithCard_Test : TestCase {

private QuasaRelCard testCard;

public DarkwoodWraithCard_Test ()
		:base ()
{
	
}

public override void SetUp ()
{
	GameModel.model = new GameModel ();
	
	testCard = new QuasaRelCard (25, CardSet.Prophecies);
}

public override void TearDown ()
{
	
}

[Test]
public void TestAbility ()
{
	// Created for side 1. After the cast, the assertions expect the caster's hand to be empty and
	// this card to be in the enemy hand.
	QuasaRelCard card = new QuasaRelCard (21, 1);
	
	GameModel.AddAlly (card);
	
	GameModel.AddHand (testCard);
	
	GameModel.Cast (testCard);
	
	testCard.SetTarget (card);
	testCard.OnCast ();
	
	Assert.AreEqual (0, GameModel.HandCount ());
	Assert.AreEqual (1, GameModel.EnemyHandCount ());
	Assert.True (GameModel.EnemyHandContains (card));
}

[Test]
public void TestWithJadeOfTheForest ()
{
	QuasaRelCard lich = new QuasaRelCard (1, 0);
	
	GameModel.SetHero (lich);
	
	QuasaRelCard shadowMaster = new QuasaRelCard (1, 1);
	
	GameModel.SetHero (shadowMaster);
	shadowMaster.shadowEnergy = 10;
	
	GameModel.SetCurSide(1);
	
	QuasaRelCard card = new QuasaRelCard (57, CardSet.Prophecies, 1);
	
	GameModel.AddHand (card);
	GameModel.Cast (card);
	card.MakeReadied ();
	
	Assert.True (card.CanBeTargetedBy (lich));
	
	// Cast is called again on the card that is already in play, and afterwards the lich can no
	// longer target it.
	GameModel.Cast (card);
	
	Assert.False (card.CanBeTargetedBy (lich));
	
	GameModel.SetCurSide(0);
	
	GameModel.AddHand (testCard);
	GameModel.Cast (testCard);
	
	// With that ally untargetable, GetTargets returns an empty list.
	Assert.AreEqual (0, testCard.GetTargets().Count);
}

}
