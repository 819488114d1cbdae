/*
 * Defines a Rogue attachment, with its test, that goes on the player's hero and draws its owner a
 * card whenever the other side discards from hand. CanCast defers to CanCastAttachmentOnHero, and
 * OnCast attaches the card to GameModel.GetHero(). OnDiscardFromHand receives the discarding side.
 * The discard code in Lyra Blackrose and Pay Day passes that side through
 * GameModel.OnDiscardFromHand.
 */
using UnityEngine;

public class ElicitInformation : SpecificCard
{
	public override void Init ()
	{
		parent.cardName = "Elicit Information";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 4;
	}

	public override bool CanCast ()
	{
		return CanCastAttachmentOnHero ();
	}

	public override void OnCast ()
	{
		GameModel.GetHero ().AttachCard (parent);
	}

	public override void OnDiscardFromHand (int side, QuasaRelCard discardedCard)
	{
		// Discards from the owner's own side are ignored; only a side different from ownerSide
		// triggers the draw.
		if (side == parent.ownerSide) {
			return;
		}

		GameModel.Draw (parent.ownerSide);
	}
}

public class ElicitInformation_Test : SharpUnit.TestCase
{
	QuasaRelCard testCard;

	#region implemented abstract members of TestCase

	public override void SetUp ()
	{
		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (73, CardSet.Prophecies);
	}

	public override void TearDown ()
	{
	}

	#endregion
	[SharpUnit.Test]
	public void TestDrawCard ()
	{
		GameModel.AddDeck (new QuasaRelCard (21));
		QuasaRelCard myHero = new QuasaRelCard (10);
		GameModel.SetHero (myHero);
		myHero.shadowEnergy = 10;
		QuasaRelCard enemyHero = new QuasaRelCard (1, 1);
		GameModel.SetHero (enemyHero);
		GameModel.AddHand (new QuasaRelCard (21, 1));
		GameModel.AddDeck (new QuasaRelCard (21));
		GameModel.AddHand (testCard);

		GameModel.Cast (testCard);

		SharpUnit.Assert.AreEqual (1, myHero.attachedCards.Count);

		QuasaRelCard card3 = new QuasaRelCard (198);
		GameModel.AddHand (card3);
		GameModel.Cast (card3);
		GameModel.Cast (myHero);

		// The shadow energy is expected to drop from 10 to 7 after the two casts above.
		SharpUnit.Assert.AreEqual (7, myHero.shadowEnergy);
		SharpUnit.Assert.AreEqual (1, GameModel.EnemyHandCount ());
		SharpUnit.Assert.AreEqual (0, GameModel.HandCount ());

		// The attack is expected to make the enemy discard its only card. That discard draws one
		// card for this side through OnDiscardFromHand.
		GameModel.Attack (myHero, enemyHero);

		SharpUnit.Assert.AreEqual (0, GameModel.EnemyHandCount ());
		SharpUnit.Assert.AreEqual (1, GameModel.HandCount ());
	}
}
