/*
 * Checks card 160 of the Fates set after it is cast from hand. SetUp puts a fresh GameModel in the
 * static model field, so no state carries over between tests, and then puts the test card in hand.
 * Each test sets both heroes and adds two deck cards before casting. It then checks the hero's
 * attachments, the empty hand, and the hero's health and the enemy hand size after EndTurn.
 */
using SharpUnit;

public class ConfluenceOfFate_Test : TestCase {
	private QuasaRelCard testCard;

	public ConfluenceOfFate_Test() : base() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(160, CardSet.Fates, 0);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown() {
	}

	[Test]
	public void TestAbility() {
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);

		GameModel.AddDeck(new QuasaRelCard(21, 0) );
		GameModel.AddDeck(new QuasaRelCard(21, 0) );

		GameModel.Cast(testCard);
		// Casting attaches testCard to the player's hero, which had no attachments before.
		Assert.AreEqual(1, hero.AttachedCardsCount());
		Assert.True(testCard.attachedTo == hero);
		
		Assert.AreEqual(0, GameModel.HandCount());
		
		GameModel.EndTurn();

		Assert.AreEqual(hero.maxHealth, hero.curHealth);
		// One hero attachment here gives one enemy card; the second test, with two attachments,
		// expects two.
		Assert.AreEqual(1, GameModel.EnemyHandCount());
	}

	[Test]
	public void TestAbilityWithPreviousAttachments() {
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);

		GameModel.AddDeck(new QuasaRelCard(21, 0) );
		GameModel.AddDeck(new QuasaRelCard(21, 0) );

		QuasaRelCard card = new QuasaRelCard(68, 0);
		GameModel.AddHand(card);
		GameModel.Cast(card);

		GameModel.Cast(testCard);
		// Card 68 was cast first and is still attached, so the count is two.
		Assert.AreEqual(2, hero.AttachedCardsCount());
		Assert.True(testCard.attachedTo == hero);
		
		Assert.AreEqual(0, GameModel.HandCount());
		
		GameModel.EndTurn();

		Assert.AreEqual(hero.maxHealth, hero.curHealth);
		Assert.AreEqual(2, GameModel.EnemyHandCount());
	}
}
