/*
 * Defines a Rogue attachment, with its test, that goes on the player's hero and lowers the
 * summoning cost of its owner's Rogue allies by one. GetSummoningCostIncrease is asked about each
 * card, and a negative return works as a discount. The test shows this: GetSummoningCost returns
 * castCost - 1.
 */
using UnityEngine;

public class GoodContacts : SpecificCard
{
	public override void Init ()
	{
		parent.cardName = "Good Contacts";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}

	public override bool CanCast ()
	{
		return CanCastAttachmentOnHero ();
	}

	public override void OnCast ()
	{
		GameModel.GetHero ().AttachCard (parent);
	}

	public override int GetSummoningCostIncrease (QuasaRelCard card)
	{
		// All three checks must pass to get -1. A card from the other side, a card not usable by
		// Rogue, or a card that is not an Ally gets 0.
		if (card.ownerSide != parent.ownerSide) {
			return 0;
		}

		if (card.usableBy != UsableBy.Rogue) {
			return 0;
		}

		if (card.cardType != CardTypeEnum.Ally) {
			return 0;
		}

		return -1;
	}
}

public class GoodContacts_Test : SharpUnit.TestCase
{
	QuasaRelCard testCard;

	#region implemented abstract members of TestCase

	public override void SetUp ()
	{
		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (74, CardSet.Prophecies);
	}

	public override void TearDown ()
	{
	}

	#endregion
	[SharpUnit.Test]
	public void TestAbility ()
	{
		QuasaRelCard hero = new QuasaRelCard (1);
		GameModel.SetHero (hero);
		GameModel.AddHand (testCard);

		GameModel.Cast (testCard);

		SharpUnit.Assert.AreEqual (1, hero.attachedCards.Count);

		QuasaRelCard ally1 = new QuasaRelCard (21);
		GameModel.AddHand (ally1);
		QuasaRelCard ally2 = new QuasaRelCard (71, CardSet.Prophecies);
		GameModel.AddHand (ally2);

		// Only ally2 is expected to qualify, so only its cost drops by one.
		SharpUnit.Assert.AreEqual (ally1.castCost, GameModel.GetSummoningCost (ally1));
		SharpUnit.Assert.AreEqual (ally2.castCost - 1, GameModel.GetSummoningCost (ally2));
	}
}
