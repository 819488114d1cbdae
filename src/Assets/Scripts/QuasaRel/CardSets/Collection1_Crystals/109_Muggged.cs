/*
 * Defines the Mugged! ability, which targets one enemy ally, disables it, draws a card for the
 * caster's side and then discards itself. The test checks that the disable survives one EndTurn
 * and is gone after the third.
 */
using System.Collections.Generic;
using UnityEngine;
using SharpUnit;
public class MuggedCard: SpecificCard
{
	public MuggedCard ()
	{
	}
	
	public override void Init() {
		parent.cardName = "Mugged!";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
		return GetTargets_EnemyAllies();
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override bool CanCast()
	{
		// Castable only while at least one enemy ally is a valid target.
		return GetTargets().Count > 0;
	}

	public override void OnCast()
	{
		BlockInput(0.1f);

		// The test expects the ally to stay disabled after one EndTurn and to be enabled again
		// after three.
		targets[0].Disable(1);
		GameModel.Draw(parent.ownerSide);
		MoveCastCardToGraveyard();
	}
}
public class MuggedCard_Test : TestCase
{
	static int CARD_NUMBER = 109;
	QuasaRelCard testCard;
	
	public MuggedCard_Test ()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestSetup ()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void TestUseOnAlly()
	{
		GameModel.AddDeck (new QuasaRelCard(21, 0));
		
		QuasaRelCard ally = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally);
		testCard.SetTarget (ally);
		testCard.OnCast ();
		
		Assert.True (ally.IsDisabled ());
		Assert.AreEqual (1, GameModel.HandCount ());
		
		GameModel.EndTurn();
		Assert.True (ally.IsDisabled ());
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		Assert.False (ally.IsDisabled ());
	}
}
