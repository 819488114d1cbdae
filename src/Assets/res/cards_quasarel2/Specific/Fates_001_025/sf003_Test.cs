/*
 * Tests the hero ability of Fates card 3 on a card that then leaves play and comes back. In one
 * test the target dies and Fates card 137 returns it to hand. In the other test an attack sends it
 * back to hand. Each test checks what the ability leaves on the returned card.
 */
using UnityEngine;
using SharpUnit;

public class sf003_Test : TestCase
{
	QuasaRelCard testCard;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(3, CardSet.Fates);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown() {

	}

	[Test]
	public void TestAbilityWhenRevived()
	{

		QuasaRelCard target = new QuasaRelCard(21);
		GameModel.AddAlly(target);
		int oldAtk = target.attack;

		QuasaRelCard reviveCard = new QuasaRelCard(137, CardSet.Fates);
		GameModel.AddHand(reviveCard);

		testCard.shadowEnergy = 10;

		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnUseAbility();

		// Attack is compared with the value read before the ability at three points: after the
		// ability, while the card is in the graveyard, and after it is cast again.
		Assert.AreEqual(oldAtk, target.attack);

		target.Damage(99);

		target.Update(5);

		Assert.True(GameModel.GraveyardContains(target));

		Assert.AreEqual(oldAtk, target.attack);


		GameModel.Cast(reviveCard);
		reviveCard.SetTarget(target);
		reviveCard.OnCast();

		Assert.True(GameModel.HandContains(target));
		Assert.False(GameModel.GraveyardContains(target));

		GameModel.Cast(target);

		Assert.AreEqual(oldAtk, target.attack);


	}


	[Test]
	public void TestAbilityWhenBounced()
	{

		GameModel.SetHero(new QuasaRelCard(1, 1));
		testCard.shadowEnergy = 10;
		GameModel.AddItem(new QuasaRelCard(200, 1));

		QuasaRelCard target = new QuasaRelCard(9, CardSet.Prophecies);
		GameModel.AddHand(target);

		GameModel.Cast(target);
		QuasaRelCard blocker = new QuasaRelCard(50, CardSet.Fates, 1);
		GameModel.AddAlly(blocker);
		// After this attack with blocker in play and Update(1), target is back in hand, which is
		// the bounce the test is named for.
		GameModel.Attack(target, GameModel.GetEnemyHero());
		GameModel.Update(1);

		Assert.True(GameModel.HandContains(target));

		GameModel.Cast(target);
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnUseAbility();

		Assert.True(GameModel.CheckHasAmbush(target));

		GameModel.Attack(target, blocker); // normally this would make it exhausted


		Assert.False(target.isEffectivelyExhausted()); //ambush makes it not exhausted when bounced
		Assert.True(target.CanAttack());

	}
}
