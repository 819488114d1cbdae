/*
 * Tests the ability of the hero built from card 1. Of two enemy allies from card 21 that differ
 * only in castCost (1 and 10), only the cheaper one is a valid target. A targeted ally is removed
 * from the enemy side once its Update runs.
 */
using System.Collections.Generic;

using UnityEngine;
using SharpUnit;

public class BorisSkullcrusherCard_Test : TestCase
{
	private QuasaRelCard testCard;

	public BorisSkullcrusherCard_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(1, 0);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown()
	{

	}

	[Test]
	public void TestValidTargets()
	{
		QuasaRelCard card = new QuasaRelCard(1, 1);
		GameModel.SetHero(card);

		QuasaRelCard cardAlly = new QuasaRelCard(21, 1);
		cardAlly.castCost = 1;
		GameModel.AddAlly(cardAlly);

		GameModel.AddAlly(new QuasaRelCard(21, 1){castCost=10});

		List<QuasaRelCard> validTargets = testCard.GetAbilityTargets();

		// castCost 10 rules out the second ally, so the single target must be the one with cost 1.
		Assert.AreEqual(1, validTargets.Count);
		Assert.True(validTargets[0] == cardAlly);
	}

	[Test]
	public void TestTargetIsDestroyed()
	{
		QuasaRelCard cardAlly = new QuasaRelCard(21, 1);
		GameModel.AddAlly(cardAlly);

		testCard.SetTarget(cardAlly);
		testCard.OnUseAbility();

		// Removal is resolved during the card's Update, so two seconds are stepped before enemy
		// allies are counted.
		cardAlly.Update(2.0f);

		Assert.AreEqual(0, GameModel.EnemyAlliesCount());
	}
}
