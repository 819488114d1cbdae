/*
 * Checks that card 179 does not pass damage on to the enemy hero during its owner's turn.
 */
using UnityEngine;
using SharpUnit;

public class sf179_Test : TestCase
{
    private QuasaRelCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();

		testCard = new QuasaRelCard(179, CardSet.Fates, 0);
	}

	public override void TearDown()
	{
	}

    [Test]
    public void TestNotActiveOnYourTurn()
    {
        QuasaRelCard hero1 = new QuasaRelCard(1);
        GameModel.SetHero(hero1);

        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);

        GameModel.AddHand(testCard);

        GameModel.Cast(testCard);

        int oldDurability = testCard.durability;

        // A second Cast on the played card uses its ability, which costs one durability.
        GameModel.Cast(testCard);

        Assert.AreEqual(oldDurability - 1, testCard.durability);

        // OnDamage returns early while the owner's side is current, so hero2 keeps full health.
        hero1.Damage(1);
        Assert.AreEqual(hero2.maxHealth, hero2.curHealth);
    }
}
