/*
 * Compares the targets of card 166's ability with those of card 71. The enemy has three allies and
 * four graveyard cards, and the player has a protector ally. The test then moves crown off the
 * board, casts the item on homunculus, uses the ability on homunculus and the protector, and
 * checks the protector's stats and the graveyard.
 */
using System;
using SharpUnit;

public class SplicersCrown_Test : TestCase {
	private QuasaRelCard testCard;

	public SplicersCrown_Test() : base() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(166, CardSet.Fates, 0);
	}
	
	public override void TearDown() {
	}

	[Test]
	public void TestTargetDespiteProtector() {
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);
		QuasaRelCard enemyHero = new QuasaRelCard(10, 1);
		GameModel.SetHero(enemyHero);
		QuasaRelCard card = new QuasaRelCard(41, 1);
		GameModel.AddAlly(card);
		QuasaRelCard homunculus = new QuasaRelCard(21, 1);
		GameModel.AddAlly(homunculus);
		QuasaRelCard crown = new QuasaRelCard(40, 1);
		GameModel.AddAlly(crown);
		
		GameModel.AddGraveyard(new QuasaRelCard(21, 1));
		GameModel.AddGraveyard(new QuasaRelCard(21, 1));
		GameModel.AddGraveyard(new QuasaRelCard(21, 1));
		GameModel.AddGraveyard(new QuasaRelCard(21, 1));
		
		// The test card is placed as an item in play, not in hand, so that its ability can be used
		// later.
		GameModel.AddItem(testCard);
		
		QuasaRelCard protector = new QuasaRelCard(10, CardSet.Prophecies, 0);
		GameModel.AddAlly(protector);
		
		QuasaRelCard item = new QuasaRelCard(71, 0);
		GameModel.AddHand(item);
		
		testCard.StartTargeting();
		
		// The ability sees four targets while the item sees only two.
		Assert.AreEqual(4, testCard.GetAbilityTargets().Count);
		Assert.AreEqual(2, item.GetTargets().Count);
		
		GameModel.RemoveAlly(crown);
		GameModel.AddHand(crown);
		
		Assert.AreEqual(4, testCard.GetAbilityTargets().Count);
		// With crown off the board, the item's targets rise from 2 to 3, but the ability's count
		// stays at 4.
		Assert.AreEqual(3, item.GetTargets().Count);
		
		Assert.AreEqual(4, GameModel.EnemyGraveyardCount());
		
		GameModel.Cast(item);
		item.SetTarget(homunculus);
		item.OnCast();
		// A large time step followed by RefreshStatus lets the item's effect finish before the
		// test card is used.
		GameModel.Update(10.0f);
		GameModel.RefreshStatus();

		GameModel.Cast(testCard);
		testCard.SetTarget(homunculus);
		// Two SetTarget calls give the ability two targets, in this order.
		testCard.SetTarget(protector);

		testCard.OnUseAbility();
		GameModel.Update(10.0f);
		GameModel.RefreshStatus();

		Assert.AreEqual(5, protector.curHealth);
		Assert.AreEqual(2, protector.attack);
		
		// The ability leaves the enemy graveyard at four cards, the same as before.
		Assert.AreEqual(4, GameModel.EnemyGraveyardCount());
	}	
}
