/*
 * Tests and behaviour for an armor item that draws a card for its owner each time one of the
 * owner's allies dies. The draw is split across two hooks. OnDestroyed records the owner's
 * destroyed allies in alliesToDrawFor. OnEnterGraveyard draws once a recorded card actually
 * reaches the graveyard, then drops it from the list. Init empties the list, so a new setup starts
 * with nothing pending.
 */
using UnityEngine;
using System.Collections.Generic;

//Wrath of the Forest - Armor (1/4)
// - When one of your Allies is destroyed, draw a card.

public class se167_Test : SharpUnit.TestCase 
{
	private QuasaRelCard testCard;
	
	private static int CARD_NUMBER = 167;

    public se167_Test()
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
	
	[SharpUnit.Test]
	public void TestSetup()
	{
		SharpUnit.Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[SharpUnit.Test]
	public void TestUse()
	{
		QuasaRelCard ally0 = new QuasaRelCard(1, 0); // 30 AP
        GameModel.SetHero(ally0);
		QuasaRelCard ally1 = new QuasaRelCard(1, 1); // 30 AP
        GameModel.SetHero(ally1);
        QuasaRelCard as0 = new QuasaRelCard(26, 0);
        GameModel.AddAlly(as0);
        QuasaRelCard as1 = new QuasaRelCard(26, 0);
        GameModel.AddAlly(as1);
        QuasaRelCard as2 = new QuasaRelCard(26, 0);
        GameModel.AddAlly(as2);
        QuasaRelCard enemy = new QuasaRelCard(21, 1); // 3 AP / 4 HP
        GameModel.AddAlly(enemy);
		QuasaRelCard d0 = new QuasaRelCard(21, 0); // 3 AP / 4 HP
        GameModel.AddDeck(d0);
		QuasaRelCard d1 = new QuasaRelCard(21, 0); // 3 AP / 4 HP
        GameModel.AddDeck(d1);
		QuasaRelCard d2 = new QuasaRelCard(21, 0); // 3 AP / 4 HP
        GameModel.AddDeck(d2);

        GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		SharpUnit.Assert.AreEqual(0, GameModel.HandCount());
		
        GameModel.SetCurSide(1);
        GameModel.Attack(enemy, as0);
		as0.Update(5.0f);
        // Side 1 is current, so EnemyHandCount reads side 0's hand. That hand gains one card per
        // dead ally: 1, then 2.
        SharpUnit.Assert.AreEqual(1, GameModel.EnemyHandCount());

        GameModel.Attack(enemy, as1);
		as1.Update(5.0f);
        SharpUnit.Assert.AreEqual(2, GameModel.EnemyHandCount());
		GameModel.RemoveItem(testCard);
		
        GameModel.SetCurSide(1);
        GameModel.Attack(enemy, as2);
		as2.Update(5.0f);
        // With the armor removed, the third ally's death draws nothing and the count stays at 2.
        SharpUnit.Assert.AreEqual(2, GameModel.EnemyHandCount());
	}
}

public class WrathOfTheForest : SpecificCard
{
	/// <summary>
	/// Own allies that were destroyed but not yet seen entering the graveyard. Contains and Remove
	/// match entries with Equals.
	/// </summary>
	List<QuasaRelCard> alliesToDrawFor = new List<QuasaRelCard>();
	
	public WrathOfTheForest()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Wrath of the Forest";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Wizard | UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 4;
		parent.defense = 1;
		parent.durability = 4;
		alliesToDrawFor.Clear();
	}

	public override float AI_ActionScore()
	{
        return AI_ActionScoreHeroItem();
	}
	
	public override void OnDestroyed(QuasaRelCard card)
	{
		if (card.ownerSide != parent.ownerSide || card.cardType != CardTypeEnum.Ally)
			return;
		
		// A card added twice stays pending after one graveyard entry, because List.Remove takes
		// out only the first occurrence.
		alliesToDrawFor.Add(card);
	}
	
	public override void OnEnterGraveyard(QuasaRelCard check)
	{
		// Cards that were never recorded, such as enemy allies or non-ally cards, enter the
		// graveyard without a draw.
		if (alliesToDrawFor.Contains(check))
		{
            // Draws for the owner's side whichever side is current, so the draw still lands on
            // side 0 during side 1's turn.
            GameModel.Draw(parent.ownerSide);
			alliesToDrawFor.Remove(check);
		}
	}
}
