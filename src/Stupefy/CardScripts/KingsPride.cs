/*
 * Tests and behaviour for an armor item that gives allies on its owner's side +2 attack and +1
 * health while it is in play. The bonus is not stored on the allies. GetAttackValueChange and
 * GetHealthValueChange report it card by card, and OnCast, OnSummoned and OnKilled make the
 * affected allies recompute through UpdateAttack and UpdateHealth. The killed flag turns both
 * queries to 0, so OnKilled must set it before the recompute. The tests cover casting, removal,
 * replacement by another item and destruction by damage.
 */
using UnityEngine;

//The King's Pride - +2/+1 to all allies, all allies to be played will get +2/+1
public class se165_Test : SharpUnit.TestCase 
{
	private QuasaRelCard testCard;
	
	private static int CARD_NUMBER = 165;

    public se165_Test()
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
		QuasaRelCard enemy0 = new QuasaRelCard(21, 0); // 3 AP / 4 HP
        GameModel.AddAlly(enemy0);
		QuasaRelCard enemy1 = new QuasaRelCard(21, 1); // 3 AP / 4 HP
        GameModel.AddAlly(enemy1);
		
		SharpUnit.Assert.AreEqual(3, enemy0.attack);
		SharpUnit.Assert.AreEqual(4, enemy0.curHealth);

        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        enemy0.Update(5.0f);
        
        // The side-0 ally goes from 3/4 to 5/5. The side-1 ally's 3 attack minus the armor's 2
        // defense then deals 1, taking the hero from 30 to 29.
        SharpUnit.Assert.AreEqual(5, enemy0.attack);
		SharpUnit.Assert.AreEqual(5, enemy0.curHealth);
		SharpUnit.Assert.AreEqual(2, testCard.defense);
		
        GameModel.Attack(enemy1, ally0);
		SharpUnit.Assert.AreEqual(29, ally0.curHealth);
		
        // OnKilled runs before RemoveItem, so the allies recompute with the bonus already off. The
        // ally is back at 3/4, and the unarmored hero takes the full 3, going from 29 to 26.
        testCard.OnKilled();
        GameModel.RemoveItem(testCard);
        enemy0.Update(5.0f);
		SharpUnit.Assert.AreEqual(3, enemy0.attack);
		SharpUnit.Assert.AreEqual(4, enemy0.curHealth);
		
		GameModel.Attack(enemy1, ally0);
		SharpUnit.Assert.AreEqual(26, ally0.curHealth);
	}

	[SharpUnit.Test]
	public void TestWithArmoredSandworm()
	{
		QuasaRelCard ally0 = new QuasaRelCard(1, 0); // 30 AP
        GameModel.SetHero(ally0);
        QuasaRelCard ally1 = new QuasaRelCard(36, 0); // Armored Sandworm
        GameModel.AddAlly(ally1);
		
		SharpUnit.Assert.AreEqual(5, ally1.curHealth);

        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
		
		ally1.Update(5.0f);
		SharpUnit.Assert.AreEqual(6, ally1.curHealth);
		
        testCard.OnKilled();
        GameModel.RemoveItem(testCard);
        ally1.Update(5.0f);
		
		SharpUnit.Assert.AreEqual(5, ally1.curHealth);
	}
	
	[SharpUnit.Test]
	public void TestReplace()
	{
		QuasaRelCard ally0 = new QuasaRelCard(1, 0); // 30 AP
        GameModel.SetHero(ally0);
        QuasaRelCard ally1 = new QuasaRelCard(36, 0); // Armored Sandworm
        GameModel.AddAlly(ally1);

		SharpUnit.Assert.AreEqual(5, ally1.curHealth);

        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
		ally1.Update(5.0f);
		SharpUnit.Assert.AreEqual(6, ally1.curHealth);

        QuasaRelCard testCard2 = new QuasaRelCard(162, 0);
        GameModel.AddHand(testCard2);
        GameModel.Cast(testCard2);
		testCard.Update(5.0f);
		ally1.Update(5.0f);
		// Casting card 162 and updating both cards is expected to drop the bonus, taking the
		// sandworm from 6 back to 5.
		SharpUnit.Assert.AreEqual(5, ally1.curHealth);
	}

	[SharpUnit.Test]
	public void TestWithMoltenDestroyer()
	{
		QuasaRelCard ally0 = new QuasaRelCard(1, 0); // 30 AP
        GameModel.SetHero(ally0);
        QuasaRelCard ally1 = new QuasaRelCard(57, 0); // Molten Destroyer
        GameModel.AddAlly(ally1);
        int baseHealth = ally1.curHealth;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
		ally1.Update(5.0f);
		SharpUnit.Assert.AreEqual(baseHealth + 1, ally1.curHealth);
		
		// Destroying the item through damage and Update removes the +1 health without killing the
		// ally.
		testCard.Damage(99);
		testCard.Update(2.0f);
        ally1.Update(2.0f);
		SharpUnit.Assert.AreEqual(baseHealth, ally1.curHealth);
        SharpUnit.Assert.True(GameModel.AlliesContains(ally1));
	}
}

public class KingsPride : SpecificCard
{
	/// <summary>
	/// True once the item has been killed; reset to false on each OnCast.
	/// </summary>
	bool killed;
	
	public KingsPride()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "The King's Pride";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Knight | UsableBy.Cleric;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 7;
		parent.defense = 2;
		parent.durability = 5;
	}
	
	public override float AI_ActionScore()
	{
        return AI_ActionScoreHeroItem();
	}
	
	public override void OnCast()
	{
		killed = false;
        GameModel.AddItem(parent);
		
        // Runs after AddItem, so the new bonus is counted. It recomputes every ally counted by
        // AlliesCount() with no side argument.
        for (int i = 0; i < GameModel.AlliesCount(); ++i)
        {
            QuasaRelCard ally = GameModel.GetAlly(i);
            ally.UpdateAttack();
			ally.UpdateHealth();
        }
	}
	
	public override void OnSummoned(QuasaRelCard card)
	{
		// Enemy cards and non-ally cards are ignored; own allies get the bonus as they enter play.
		if (card.ownerSide != parent.ownerSide || card.cardType != CardTypeEnum.Ally)
			return;
		
		card.UpdateAttack();
		card.UpdateHealth();
	}
	
	public override void OnKilled()
	{
		killed = true;

        // Walks only the owner's allies, the only ones that received the bonus.
        for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); ++i)
        {
            QuasaRelCard ally = GameModel.GetAlly(parent.ownerSide, i);
            ally.UpdateAttack();
			ally.UpdateHealth();
        }
	}
	
	public override int GetAttackValueChange(QuasaRelCard card)
	{
		// Example: an own ally with base attack 3 reads 5 while the item lives. After OnKilled and
		// UpdateAttack it reads 3 again.
		if (killed || card.ownerSide != parent.ownerSide || card.cardType != CardTypeEnum.Ally)
			return 0;

		return 2;
	}
	
	public override int GetHealthValueChange(QuasaRelCard card)
	{
		// Same filter as the attack bonus, so health and attack bonuses always switch on and off
		// together.
		if (killed || card.ownerSide != parent.ownerSide || card.cardType != CardTypeEnum.Ally)
			return 0;

		return 1;
	}
}
