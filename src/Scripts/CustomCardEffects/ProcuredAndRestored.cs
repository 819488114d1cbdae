/*
 * Defines a Rogue ability card, with its tests, that moves an Item card from either side's
 * graveyard into the caster's hand. GetTargets collects the Item cards from both graveyards.
 * CanCast needs that list to be non-empty. OnCast works only on targets[0], so the targeting step
 * must fill that slot before OnCast runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProcuredAndRestored : SpecificCard
{
	public override void Init ()
	{
		parent.cardName = "Procured and Restored";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}

	public override bool CanCast ()
	{
		return GetTargets ().Count > 0;
	}
	
	public override int NumberOfTargets ()
	{
		return 1;
	}
	
	public override List<QuasaRelCard> GetTargets ()
	{
		List<QuasaRelCard> returnList = new List<QuasaRelCard> ();

		// The player's own graveyard is scanned first, so its Items come before the enemy's Items
		// in the returned list.
		for (int i = 0; i < GameModel.GraveyardCount(); i++) {
			QuasaRelCard card = GameModel.GetGraveyard (i);
			if (card.cardType == CardTypeEnum.Item) {
				returnList.Add (card);
			}
		}
		
		for (int i = 0; i < GameModel.EnemyGraveyardCount(); i++) {
			QuasaRelCard card = GameModel.GetEnemyGraveyard (i);
			if (card.cardType == CardTypeEnum.Item) {
				returnList.Add (card);
			}
		}
		return returnList;
	}

	public override void StartTargeting ()
	{
		targets.Clear ();
		MoveToCastPosition ();
		MoveCameraToAll ();
	}
	
	public override void OnCast ()
	{
		GraveyardListDisplay.CloseGraveyard ();

		GameModel.RemoveGraveyard (targets [0], true);
		// The owner is changed before AddHand because AddHand files a card by its ownerSide. The
		// Lyra Blackrose tests show this: cards with ownerSide 1 land in hand 1. Without this
		// step, an Item taken from the enemy graveyard would go back to the enemy's hand.
		targets [0].ownerSide = parent.ownerSide;
		GameModel.AddHand (targets [0]);

		MoveCastCardToGraveyard ();
	}
}

public class ProcuredAndRestored_Test : SharpUnit.TestCase
{
	QuasaRelCard testCard;

	#region implemented abstract members of TestCase

	public override void SetUp ()
	{
		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (78, CardSet.Prophecies);
	}

	public override void TearDown ()
	{
	}

	#endregion
	[SharpUnit.Test]
	public void TestGetTarget ()
	{
		QuasaRelCard card0 = new QuasaRelCard (63, 0);
		GameModel.AddGraveyard (card0);
		GameModel.AddGraveyard (new QuasaRelCard (21));
		GameModel.AddGraveyard (new QuasaRelCard (64));
		GameModel.AddHand (testCard);

		// Only one of the three graveyard cards is expected to be an Item, so exactly one target
		// is found.
		SharpUnit.Assert.AreEqual (1, testCard.GetTargets ().Count);
	}

	[SharpUnit.Test]
	public void TestGetItemFromGraveyard ()
	{
		QuasaRelCard card0 = new QuasaRelCard (63, 0);
		GameModel.AddGraveyard (card0);
		GameModel.AddHand (testCard);

		GameModel.Cast (testCard);
		testCard.SetTarget (card0);
		testCard.OnCast ();
		GameModel.Update (5);

		SharpUnit.Assert.True (GameModel.HandContains (card0));
		SharpUnit.Assert.True (GameModel.GraveyardContains (testCard));
	}
}
