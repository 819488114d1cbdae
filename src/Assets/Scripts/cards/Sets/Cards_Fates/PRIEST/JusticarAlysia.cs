/// <summary>
/// Defines a priest ally whose three damage hooks each shift damage by one point around magic, but
/// only while GameModel allows its passive abilities; otherwise every hook returns 0. The defend
/// and attack hooks return +1 when the checked card attacks with magic and a card read from
/// GameModel.gameData sits on the other side. The reduction hook returns -1 for non-combat magic
/// damage to a card off this card's side. Casting is limited by CanCastOnlyOneAlly.
/// </summary>
public class JusticarAlysia : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Justicar Alysia";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Templar;
        parent.castCost = 5;
        parent.attack = 2;
        parent.maxHealth = 6;
        parent.attackType = AttackTypeEnum.Magic;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneAlly();
    }

    public override int GetDefendDamageIncrease(QuasaRelCard check, int damage)
    {
        // The attacker comes from shared game data, not from the arguments, so this side test
        // relies on that field matching the current exchange when the hook runs.
        QuasaRelCard attacker = GameModel.gameData.attacker;
        QuasaRelCard target = check;
        if(!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return 0;
        }
        if(target.attackType != AttackTypeEnum.Magic)
        {
            return 0;
        }
        if(attacker.ownerSide == parent.ownerSide)
        {
            return 0;
        }
        return 1;
    }

    public override int GetAttackDamageIncrease(QuasaRelCard check, int damage)
    {
        // Here the side test reads gameData.target, not gameData.attacker, while the magic test
        // still looks at the checked card.
        QuasaRelCard attacker = GameModel.gameData.target;
        QuasaRelCard target = check;
        if(!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return 0;
        }
        if(target.attackType != AttackTypeEnum.Magic)
        {
            return 0;
        }
        if(attacker.ownerSide == parent.ownerSide)
        {
            return 0;
        }
        return 1;
    }

    public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {
        if(isCombatDamage)
        {
            return 0;
        }
        if(damageType != AttackTypeEnum.Magic)
        {
            return 0;
        }
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return 0;
        }
        if(check.ownerSide == parent.ownerSide)
        {
            return 0;
        }
        // A negative value is returned as the reduction, and only for non-combat magic damage to a
        // card whose side differs from this card's.
        return -1;
    }
}

public class JusticarAlysia_Test : SharpUnit.TestCase
{
    private QuasaRelCard testCard;
    
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(100, CardSet.Fates, 0);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestAbility()
    {
        QuasaRelCard hero0 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero0);
        QuasaRelCard hero1 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero1);

        GameModel.Cast(testCard);

        QuasaRelCard distressedAlly = new QuasaRelCard(7, CardSet.Prophecies, 1);
        
        QuasaRelCard spark1 = new QuasaRelCard(99, CardSet.Crystals, 0);
        GameModel.AddHand(spark1);

        spark1.SetTarget(distressedAlly);
        spark1.OnCast();

        // Expects the side-1 ally hit by the side-0 spark to be left at 1 health.
        SharpUnit.Assert.AreEqual(1, distressedAlly.curHealth);
        
        QuasaRelCard spark2 = new QuasaRelCard(99, CardSet.Crystals, 1);
        
        // Ending the turn first makes side 1 the caster of the second spark.
        GameModel.EndTurn();
        GameModel.AddHand(spark2);
        
        spark2.SetTarget(testCard);
        spark2.OnCast();
        
        SharpUnit.Assert.AreEqual(testCard.maxHealth - 3, testCard.curHealth);
        
        GameModel.EndTurn();
        
        SharpUnit.Assert.AreEqual(29, hero1.curHealth);
        
        GameModel.AddItem(new QuasaRelCard(168, 1));
        GameModel.Attack(testCard, hero1);

        SharpUnit.Assert.AreEqual(28, hero1.curHealth);
        
        GameModel.EndTurn();
        
        testCard.curHealth = testCard.maxHealth;
        
        QuasaRelCard inspiration = new QuasaRelCard(21, 1);
        GameModel.AddAlly(inspiration);
        
        GameModel.Attack(inspiration, testCard);
        
        // Expects 3 damage, one more than this card's attack of 2.
        SharpUnit.Assert.AreEqual(inspiration.maxHealth - 3, inspiration.curHealth);
    }
}
