/*
 * Tests card 11 of the Prophecies set, whose attack and health follow the enemy allies on the
 * board. The tests' own notes mark card 23 as costing 3 and card 29 as costing 5, while card 22
 * costs less than 3. With one of each on side 1, testCard gets +2/+2, and removing the cost-3 one
 * drops this to +1/+1. The other tests check that the bonus also drops when allies return to the
 * deck, that it is unchanged by an attachment, and how much health lets the card survive furrion.
 */
using System;
using System.Linq;
using SharpUnit;

#pragma warning disable 0222

public class ChampionOfIrum_Test : TestCase
{
	private QuasaRelCard testCard = null;
	
	public ChampionOfIrum_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(11, CardSet.Prophecies, 0);
	}
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestAttackAndHealthIncreased()
	{
		GameModel.AddAlly(testCard);
		int attack = testCard.attack;
		int health = testCard.curHealth;
		
		QuasaRelCard three = new QuasaRelCard(23, 1);//3 cost
		QuasaRelCard five = new QuasaRelCard(29, 1);//5 cost
		//less than 3 cost
		QuasaRelCard two = new QuasaRelCard(22, 1);
		GameModel.AddAlly(three);
		GameModel.AddAlly(five);
		GameModel.AddAlly(two);

		// Only three and five are counted, so two adds nothing: the bonus is +2, not +3.
		Assert.AreEqual(attack+2, testCard.attack);
		Assert.AreEqual(health+2, testCard.curHealth);

		three.Damage(99);
		// Update is what destroys three after the damage; only then is its share of the bonus
		// removed.
		three.Update(5f);

		Assert.AreEqual(attack+1, testCard.attack);
		Assert.AreEqual(health+1, testCard.curHealth);
	}
	[Test]
	public void TestWithFurrionTerror1()
	{
		GameModel.AddAlly(testCard);
		// TestWithFurrionTerror1 and TestWithFurrionTerror2 are the same except for curHealth: at
		// 1 the card is expected to die once furrion is cast, at 2 it survives.
		testCard.curHealth = 1;

		// furrion is a side-1 card, so side 1 is made current before it is cast.
		GameModel.SetCurSide(1);
		QuasaRelCard furrion = new QuasaRelCard(28, CardSet.Prophecies, 1);
		GameModel.AddHand(furrion);
		GameModel.Cast(furrion);
		testCard.Update(5f);

		Assert.True(GameModel.GraveyardContains(testCard));
	}
	[Test]
	public void TestWithFurrionTerror2()
	{
		GameModel.AddAlly(testCard);
		testCard.curHealth = 2;

		GameModel.SetCurSide(1);
		QuasaRelCard furrion = new QuasaRelCard(28, CardSet.Prophecies, 1);
		GameModel.AddHand(furrion);
		GameModel.Cast(furrion);
		testCard.Update(5f);
		
		Assert.False(GameModel.GraveyardContains(testCard));
	}
	[Test]
	public void TestWithSynchronicity()
	{
		GameModel.AddAlly(testCard);
		int attack = testCard.attack;
		int health = testCard.curHealth;
		
		QuasaRelCard three = new QuasaRelCard(23, 0);

		GameModel.AddAlly(three);

		GameModel.SetCurSide(1);
		QuasaRelCard three2 = new QuasaRelCard(23, 1);
		GameModel.AddAlly(three2);

		// Of the two cost-3 allies, only the side-1 one (three2) raises the bonus, giving +1 and
		// not +2.
		Assert.AreEqual(attack+1, testCard.attack);

		GameModel.SetCurSide(0);
		QuasaRelCard sync = new QuasaRelCard(93, CardSet.Prophecies, 0);
		GameModel.AddHand(sync);
		GameModel.Cast(sync);
		sync.SetTarget(three);
		sync.SetTarget(three2);
		sync.OnCast();
		three.Update(2f);
		three2.Update(2f);
		// sync sends both targets back to their decks rather than killing them, and the bonus from
		// three2 must still be removed.
		Assert.True(GameModel.DeckContains(three));
		Assert.True(GameModel.DeckContains(three2));
		
		Assert.AreEqual(attack, testCard.attack);
		Assert.AreEqual(health, testCard.curHealth);
	}
	[Test]
	public void TestWithReinforcedArmor()
	{
		GameModel.AddAlly(testCard);
		int attack = testCard.attack;
		int health = testCard.curHealth;
		
		QuasaRelCard armor = new QuasaRelCard(133, 0);
		GameModel.AddHand(armor);
		GameModel.Cast(armor);
		armor.SetTarget(testCard);
		armor.OnCast();
		Assert.AreEqual(1, testCard.attachedCards.Count);

		QuasaRelCard three = new QuasaRelCard(23, 1);//3 cost
		QuasaRelCard five = new QuasaRelCard(29, 1);//5 cost
		//less than 3 cost
		QuasaRelCard two = new QuasaRelCard(22, 1);
		GameModel.AddAlly(three);
		GameModel.AddAlly(five);
		GameModel.AddAlly(two);

		// The baselines were read before armor was attached, so these are the same expectations as
		// in TestAttackAndHealthIncreased.
		Assert.AreEqual(attack+2, testCard.attack);
		Assert.AreEqual(health+2, testCard.curHealth);
		
		three.Damage(99);
		three.Update(5f);
		
		Assert.AreEqual(attack+1, testCard.attack);
		Assert.AreEqual(health+1, testCard.curHealth);
	}
}
