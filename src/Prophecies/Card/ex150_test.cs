/// <summary>
/// Checks card 150 from Prophecies on side 0: with it cast, the hero is not effectively exhausted
/// after three attacks but is after the fourth, destroying it draws one card from the deck, and
/// adding a second copy exhausts the hero fully.
/// </summary>
public class ex150_Test: SharpUnit.TestCase {
	private QuasaRelCard testCard;
	public ex150_Test() {
	}
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(150, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}
	
	[SharpUnit.Test]
	public void TestValidTargets() {
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		SharpUnit.Assert.False(hero.isEffectivelyExhausted());
		// Each attack is followed by an exhaustion check, so the sequence of asserts pins the
		// exact attack, the fourth, at which the hero becomes exhausted.
		GameModel.Attack(hero, hero2);
		SharpUnit.Assert.False(hero.isEffectivelyExhausted());
		GameModel.Attack(hero, hero2);
		SharpUnit.Assert.False(hero.isEffectivelyExhausted());
		GameModel.Attack(hero, hero2);
		SharpUnit.Assert.False(hero.isEffectivelyExhausted());
		GameModel.Attack(hero, hero2);
		SharpUnit.Assert.True(hero.isEffectivelyExhausted());
	}
	
	[SharpUnit.Test]
	public void TestDestroyed() {
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);
		
		// He draws an additional card if the card is destroyed.
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		// Damage of 99 destroys the cast card; the deck holds one card and the hand is empty after
		// the cast, so a hand count of 1 means exactly one draw.
		testCard.Damage(99);
		SharpUnit.Assert.AreEqual(1, GameModel.HandCount());
	}
	
	[SharpUnit.Test]
	public void TestExhaustOnPlayAnotherFan() {
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		SharpUnit.Assert.False(hero.isEffectivelyExhausted());
		GameModel.Attack(hero, hero2);
		SharpUnit.Assert.False(hero.isEffectivelyExhausted());
		GameModel.Attack(hero, hero2);
		SharpUnit.Assert.False(hero.isEffectivelyExhausted());
		
		QuasaRelCard fan2 = new QuasaRelCard(150, CardSet.Prophecies, 0);
		// The second copy arrives through AddItem after only two attacks, and then both
		// isEffectivelyExhausted and isFullyExhausted must be true.
		GameModel.AddItem(fan2);
		
		SharpUnit.Assert.True(hero.isEffectivelyExhausted());
		SharpUnit.Assert.True(hero.isFullyExhausted);
	}
}
