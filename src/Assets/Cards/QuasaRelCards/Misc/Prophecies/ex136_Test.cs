/*
 * Checks card 136, whose ability moves an aura (card 65) from one hero to another. The ability
 * takes two targets, set in this order: first the aura, then the hero that receives it. The aura
 * is cast while side 1 is current, then play switches back to side 0 to cast card 136.
 */
using UnityEngine;
using SharpUnit;

public class ex136_Test : TestCase {
	private QuasaRelCard testCard;
	
	public ex136_Test () : base () {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(136, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}

	[Test]
	public void TestMoveAttachment () {
		QuasaRelCard card0 = new QuasaRelCard(19, 0);
		GameModel.SetHero(card0);
		QuasaRelCard card1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(card1);
		QuasaRelCard aura1 = new QuasaRelCard(65, 1);
		// With side 1 current, the aura attaches to side 1's hero.
		GameModel.SetCurSide(1);
		GameModel.AddHand(aura1);
		GameModel.Cast(aura1);
		Assert.True(card1.attachedCards.Contains(aura1));
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(aura1);
		testCard.SetTarget(card0);
		testCard.OnUseAbility();
		Assert.True(card0.attachedCards.Contains(aura1));
	}
	
	[Test]
	public void TestWithEnrage () {
		QuasaRelCard card0 = new QuasaRelCard(1, 0);
		GameModel.SetHero(card0);
		int origHealth = card0.curHealth;
		QuasaRelCard card1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(card1);
		QuasaRelCard aura1 = new QuasaRelCard(65, 1);
		GameModel.SetCurSide(1);
		GameModel.AddHand(aura1);
		GameModel.Cast(aura1);
		Assert.True(card1.attachedCards.Contains(aura1));
		// Both heroes are card 1, so card1 starts at the same origHealth as card0. The aura adds
		// 10, so 30 would become 40.
		Assert.AreEqual(origHealth+10, card1.curHealth);
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(aura1);
		testCard.SetTarget(card0);
		testCard.OnUseAbility();
		
		// The health checks come after the action game state is activated. By then the +10 has
		// left card1 and applies to card0.
		GameModel.GameStateActivate(GameState.GameStateType.action);
		Assert.True(card0.attachedCards.Contains(aura1));
		Assert.AreEqual(origHealth, card1.curHealth);
		Assert.AreEqual(origHealth+10, card0.curHealth);
	}
	
	[Test]
	public void TestMultipleHeroAttachments () {
		QuasaRelCard card0 = new QuasaRelCard(1, 0);
		GameModel.SetHero(card0);
		int origHealth = card0.curHealth;
		QuasaRelCard card1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(card1);
		QuasaRelCard aura0 = new QuasaRelCard(65, 0);
		GameModel.AddHand(aura0);
		GameModel.Cast(aura0);
		Assert.True(card0.attachedCards.Contains(aura0));
		QuasaRelCard aura1 = new QuasaRelCard(65, 1);
		GameModel.SetCurSide(1);
		GameModel.AddHand(aura1);
		GameModel.Cast(aura1);
		Assert.True(card1.attachedCards.Contains(aura1));
		Assert.AreEqual(origHealth+10, card0.curHealth);
		Assert.AreEqual(origHealth+10, card1.curHealth);
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(aura0);
		// Here each hero carries its own aura. After side 0's own aura is set as the first target,
		// GetAbilityTargets returns an empty list, so no hero is offered to receive it.
		Assert.AreEqual(0, testCard.GetAbilityTargets().Count);
	}
}
