/*
 * Tests card 15 of the Prophecies set. Once it is cast, side-0 allies get +1 attack, and allies
 * cast afterwards get it too. Two EndTurn calls later, after a full round, every ally is back at
 * its base attack. A second test has an enemy hero holding item 200 attack testCard. testCard must
 * stay in play, not go to hand, and lose health equal to the item's attack.
 */
using System.Linq;
using SharpUnit;

#pragma warning disable 0222

public class GuntherGeneralOfBalor_Test : TestCase
{
	private QuasaRelCard testCard = null;
	
	public GuntherGeneralOfBalor_Test()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(15, CardSet.Prophecies, 0);
	}
	public override void TearDown()
	{
	}

	[Test]
	public void TestAbility()
	{
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		QuasaRelCard hero2 = new QuasaRelCard(9, 1);
		GameModel.SetHero(hero1);
		GameModel.SetHero(hero2);

		QuasaRelCard defender = new QuasaRelCard(21, 0);
		GameModel.AddAlly(defender);
		int attack = defender.attack;

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Cast(testCard);

		Assert.AreEqual(attack + 1, defender.attack);

		QuasaRelCard def2 = new QuasaRelCard(21, 0);
		GameModel.AddHand(def2);
		GameModel.Cast(def2);
		// def2 enters after testCard was cast and still gets the +1.
		Assert.AreEqual(attack + 1, def2.attack);

		GameModel.EndTurn();
		// After a full round the attack bonus is gone, both from defender and from def2.
		GameModel.EndTurn();
		Assert.AreEqual(attack, defender.attack);
		Assert.AreEqual(attack, def2.attack);
	}

	[Test]
	public void TestWithDaggerOfUnmaking()
	{
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		QuasaRelCard hero2 = new QuasaRelCard(9, 1);
		GameModel.SetHero(hero1);
		GameModel.SetHero(hero2);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		QuasaRelCard item = new QuasaRelCard(200, 1);
		GameModel.AddItem(item);

		// The attack is made from side 1, the side whose hero holds item 200.
		GameModel.SetCurSide(1);
		GameModel.Attack(hero2, testCard);

		Assert.True(GameModel.AlliesContains(testCard));
		Assert.False(GameModel.HandContains(testCard));
		// The health lost equals item.attack, so the hero's damage comes from the item.
		Assert.AreEqual(testCard.maxHealth - item.attack, testCard.curHealth);
	}
}
