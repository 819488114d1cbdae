/*
 * Tests and behaviour for an armor item whose activated ability moves a card from the opposing
 * graveyard into the current player's hand. CanUseAbility allows the ability only when the enemy
 * graveyard has cards and the hand has room. OnUseAbility picks a card by a deterministic index,
 * removes it from the graveyard, gives it to the current side and refreshes the hand view. The
 * tests check that rule with an empty graveyard, a filled one and a full hand, then use the
 * ability and compare hero damage with and without the armor.
 */
using UnityEngine;

//Gravedigger's Cloak -
//Armor (1/3), Cast Cost 4, Uses Shadow Energy
//Activate (Sacrifice 2 Shadow Energy)
// - If you have an empty space in your hand, put a card from the opponent's graveyard into your hand.
public class se169_Test : SharpUnit.TestCase 
{
	private QuasaRelCard testCard;
	
	private static int CARD_NUMBER = 169;

    public se169_Test()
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
	public void TestCanUseAbility()
	{
		QuasaRelCard ally0 = new QuasaRelCard(1, 0); // 30 AP
        GameModel.SetHero(ally0);
		QuasaRelCard ally1 = new QuasaRelCard(1, 1); // 30 AP
        GameModel.SetHero(ally1);
		ally0.SetShadowEnergy(8);
		
        GameModel.SetCurSide(0);
        GameModel.availableMana = 10;
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
        GameModel.SetCurSide(0);
		SharpUnit.Assert.AreEqual(0, GameModel.EnemyGraveyardCount());
		SharpUnit.Assert.False(testCard.CanUseAbility());
		
        GameModel.SetCurSide(1);
		QuasaRelCard a0 = new QuasaRelCard(21, 1);
		QuasaRelCard a1 = new QuasaRelCard(21, 1);
		a0.originalOwner = 1;
		a1.originalOwner = 1;
        GameModel.AddGraveyard(a0);
        GameModel.AddGraveyard(a1);
		
        GameModel.SetCurSide(0);
		
        SharpUnit.Assert.AreEqual(2, GameModel.EnemyGraveyardCount());
		SharpUnit.Assert.True(testCard.CanUseAbility());
		
		
		QuasaRelCard a = new QuasaRelCard(21, 0);
		QuasaRelCard b = new QuasaRelCard(21, 0);
		QuasaRelCard c = new QuasaRelCard(21, 0);
		QuasaRelCard d = new QuasaRelCard(21, 0);
		QuasaRelCard e = new QuasaRelCard(21, 0);
		QuasaRelCard f = new QuasaRelCard(21, 0);
		QuasaRelCard g = new QuasaRelCard(21, 0);
        GameModel.AddHand(a);
        GameModel.AddHand(b);
        GameModel.AddHand(c);
        GameModel.AddHand(d);
        GameModel.AddHand(e);
        GameModel.AddHand(f);
        GameModel.AddHand(g);
        SharpUnit.Assert.AreEqual(7, GameModel.HandCount());
		
		// With seven cards in hand the ability is expected to be refused, so MaxHandSize() is at
		// most 7 here.
		SharpUnit.Assert.False(testCard.CanUseAbility());
	}

	[SharpUnit.Test]
	public void TestUse()
	{
		QuasaRelCard ally0 = new QuasaRelCard(1, 0); // 30 AP
        GameModel.SetHero(ally0);
		QuasaRelCard ally1 = new QuasaRelCard(1, 1); // 30 AP
        GameModel.SetHero(ally1);
        QuasaRelCard enemy0 = new QuasaRelCard(21, 1); // 3 AP / 4 HP
        GameModel.AddAlly(enemy0);
		
        GameModel.SetCurSide(1);
		QuasaRelCard a = new QuasaRelCard(21, 1); // 3 AP / 4 HP
		QuasaRelCard b = new QuasaRelCard(21, 1); // 3 AP / 4 HP
		a.originalOwner = 1;
		b.originalOwner = 1;
        GameModel.AddGraveyard(a);
        GameModel.AddGraveyard(b);
        SharpUnit.Assert.AreEqual(2, GameModel.GraveyardCount());
		
        GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
        SharpUnit.Assert.AreEqual(0, GameModel.HandCount());
		
		testCard.OnUseAbility();
        SharpUnit.Assert.AreEqual(1, GameModel.HandCount());
        // One graveyard card moved over: the hand goes from 0 to 1 and the enemy graveyard from 2
        // to 1.
        SharpUnit.Assert.AreEqual(1, GameModel.EnemyGraveyardCount());

		GameModel.Attack(enemy0, ally0);
		ally0.Update(5.0f);
		// The ally's 3 attack minus the armor's 1 defense costs the hero 2, taking it from 30 to
		// 28. Without the armor the next hit costs the full 3, leaving 25.
		SharpUnit.Assert.AreEqual(28, ally0.curHealth);
		
		GameModel.RemoveItem(testCard);
		GameModel.Attack(enemy0, ally0);
		ally0.Update(5.0f);
		SharpUnit.Assert.AreEqual(25, ally0.curHealth);
	}
}

public class GravediggersCloak : SpecificCard
{
	public GravediggersCloak()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Gravedigger's Cloak";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Wizard | UsableBy.Undead;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 4;
		parent.defense = 1;
		parent.durability = 3;
		parent.usesShadowEnergy = true;
	}
	
	public override float AI_ActionScore()
	{
        // While the card is still in hand it is scored like any hero item; otherwise the score is
        // a fixed 50.
        if (GameModel.HandContains(parent))
            return AI_ActionScoreHeroItem();
        return 50;
	}
	
	public override int AbilityCost()
	{		
		// The price the ability charges each time it is used.
		return 2;
	}
	
	public override bool CanUseAbility()
	{
        // Both conditions protect OnUseAbility: it takes the index modulo the enemy graveyard
        // count, which would divide by zero on an empty graveyard, and it adds the taken card to
        // the hand.
        if (GameModel.EnemyGraveyardCount() > 0 && GameModel.HandCount() < GameModel.MaxHandSize())
			return true;
		return false;
	}
	
	public override void OnUseAbility()
	{
        int index = 0;
        // The index depends only on GameManager.mid (or qid when mid is 0) and the deck count, so
        // the same state always gives the same pick. Example: mid 0, qid 0, an empty deck and two
        // graveyard cards give 613 % 2 = 1, the second card.
        if (GameManager.mid != 0)
            index = (613 + GameManager.mid + GameModel.DeckCount()) % GameModel.EnemyGraveyardCount();
        else
            index = (613 + GameManager.qid + GameModel.DeckCount()) % GameModel.EnemyGraveyardCount();

        QuasaRelCard card = GameModel.GetEnemyGraveyard(index);
        GameModel.RemoveGraveyard(card, true);
        // Ownership moves to the current side before the card joins that side's hand.
        card.ownerSide = GameModel.CurSide();
		GameModel.AddHand(card);
		UpdateHand();
	}
}
