/*
 * Defines Unstoppable, an attachment on its owner's hero that adds 1 to that hero's weapon attack
 * while at least three of the owner's allies are alive, and a test for it. The bonus is worked out
 * in GetAttackValueChange. Casting the card, an own-side summon and an own-side destruction each
 * call UpdateAttack on the weapon, so that it picks up the current ally count. A dying flag lets
 * the card drop its bonus as it is destroyed.
 */
using SharpUnit;

public class UnstoppableCard_Test : TestCase
{
    QuasaRelCard testCard;

    public UnstoppableCard_Test() {}

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(85, CardSet.Prophecies, 0);
    }
    public override void TearDown() {}

    [Test]
    public void TestAdd1Attack()
    {
        QuasaRelCard hero = new QuasaRelCard(17, 0);
        GameModel.SetHero(hero);
        QuasaRelCard ally = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally);
        QuasaRelCard ally2 = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally2);

        QuasaRelCard weapon = new QuasaRelCard(115, 0);
        GameModel.AddHand(weapon);
        GameModel.Cast(weapon);

        GameModel.SetCurSide(0);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        GameModel.Update(5);

        Assert.AreEqual(1, weapon.attack);

        QuasaRelCard ally3 = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally3);
        // A third living ally lifts the weapon's attack from 1 to 2. When that ally is destroyed,
        // the attack falls back to 1.
        Assert.AreEqual(2, weapon.attack);
        ally3.Damage(99);
        ally3.Update(5);
        Assert.True(GameModel.GraveyardContains(ally3));
        Assert.AreEqual(2, GameModel.AlliesCount());
        Assert.AreEqual(1, weapon.attack);
    }
}

public class UnstoppableCard : SpecificCard
{
    /// <summary>
    /// Set when this card itself is destroyed, so the weapon refresh that follows withdraws the
    /// bonus.
    /// </summary>
    private bool dying;
    public UnstoppableCard() {}

    public override void Init()
    {
        parent.cardName = "Unstoppable";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Valnotec;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        return CanCastAttachmentOnHero();
    }

    public override void OnCast() 
    {
        // The flag is cleared on each cast, and the weapon is refreshed at once, so the bonus
        // applies immediately if three allies are already alive.
        dying = false;
        GameModel.GetHero().AttachCard(parent);
        QuasaRelCard weapon = GameModel.GetWeapon(GameModel.GetHero(parent));
        if(weapon != null)
        {
            weapon.UpdateAttack();
        }
    }

    /// <summary>
    /// Counts the owner's allies with health above zero, so an ally at zero health that is still in
    /// the list is not counted.
    /// </summary>
    private int GetAliveAllies()
    {
        int ret = 0;
        for(int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
        {
            if(GameModel.GetAlly(parent.ownerSide, i).curHealth > 0)
            {
                ret++;
            }
        }
        return ret;
    }

    /// <summary>
    /// Returns 1 only for the owner's hero's weapon, with at least three living allies, and while
    /// this card is not dying. Example: three alive gives 1, and two alive gives 0.
    /// </summary>
    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if(card != GameModel.GetWeapon(GameModel.GetHero(parent)))
        {
            return 0;
        }
        if(GetAliveAllies() < 3)
        {
            return 0;
        }
        if(dying)
        {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// An own-side summon can change the living-ally count, so the weapon is refreshed. Summons on
    /// the other side are ignored, and a hero with no weapon is skipped.
    /// </summary>
    public override void OnSummoned(QuasaRelCard card)
    {
        if(card.ownerSide != parent.ownerSide)
        {
            return;
        }
        QuasaRelCard weapon = GameModel.GetWeapon(GameModel.GetHero(parent));
        if(weapon != null)
        {
            weapon.UpdateAttack();
        }
    }

    public override void OnDestroyed(QuasaRelCard card)
    {
        if(card.ownerSide != parent.ownerSide)
        {
            return;
        }
        // When the destroyed card is this one, dying is set before the refresh so that its own
        // bonus is removed.
        if(card == parent)
        {
            dying = true;
        }
        QuasaRelCard weapon = GameModel.GetWeapon(GameModel.GetHero(parent));
        if(weapon != null)
        {
            weapon.UpdateAttack();
        }
    }
}
