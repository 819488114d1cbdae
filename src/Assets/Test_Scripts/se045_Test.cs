/*
 * Tests card 45's targeted ability against side-1 allies, with six card 26 resources added to side
 * 0 in SetUp. One test checks mana: six resources give 6, and after the ability is used and
 * resources are marked up to its AbilityCost, 3 are expected to remain. The other tests check
 * damage. A 3-health target drops to 0 at once, while an 8-health target is expected at 4 only
 * after a 2-second update.
 */
using UnityEngine;
using SharpUnit;

public class se045_Test : SharpUnit.TestCase {

    QuasaRelCard testCard;
    static int CARD_NUMBER = 45;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        this.testCard = new QuasaRelCard(CARD_NUMBER, 0);

        QuasaRelCard paladin1 = new QuasaRelCard(26, 0);
        QuasaRelCard paladin2 = new QuasaRelCard(26, 0);
        QuasaRelCard paladin3 = new QuasaRelCard(26, 0);
        QuasaRelCard paladin4 = new QuasaRelCard(26, 0);
        QuasaRelCard paladin5 = new QuasaRelCard(26, 0);
        QuasaRelCard paladin6 = new QuasaRelCard(26, 0);
        GameModel.AddResource(paladin1);
        GameModel.AddResource(paladin2);
        GameModel.AddResource(paladin3);
        GameModel.AddResource(paladin4);
        GameModel.AddResource(paladin5);
        GameModel.AddResource(paladin6);
    }

    public override void TearDown()
    {

    }


    [SharpUnit.Test]
    public void TestCostResource()
    {
        Assert.AreEqual(6, GameModel.ResourcesCount());
        GameModel.UpdateAvailableMana();
        Assert.AreEqual(6, GameModel.availableMana);

        QuasaRelCard ally = new QuasaRelCard(26, 1);
        GameModel.AddAlly(ally);
        GameModel.AddAlly(this.testCard);
        this.testCard.SetTarget(ally);
        this.testCard.OnUseAbility();


        // Walks the resources and changes each one whose cardNumber is 0 with SetCard(-1, i),
        // counting as it goes. It stops once the count reaches the ability's cost.
        int manaReqrd = 0;
        int cost = this.testCard.AbilityCost();
        int i = 0;
        for (int j = 0; j < GameModel.ResourcesCount(); j++)
        {
            if (GameModel.GetResource(j).cardNumber == 0)
            {
                GameModel.GetResource(j).SetCard(-1, i);
                manaReqrd++;
                if (manaReqrd == cost)
                {
                    break;
                }
            }
        }

        GameModel.UpdateAvailableMana();
        // Available mana is recomputed from the changed resources, and 3 of the original 6 are
        // expected to remain.
        Assert.AreEqual(3, GameModel.availableMana);
    }

    [SharpUnit.Test]
    public void TestUseAbilityLowHP()
    {
        QuasaRelCard ally = new QuasaRelCard(26, 1);
        GameModel.AddAlly(ally);
        Assert.AreEqual(3, ally.curHealth);

        GameModel.AddAlly(this.testCard);
        this.testCard.SetTarget(ally);
        this.testCard.OnUseAbility();

        // On the 3-health target the ability leaves 0 health without any update.
        Assert.AreEqual(0, ally.curHealth);
    }


    [SharpUnit.Test]
    public void TestUseAbilityHighHP()
    {
        QuasaRelCard ally = new QuasaRelCard(40, 1);
        GameModel.AddAlly(ally);
        Assert.AreEqual(8, ally.curHealth);

        GameModel.AddAlly(this.testCard);
        this.testCard.SetTarget(ally);
        this.testCard.OnUseAbility();

        //All damage takes 2 updates
        ally.Update(2.0f);
        // Unlike the 3-health case, the 8-health target drops to 4 only once this update lets the
        // damage land.
        Assert.AreEqual(4, ally.curHealth);
    }
}
