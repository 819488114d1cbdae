/*
 * Defines a Rogue support ability, with its tests, that is placed among the items when cast. Each
 * time OnTurnEnd runs while the enemy holds four or more cards, it makes the enemy discard one
 * card chosen by formula. It deals 99 damage to itself on its second turn start. turnCounter is
 * state kept per instance and used only by OnTurnStart. The discard follows the same RemoveHand,
 * AddGraveyard, OnDiscardFromHand sequence as Lyra Blackrose.
 */
using UnityEngine;

public class PayDay : SpecificCard
{
	public override void Init ()
	{
		parent.cardName = "Pay Day";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 3;
	}

	public override bool CanCast ()
	{
		return CanCastOnlyOneItem ();
	}

	public override void OnCast ()
	{
		GameModel.AddItem (parent);
	}

	/// <summary>
	/// Counts the turn starts this instance has seen, beginning at 0, so the second start triggers
	/// the damage.
	/// </summary>
	int turnCounter = 0;

	public override void OnTurnStart ()
	{
		turnCounter++;
		// This is an equality test, so the damage is dealt only on exactly the second call; later
		// calls do nothing.
		if (turnCounter == 2) {
			parent.Damage (99);
		}
	}

	public override void OnTurnEnd ()
	{
		// With fewer than four enemy cards nothing is discarded. This check also keeps
		// EnemyHandCount above zero for the modulo below.
		if (GameModel.EnemyHandCount () >= 4) {
			// Example: with qid 0, mid 0, an empty deck and exactly 4 enemy cards, the index is
			// 613 % 4 = 1, the enemy's second card. A non-zero mid replaces qid.
			int rand = (613 + GameManager.qid + GameModel.DeckCount ()) % GameModel.EnemyHandCount ();
			if (GameManager.mid != 0) {
				rand = (613 + GameManager.mid + GameModel.DeckCount ()) % GameModel.EnemyHandCount ();
			}
			QuasaRelCard card = GameModel.GetEnemyHand (rand);
			
			GameModel.RemoveHand (card);
			// Sides are numbered 0 and 1, so 1 - CurSide is the side not currently acting, whose
			// hand the card came from.
			int side = 1 - GameModel.CurSide ();
			GameModel.AddGraveyard (card);
			
			GameModel.OnDiscardFromHand (side, card);
		}
	}
}

public class PayDay_Test : SharpUnit.TestCase
{
	QuasaRelCard testCard;

	#region implemented abstract members of TestCase

	public override void SetUp ()
	{
		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (76, CardSet.Prophecies);
	}

	public override void TearDown ()
	{
	}

	#endregion
	[SharpUnit.Test]
	public void TestOpponentDiscard ()
	{
		GameModel.AddHand (new QuasaRelCard (21, 1));
		GameModel.AddHand (new QuasaRelCard (21, 1));
		GameModel.AddHand (new QuasaRelCard (21, 1));
		GameModel.AddHand (new QuasaRelCard (21, 1));
		int count = GameModel.HandCount (1);
		GameModel.AddHand (testCard);

		GameModel.Cast (testCard);
		GameModel.Update (5.0f);

		GameModel.EndTurn ();
		GameModel.Update (5.0f);

		// One of the four side-1 cards is expected in the graveyard counted by GraveyardCount, and
		// the enemy graveyard stays empty.
		SharpUnit.Assert.AreEqual (count - 1, GameModel.HandCount (1));
		SharpUnit.Assert.AreEqual (1, GameModel.GraveyardCount ());
		SharpUnit.Assert.AreEqual (0, GameModel.EnemyGraveyardCount ());
	}

	[SharpUnit.Test]
	public void TestOpponentDiscardMyCutlass ()
	{
		GameModel.SetHero (new QuasaRelCard (1, 0));
		GameModel.SetHero (new QuasaRelCard (1, 1));

		GameModel.AddHand (new QuasaRelCard (21, 1));
		GameModel.AddHand (new QuasaRelCard (21, 1));
		GameModel.AddHand (new QuasaRelCard (21, 1));
		GameModel.AddHand (new QuasaRelCard (21, 1));
		int count = GameModel.HandCount (1);

		QuasaRelCard cutlass = new QuasaRelCard (195, CardSet.Fates);
		GameModel.AddItem (cutlass);
		cutlass.GainBaseAttack (2);

		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);
		GameModel.Update (5.0f);

		SharpUnit.Assert.AreEqual (0, GameModel.HandCount (0));
		SharpUnit.Assert.AreEqual (4, GameModel.HandCount (1));

		GameModel.EndTurn ();
		GameModel.Update (5.0f);

		SharpUnit.Assert.AreEqual (count - 1, GameModel.HandCount (1));
		// With side 0's item held in cutlass in play, the discarded card is expected in side 0's
		// hand rather than in either graveyard.
		SharpUnit.Assert.AreEqual (1, GameModel.HandCount (0));
		SharpUnit.Assert.AreEqual (0, GameModel.GraveyardCount ());
		SharpUnit.Assert.AreEqual (0, GameModel.EnemyGraveyardCount ());
	}

	[SharpUnit.Test]
	public void TestOpponentDiscardStolenMyCutlass ()
	{
		GameModel.SetHero (new QuasaRelCard (1, 0));
		GameModel.SetHero (new QuasaRelCard (1, 1));

		QuasaRelCard card0 = new QuasaRelCard (21, 0);
		QuasaRelCard card1 = new QuasaRelCard (22, 0);
		card0.ownerSide = 1;
		card1.ownerSide = 1;
		GameModel.AddHand (card0);
		GameModel.AddHand (card1);

		QuasaRelCard card2 = new QuasaRelCard (21, 0);
		QuasaRelCard card3 = new QuasaRelCard (22, 0);
		card2.ownerSide = 1;
		card3.ownerSide = 1;
		GameModel.AddHand (card2);
		GameModel.AddHand (card3);

		int count = GameModel.HandCount (1);
		
		QuasaRelCard cutlass = new QuasaRelCard (195, CardSet.Fates);
		GameModel.AddItem (cutlass);
		cutlass.GainBaseAttack (2);
		
		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);
		GameModel.Update (5.0f);
		
		SharpUnit.Assert.AreEqual (0, GameModel.HandCount (0));
		SharpUnit.Assert.AreEqual (4, GameModel.HandCount (1));
		
		GameModel.EndTurn ();
		GameModel.Update (5.0f);
		
		// Cards built for side 0 but owned by side 1 are expected to follow the same path into
		// side 0's hand.
		SharpUnit.Assert.AreEqual (count - 1, GameModel.HandCount (1));
		SharpUnit.Assert.AreEqual (1, GameModel.HandCount (0));
		SharpUnit.Assert.AreEqual (0, GameModel.GraveyardCount ());
		SharpUnit.Assert.AreEqual (0, GameModel.EnemyGraveyardCount ());
	}
}
