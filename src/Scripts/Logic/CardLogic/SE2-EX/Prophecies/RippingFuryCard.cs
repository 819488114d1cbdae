/*
 * Defines Ripping Fury, a support card that adds one damage to its owner's hero weapon in fights
 * with allies, and tests for it. Casting puts the card among its owner's items. The damage hooks
 * return 1 only when the card in question is the weapon of the parent's hero and the other
 * combatant in gameData is an ally. Each turn start advances turnCount, and the card destroys
 * itself on the third. The tests check three boosted strikes, then one unboosted strike, plus
 * fights against particular ally cards.
 */
using SharpUnit;

public class RippingFuryCard_Test : TestCase
{
    QuasaRelCard testCard;

    public RippingFuryCard_Test() {}

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(83, CardSet.Prophecies, 0);
    }
    public override void TearDown() {}

    [Test]
    public void TestHeroAdd1Damage()
    {
        QuasaRelCard hero = new QuasaRelCard(3, 0);
        GameModel.SetHero(hero);
        QuasaRelCard hero2 = new QuasaRelCard(3, 1);
        GameModel.SetHero(hero2);
        QuasaRelCard scaledWhip = new QuasaRelCard(185, 0);
        GameModel.AddItem(scaledWhip);
        QuasaRelCard ally = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally);
        ally.curHealth = 20;
        int curHealth = ally.curHealth;
        GameModel.SetCurSide(0);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        GameModel.Update(5);

        GameModel.Attack(hero, ally);
        // The weapon strike on side 1's ally deals 3 while the card is in play.
        Assert.AreEqual(curHealth-3, ally.curHealth);
        curHealth = ally.curHealth;
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Update(5);

        GameModel.Attack(hero, ally);
        Assert.AreEqual(curHealth-3, ally.curHealth);
        curHealth = ally.curHealth;
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Update(5);

        GameModel.Attack(hero, ally);
        Assert.AreEqual(curHealth-3, ally.curHealth);
        curHealth = ally.curHealth;
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Update(5);

        GameModel.Attack(hero, ally);
        // By the fourth pair of turns the card has counted three turn starts and destroyed itself,
        // so the same strike deals one less.
        Assert.AreEqual(curHealth-2, ally.curHealth);
        curHealth = ally.curHealth;
    }

    [Test]
    public void TestWithArmoredSandworm()
    {
        QuasaRelCard hero = new QuasaRelCard(3, 0);
        GameModel.SetHero(hero);
        QuasaRelCard hero2 = new QuasaRelCard(3, 1);
        GameModel.SetHero(hero2);
        QuasaRelCard scaledWhip = new QuasaRelCard(185, 0);
        GameModel.AddItem(scaledWhip);

        QuasaRelCard ally = new QuasaRelCard(36, 1);
        GameModel.AddAlly(ally);
        ally.curHealth = 20;
        int curHealth = ally.curHealth;
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        GameModel.Update(5);

        GameModel.Attack(hero, ally);
        // Against this ally the strike takes off only 1 point, bonus included.
        Assert.AreEqual(curHealth-1, ally.curHealth);
    }

    [Test]
    public void TestWithTeethAndSandworm()
    {
        QuasaRelCard hero = new QuasaRelCard(3, 0);
        GameModel.SetHero(hero);
        QuasaRelCard hero2 = new QuasaRelCard(3, 1);
        GameModel.SetHero(hero2);
        QuasaRelCard teethOfTheMaw = new QuasaRelCard(115, 0);
        GameModel.AddItem(teethOfTheMaw);

        QuasaRelCard ally = new QuasaRelCard(36, 1);
        GameModel.AddAlly(ally);
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        GameModel.Update(5);

        GameModel.Attack(hero, ally);
        // Against this ally with this weapon the strike leaves it at full health, bonus included.
        Assert.AreEqual(ally.maxHealth, ally.curHealth);
    }

    [Test]
    public void TestWithTeethAndIronhideKarash()
    {
        QuasaRelCard hero = new QuasaRelCard(3, 0);
        GameModel.SetHero(hero);
        QuasaRelCard hero2 = new QuasaRelCard(3, 1);
        GameModel.SetHero(hero2);
        QuasaRelCard teethOfTheMaw = new QuasaRelCard(115, 0);
        GameModel.AddItem(teethOfTheMaw);

        QuasaRelCard ally = new QuasaRelCard(18, CardSet.Prophecies, 1);
        GameModel.AddAlly(ally);
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        GameModel.Update(5);

        GameModel.Attack(hero, ally);
        // The same result holds for this ally: no health is lost despite the bonus.
        Assert.AreEqual(ally.maxHealth, ally.curHealth);
    }
}

public class RippingFuryCard : SpecificCard
{
    /// <summary>
    /// Counts turn starts. The card destroys itself when the count reaches 3.
    /// </summary>
    int turnCount;
    public RippingFuryCard() {}

    public override void Init()
    {
        parent.cardName = "Ripping Fury";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Valnotec;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;
        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override void OnCast() 
    {
        GameModel.AddItem(parent);
    }

    public override void OnTurnStart()
    {
        turnCount++;
        if(turnCount == 3)
        {
            parent.Damage(99);
        }
    }

    /// <summary>
    /// Adds 1 when the attacking card is the owner's hero's weapon and the combat target is an
    /// ally. Attacks on heroes, and attacks with any other card, get 0. Example: in the test, a
    /// strike on an ally deals 3 with the card in play and 2 after it is gone.
    /// </summary>
    public override int GetAttackDamageIncrease(QuasaRelCard check, int dmg)
    {
        if(check != GameModel.GetWeapon(GameModel.GetHero(parent)))
        {
            return 0;
        }
        if(GameModel.gameData.target.cardType != CardTypeEnum.Ally)
        {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// Mirrors the attack case for defence: the weapon deals 1 more when the attacker in the
    /// current combat is an ally.
    /// </summary>
    public override int GetDefendDamageIncrease(QuasaRelCard check, int dmg)
    {
        if(check != GameModel.GetWeapon(GameModel.GetHero(parent)))
        {
            return 0;
        }
        if(GameModel.gameData.attacker.cardType != CardTypeEnum.Ally)
        {
            return 0;
        }
        return 1;
    }
}
