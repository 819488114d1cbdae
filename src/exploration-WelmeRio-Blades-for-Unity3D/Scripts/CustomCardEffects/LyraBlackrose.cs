/*
 * Defines a Rogue ally, with its tests, that makes a card be discarded from hand whenever
 * OnUsedShadowEnergy is raised on the opposing side's turn, as long as its passives are active.
 * The card comes from the hand that GameModel.HandCount and GetHand read; in the tests this is the
 * acting side 1. The discard runs RemoveHand, then AddGraveyard, then GameModel.OnDiscardFromHand,
 * so listeners such as Elicit Information can react. The tests vary who owns the hand cards and
 * which side has the item held in cutlass in play. They check whether the discarded card reaches a
 * graveyard or side 0's hand.
 */
using UnityEngine;

public class LyraBlackrose : SpecificCard
{
	public override void Init ()
	{
		parent.cardName = "Lyra Blackrose";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 3;
		parent.maxHealth = 4;
	}

	public override bool CanCast ()
	{
		return CanCastOnlyOneAlly ();
	}

	public override void OnUsedShadowEnergy (QuasaRelCard card)
	{
		// When CheckCanUsePassiveAbilities reports the passives as blocked, the method returns
		// before anything is discarded.
		if (!GameModel.CheckCanUsePassiveAbilities (parent)) {
			return;
		}

		// Only shadow energy used while the other side is acting triggers the discard; the owner's
		// own turn is ignored.
		if (GameModel.CurSide () == parent.ownerSide) {
			return;
		}

		// An empty hand returns early, which also keeps the modulo below from dividing by zero.
		if (GameModel.HandCount () == 0) {
			return;
		}

		// The index adds 613, GameManager.qid and the deck size, then takes the remainder by the
		// hand size, so it always points at a valid card. A non-zero GameManager.mid replaces qid.
		// Example: with qid 0, mid 0, an empty deck and 3 cards in hand, the index is 613 % 3 = 1,
		// the second card.
		int rand = (613 + GameManager.qid + GameModel.DeckCount ()) % GameModel.HandCount ();
		if (GameManager.mid != 0) {
			rand = (613 + GameManager.mid + GameModel.DeckCount ()) % GameModel.HandCount ();
		}
		QuasaRelCard cardToDiscard = GameModel.GetHand (rand);

		GameModel.RemoveHand (cardToDiscard);
		// The side passed on is the current side, whose hand just lost the card. It is read before
		// AddGraveyard runs.
		int side = GameModel.CurSide ();
		GameModel.AddGraveyard (cardToDiscard);
		
		GameModel.OnDiscardFromHand (side, cardToDiscard);
	}
}

public class LyraBlackrose_Test : SharpUnit.TestCase
{
	QuasaRelCard testCard;

	#region implemented abstract members of TestCase

	public override void SetUp ()
	{
		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (77, CardSet.Prophecies);
	}

	public override void TearDown ()
	{
	}

	#endregion
	[SharpUnit.Test]
	public void TestDiscardCard ()
	{
		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);
		testCard.curHealth = 10;

		GameModel.AddHand (new QuasaRelCard (21, 1));
		GameModel.AddHand (new QuasaRelCard (21, 1));
		GameModel.AddHand (new QuasaRelCard (21, 1));
		int count = GameModel.HandCount (1);
		QuasaRelCard enemy = new QuasaRelCard (5, 1);
		enemy.shadowEnergy = 10;

		GameModel.EndTurn ();
		// Casting this side-1 card with 10 shadow energy on side 1's turn is expected to trigger
		// the discard. One of the three side-1 hand cards should reach the graveyard counted by
		// GraveyardCount.
		GameModel.Cast (enemy);

		SharpUnit.Assert.AreEqual (count - 1, GameModel.HandCount (1));
		SharpUnit.Assert.AreEqual (1, GameModel.GraveyardCount ());
	}

	[SharpUnit.Test]
	public void TestDiscardStolenCard ()
	{
		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);
		testCard.curHealth = 10;

		QuasaRelCard card0 = new QuasaRelCard (21, 0);
		QuasaRelCard card1 = new QuasaRelCard (22, 0);
		// These cards are built for side 0 but given ownerSide 1, so AddHand puts them in side 1's
		// hand. The discarded one is expected in the enemy graveyard instead, as the assertions
		// below show.
		card0.ownerSide = 1;
		card1.ownerSide = 1;
		GameModel.AddHand (card0);
		GameModel.AddHand (card1);
		SharpUnit.Assert.AreEqual (2, GameModel.HandCount (1));
		SharpUnit.Assert.AreEqual (0, GameModel.HandCount (0));

		QuasaRelCard enemy = new QuasaRelCard (5, 1);
		enemy.shadowEnergy = 10;
		
		GameModel.EndTurn ();
		GameModel.Cast (enemy);
		
		SharpUnit.Assert.AreEqual (1, GameModel.HandCount (1));
		SharpUnit.Assert.AreEqual (0, GameModel.HandCount (0));
		SharpUnit.Assert.AreEqual (1, GameModel.EnemyGraveyardCount ());
		SharpUnit.Assert.AreEqual (0, GameModel.GraveyardCount ());
	}

	[SharpUnit.Test]
	public void TestDiscardCardMyCutlass ()
	{
		GameModel.SetHero (new QuasaRelCard (1, 0));

		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);
		testCard.curHealth = 10;

		QuasaRelCard card1 = new QuasaRelCard (21, 1);
		QuasaRelCard card2 = new QuasaRelCard (22, 1);

		// The item held in cutlass is built without a side argument, so it is cast for side 0; its
		// attack is then raised by 2.
		QuasaRelCard cutlass = new QuasaRelCard (195, CardSet.Fates);
		
		GameModel.AddHand (cutlass);
		GameModel.Cast (cutlass);
		cutlass.GainBaseAttack (2);
		SharpUnit.Assert.AreEqual (1, GameModel.ItemsCount ());
		
		GameModel.AddHand (card1);
		GameModel.AddHand (card2);
		SharpUnit.Assert.AreEqual (2, GameModel.HandCount (1));
		SharpUnit.Assert.AreEqual (0, GameModel.HandCount (0));

		QuasaRelCard enemy = new QuasaRelCard (5, 1);
		GameModel.SetHero (enemy);
		enemy.shadowEnergy = 10;

		GameModel.EndTurn ();
		GameModel.Cast (enemy);
		GameModel.Update (10.0f);
		
		SharpUnit.Assert.AreEqual (1, GameModel.HandCount (1));
		// With side 0's item in play, the discarded card is expected to move to side 0's hand and
		// reach neither graveyard.
		SharpUnit.Assert.AreEqual (1, GameModel.HandCount (0));
		SharpUnit.Assert.True (GameModel.EnemyHandContains (card1) || GameModel.EnemyHandContains (card2));
		SharpUnit.Assert.AreEqual (0, GameModel.EnemyGraveyardCount ());
		SharpUnit.Assert.AreEqual (0, GameModel.GraveyardCount ());
	}

	[SharpUnit.Test]
	public void TestDiscardStolenCardMyCutlass ()
	{
		GameModel.SetHero (new QuasaRelCard (1, 0));

		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);
		testCard.curHealth = 10;
		
		QuasaRelCard card1 = new QuasaRelCard (21, 0);
		QuasaRelCard card2 = new QuasaRelCard (22, 0);
		card1.ownerSide = 1;
		card2.ownerSide = 1;

		QuasaRelCard cutlass = new QuasaRelCard (195, CardSet.Fates);

		GameModel.AddHand (cutlass);
		GameModel.Cast (cutlass);
		cutlass.GainBaseAttack (2);
		SharpUnit.Assert.AreEqual (1, GameModel.ItemsCount ());
		
		GameModel.AddHand (card1);
		GameModel.AddHand (card2);
		SharpUnit.Assert.AreEqual (2, GameModel.HandCount (1));
		SharpUnit.Assert.AreEqual (0, GameModel.HandCount (0));
		
		QuasaRelCard enemy = new QuasaRelCard (5, 1);
		GameModel.SetHero (enemy);
		enemy.shadowEnergy = 10;
		
		GameModel.EndTurn ();
		GameModel.Cast (enemy);
		GameModel.Update (10.0f);
		
		SharpUnit.Assert.AreEqual (1, GameModel.HandCount (1));
		SharpUnit.Assert.AreEqual (1, GameModel.HandCount (0));
		SharpUnit.Assert.True (GameModel.EnemyHandContains (card1) || GameModel.EnemyHandContains (card2));
		SharpUnit.Assert.AreEqual (0, GameModel.EnemyGraveyardCount ());
		SharpUnit.Assert.AreEqual (0, GameModel.GraveyardCount ());
	}

	[SharpUnit.Test]
	public void TestDiscardCardYourCutlass ()
	{
		GameModel.SetHero (new QuasaRelCard (1, 0));

		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);
		testCard.curHealth = 10;
		
		QuasaRelCard card1 = new QuasaRelCard (21, 1);
		QuasaRelCard card2 = new QuasaRelCard (22, 1);
		
		// The third argument puts this item on side 1, as the EnemyItemsCount assertion confirms.
		QuasaRelCard cutlass = new QuasaRelCard (195, CardSet.Fates, 1);
		
		GameModel.AddHand (cutlass);
		GameModel.Cast (cutlass);
		cutlass.GainBaseAttack (2);
		SharpUnit.Assert.AreEqual (1, GameModel.EnemyItemsCount ());
		
		GameModel.AddHand (card1);
		GameModel.AddHand (card2);
		SharpUnit.Assert.AreEqual (2, GameModel.HandCount (1));
		SharpUnit.Assert.AreEqual (0, GameModel.HandCount (0));
		
		QuasaRelCard enemy = new QuasaRelCard (5, 1);
		GameModel.SetHero (enemy);
		enemy.shadowEnergy = 10;
		
		GameModel.EndTurn ();
		GameModel.Cast (enemy);
		GameModel.Update (10.0f);
		
		SharpUnit.Assert.AreEqual (1, GameModel.HandCount (1));
		// When the item belongs to side 1, the discard is expected to reach a graveyard as usual,
		// and side 0's hand stays empty.
		SharpUnit.Assert.AreEqual (0, GameModel.HandCount (0));
		SharpUnit.Assert.False (GameModel.EnemyHandContains (card1) || GameModel.EnemyHandContains (card2));
		SharpUnit.Assert.AreEqual (0, GameModel.EnemyGraveyardCount ());
		SharpUnit.Assert.AreEqual (1, GameModel.GraveyardCount ());
	}

	[SharpUnit.Test]
	public void TestDiscardStolenCardYourCutlass ()
	{
		GameModel.SetHero (new QuasaRelCard (1, 0));

		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);
		testCard.curHealth = 10;
		
		QuasaRelCard card1 = new QuasaRelCard (21, 0);
		QuasaRelCard card2 = new QuasaRelCard (22, 0);
		card1.ownerSide = 1;
		card2.ownerSide = 1;
		
		QuasaRelCard cutlass = new QuasaRelCard (195, CardSet.Fates, 1);
		
		GameModel.AddHand (cutlass);
		GameModel.Cast (cutlass);
		cutlass.GainBaseAttack (2);
		SharpUnit.Assert.AreEqual (1, GameModel.EnemyItemsCount ());
		
		GameModel.AddHand (card1);
		GameModel.AddHand (card2);
		SharpUnit.Assert.AreEqual (2, GameModel.HandCount (1));
		SharpUnit.Assert.AreEqual (0, GameModel.HandCount (0));
		
		QuasaRelCard enemy = new QuasaRelCard (5, 1);
		GameModel.SetHero (enemy);
		enemy.shadowEnergy = 10;
		
		GameModel.EndTurn ();
		GameModel.Cast (enemy);
		GameModel.Update (10.0f);

		SharpUnit.Assert.AreEqual (1, GameModel.HandCount (1));
		SharpUnit.Assert.AreEqual (0, GameModel.HandCount (0));
		SharpUnit.Assert.False (GameModel.EnemyHandContains (card1) || GameModel.EnemyHandContains (card2));
		// The same holds for cards that were built for side 0 but owned by side 1: they are
		// expected in the enemy graveyard.
		SharpUnit.Assert.AreEqual (1, GameModel.EnemyGraveyardCount ());
		SharpUnit.Assert.AreEqual (0, GameModel.GraveyardCount ());
	}
}
