/*
 * Defines Thick Hide, an attachment cast on its owner's hero, and tests for it. Its
 * damage-reduction hook cancels all damage to that hero during the owner's turn. It does not
 * cancel combat damage, empty-deck damage, or damage during the draw state. The tests check damage
 * dealt on the owner's turn and on the enemy's turn, a combat case, and draw damage from an empty
 * deck.
 */
using System;
using SharpUnit;

public class ThickHideCard_Test : TestCase
{
    QuasaRelCard testCard;

    public ThickHideCard_Test() {}

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(82, CardSet.Prophecies, 0);
    }
    public override void TearDown() {}

    [Test]
    public void TestReduced()
    {
        QuasaRelCard hero = new QuasaRelCard(5, 0);
        GameModel.SetHero(hero);
        hero.shadowEnergy = 10;
        QuasaRelCard hero2 = new QuasaRelCard(3, 1);
        GameModel.SetHero(hero2);

        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 1));
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        Assert.AreEqual(1, hero.attachedCards.Count);

        QuasaRelCard attackCard = new QuasaRelCard(78, 0);
        GameModel.AddHand(attackCard);
        GameModel.Cast(attackCard);
        // The card deals 5 to each hero on side 0's turn. The hero wearing Thick Hide takes
        // nothing, and the enemy hero takes 5.
        Assert.AreEqual(hero.maxHealth, hero.curHealth);
        Assert.AreEqual(hero2.maxHealth-5, hero2.curHealth);

        GameModel.EndTurn();

        QuasaRelCard enemyAttackCard = new QuasaRelCard(78, 1);
        GameModel.AddHand(enemyAttackCard);
        GameModel.Cast(enemyAttackCard);
        // On the enemy's turn the reduction no longer applies, so both heroes take 5.
        Assert.AreEqual(hero.maxHealth-5, hero.curHealth);
        Assert.AreEqual(hero2.maxHealth-10, hero2.curHealth);
    }

    [Test]
    public void TestWithShadowArmor()
    {
        QuasaRelCard hero = new QuasaRelCard(5, 0);
        GameModel.SetHero(hero);
        hero.shadowEnergy = 5;
        QuasaRelCard hero2 = new QuasaRelCard(3, 1);
        GameModel.SetHero(hero2);
        QuasaRelCard ally = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally);
        ally.curHealth = 1;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        Assert.AreEqual(1, hero.attachedCards.Count);

        QuasaRelCard shadowArmor = new QuasaRelCard(178, 0);
        GameModel.AddItem(shadowArmor);

		QuasaRelCard shadowCade = new QuasaRelCard(183, 0);
		GameModel.AddItem(shadowCade);

        GameModel.Attack(hero, ally);
        ally.Update(5);

        Assert.AreEqual(GameModel.CurSide(), 0);
        Assert.AreEqual(hero.maxHealth, hero.curHealth);
        Assert.AreEqual(6, hero.shadowEnergy);
    }

	[Test]
	public void TestWithDrawDamage()
	{
        QuasaRelCard hero = new QuasaRelCard(5, 0);
        GameModel.SetHero(hero);
        hero.shadowEnergy = 5;
        QuasaRelCard hero2 = new QuasaRelCard(3, 1);
        GameModel.SetHero(hero2);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        Assert.AreEqual(1, hero.attachedCards.Count);

		GameModel.EndTurn();
		GameModel.EndTurn();
        // No cards were put in side 0's deck, so the draw at its turn costs 1 health, and Thick
        // Hide does not stop it.
        Assert.AreEqual(hero.maxHealth-1, hero.curHealth);
	}
}

public class ThickHideCard : SpecificCard
{
    public ThickHideCard() {}

    public override void Init()
    {
        parent.cardName = "Thick Hide";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Valnotec;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 3;
    }

    public override bool CanCast()
    {
        return CanCastAttachmentOnHero();
    }

    public override void OnCast() 
    {
        GameModel.GetHero().AttachCard(parent);
    }

    /// <summary>
    /// Cancels damage by returning the full amount; every earlier exit returns 0, which means no
    /// reduction. It does not apply to other cards, the other side's turn, combat damage,
    /// empty-deck damage, or anything taken during the draw state. Example: 5 non-combat damage on
    /// the owner's turn returns 5, so the hero loses 0.
    /// </summary>
    public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {
        if(check != parent.attachedTo)
        {
            return 0;
        }
        if(GameModel.CurSide() != parent.ownerSide)
        {
            return 0;
        }
        if(isCombatDamage == true)
        {
            return 0;
        }
        if(damageType == AttackTypeEnum.EmptyDeck)
        {
            return 0;
        }
		if(GameModel.CurGameState() == GameState.GameStateType.draw)
		{
			return 0;
		}
        return damage;
    }
}
