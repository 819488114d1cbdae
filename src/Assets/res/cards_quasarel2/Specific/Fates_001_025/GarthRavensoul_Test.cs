/*
 * Tests the hero's ability on an ally made from Fates card 80, which starts with 4 max health:
 * afterwards the ally stays in play, is on fire and has 5 max health.
 */
using UnityEngine;
using SharpUnit;

public class GarthRavensoul_Test : TestCase
{
	QuasaRelCard testCard;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(5, CardSet.Fates);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown() {

	}

	[Test]
	public void TestAbilityWithPhoenixUrigon()
	{
		QuasaRelCard card = new QuasaRelCard(80, CardSet.Fates, 1);
		GameModel.AddAlly(card);

		Assert.AreEqual(4, card.maxHealth);
		card.Damage(3);
		card.Update(5);


		testCard.shadowEnergy = 10;
		GameModel.Cast(testCard);
		testCard.SetTarget(card);
		testCard.OnUseAbility();



		card.Update(5);
		Assert.True(GameModel.AlliesContains(card));
		Assert.True(card.isOnFire);
		Assert.AreEqual(5, card.maxHealth);



		card.Damage(1);

		// This check holds only if the ability also left the ally at full health.
		Assert.AreEqual(card.maxHealth - 1, card.curHealth);

	}
}
