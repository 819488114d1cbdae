/*
 * Tests the id-23 card's revenge on the ally that killed it, by plain combat, by a damage ability
 * and by a health-reduction ability. Each test lowers its health so the hit is lethal and runs
 * Update(10) before checking that the killer reached the graveyard.
 */
using UnityEngine;

public class ex023_Test : SharpUnit.TestCase {

	private QuasaRelCard testCard;

	public ex023_Test() {
	}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(23, CardSet.Prophecies, 0);
	}

	public override void TearDown() {
	}

	///////////////////
	// PASSIVE TESTS //
	///////////////////

	[SharpUnit.Test]
	public void TestDeathByAllyAttack() {
		GameModel.AddAlly(testCard);
		// 1 health makes the attack lethal, which OnDamage requires before it stores the hit.
		testCard.curHealth = 1;
		QuasaRelCard heroCard = new QuasaRelCard(16, 0);
		GameModel.SetHero(heroCard);
		QuasaRelCard attackCard = new QuasaRelCard(21, 1);
		GameModel.AddAlly(attackCard);
		GameModel.Attack(attackCard, testCard);

		GameModel.Update(10);
		SharpUnit.Assert.True(GameModel.GraveyardContains(attackCard));
	}

	[SharpUnit.Test]
	public void TestDeathByAllyDamageAbility() {
		GameModel.AddAlly(testCard);
		// With 2 health, the 3 damage noted on c is lethal, since 3 >= 2.
		testCard.curHealth = 2;
		QuasaRelCard heroCard = new QuasaRelCard(16, 0);
		GameModel.SetHero(heroCard);
		QuasaRelCard c = new QuasaRelCard(53, CardSet.Crystals, 1);// 3 damage Magma Crystal from Crystals
		GameModel.AddAlly(c);
		GameModel.Cast(c);
		c.SetTarget(testCard);
		c.OnUseAbility();

		GameModel.Update(10);
		SharpUnit.Assert.True(GameModel.GraveyardContains(c));
	}

	[SharpUnit.Test]
	public void TestDeathByAllyHealthReductionAbility() {
		GameModel.AddAlly(testCard);
		// At 1 health, the 2 noted on this ability is also lethal, even though it is marked as a
		// health-reduction effect.
		testCard.curHealth = 1;
		QuasaRelCard heroCard = new QuasaRelCard(16, 0);
		GameModel.SetHero(heroCard);
		QuasaRelCard c = new QuasaRelCard(46, CardSet.Fates, 1);// 2 damage Gaseous form from Fates
		GameModel.AddAlly(c);
		GameModel.Cast(c);
		c.SetTarget(testCard);
		c.OnUseAbility();
		
		GameModel.Update(10);
		SharpUnit.Assert.True(GameModel.GraveyardContains(c));
	}
}
