/*
 * Tests card 60 with the card already on the board from a fresh GameModel. The tests kill other
 * allies or use its ability, then check its stats and where the target ends up.
 */
using SharpUnit;
using System;
using UnityEngine;


public class se060_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 60;

	public override void SetUp()
	{
		GameModel.model = new GameModel ();
		this.testCard = new QuasaRelCard (CARD_NUMBER, 0);
		GameModel.AddAlly (testCard);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestGain()
	{
		int attack = testCard.attack;
		// The later checks compare curHealth against this maxHealth. That only holds while the
		// test card stays undamaged.
		int health = testCard.maxHealth;

		QuasaRelCard card21 = new QuasaRelCard (21, 0);
		GameModel.AddAlly (card21);
		// Damage(99) exceeds the ally's health and Update(2) settles the death. Each death, own or
		// enemy, is expected to give the test card +1 attack and +1 health, so two deaths give +2.
		card21.Damage (99);
		card21.Update (2);
		Assert.AreEqual (attack + 1, testCard.attack);
		Assert.AreEqual (health + 1, testCard.curHealth);

		QuasaRelCard enemyCard21 = new QuasaRelCard (21, 1);
		GameModel.AddAlly (enemyCard21);
		enemyCard21.Damage (99);
		enemyCard21.Update (2);
		Assert.AreEqual (attack + 2, testCard.attack);
		Assert.AreEqual (health + 2, testCard.curHealth);
	}

	[Test]
	public void TestAbility()
	{
		QuasaRelCard card21 = new QuasaRelCard (21, 1);
		GameModel.AddAlly (card21);
		card21.castCost = 1;

		QuasaRelCard card21_2 = new QuasaRelCard (21, 1);
		GameModel.AddAlly (card21_2);
		card21_2.castCost = 6;

		// The two enemy allies differ only in castCost (1 against 6). Only the cost-1 one is
		// expected as a target, so the ability filters on cast cost.
		Assert.AreEqual (1, testCard.GetAbilityTargets ().Count);
		Assert.True (testCard.GetAbilityTargets ().Contains (card21));
		Assert.False (testCard.GetAbilityTargets ().Contains (card21_2));
		testCard.SetTarget (card21);
		testCard.OnUseAbility ();
		card21.Update (2);
		// One of the two enemy allies remains, and the target is in the graveyard.
		Assert.AreEqual (1, GameModel.EnemyAlliesCount ());
		Assert.True (GameModel.GraveyardContains (card21));

	}
}
