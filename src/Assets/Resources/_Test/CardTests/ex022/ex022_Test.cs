/*
 * Tests the id-22 card against a side-1 hero carrying an item. A surviving hit costs the item 2
 * durability, and dying to the hero's attack sends the item to the graveyard. The last test uses
 * an item whose break also moves the id-21 and id-22 deck cards into the opposite hands.
 */
using UnityEngine;

public class ex022_Test : SharpUnit.TestCase {

	private QuasaRelCard testCard;

	public ex022_Test() {
	}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(22, CardSet.Prophecies, 0);
	}

	public override void TearDown() {
	}

	///////////////////
	// PASSIVE TESTS //
	///////////////////

	[SharpUnit.Test]
	public void TestAbility() {
		QuasaRelCard heroCard = new QuasaRelCard(1, 1);
		GameModel.SetHero(heroCard);
		GameModel.AddAlly(testCard);
		QuasaRelCard equip = new QuasaRelCard(186, 1);// Cleave
		GameModel.AddItem(equip);
		SharpUnit.Assert.AreEqual(5, equip.durability);
		int prevDurability = equip.durability;
		GameModel.Attack(heroCard, testCard);
		SharpUnit.Assert.AreEqual(prevDurability - 2, equip.durability);// 1 from combat, 1 from passive
	}

	[SharpUnit.Test]
	public void TestOnKilled() {
		QuasaRelCard heroCard = new QuasaRelCard(1, 1);
		GameModel.SetHero(heroCard);
		GameModel.AddAlly(testCard);
		// With 1 health the hit is lethal, so the card marks itself killedByHeroCombatDamage and
		// breaks the item on destruction instead of taking one extra durability.
		testCard.curHealth = 1;
		QuasaRelCard equip = new QuasaRelCard(186, 1);// Cleave
		GameModel.AddItem(equip);
		GameModel.Attack(heroCard, testCard);
	
		// Update(20) lets the destruction and the item's break resolve before the graveyard is
		// checked.
		GameModel.Update(20);
		SharpUnit.Assert.True(GameModel.GraveyardContains(equip));
	}

	[SharpUnit.Test]
	public void TestWithDimensionRipper() {
		QuasaRelCard heroCard = new QuasaRelCard(1, 1);
		GameModel.SetHero(heroCard);
		GameModel.AddAlly(testCard);
		testCard.curHealth = 1;
		QuasaRelCard equip = new QuasaRelCard(182, 1);// Ripper
		GameModel.AddItem(equip);
		QuasaRelCard myCard = new QuasaRelCard(21, 0);
		QuasaRelCard enemyCard = new QuasaRelCard(22, 1);
		GameModel.AddDeck(myCard);
		GameModel.AddDeck(enemyCard);
		GameModel.Attack(heroCard, testCard);
	
		GameModel.Update(20);
		SharpUnit.Assert.True(GameModel.GraveyardContains(equip));
		// Each deck card ends in the hand of the side opposite its deck.
		SharpUnit.Assert.True(enemyCard == GameModel.GetHand(0));
		SharpUnit.Assert.True(myCard == GameModel.GetEnemyHand(0));
	}
}
