/*
 * Checks NetTrapCard (card 89) by summoning allies while the trap is in play and reading
 * disabledCountdown and attached cards. Two tests move a side-1 trap over to side 0: one takes it
 * from the deck into hand, and the other casts it again after it reached side 1's graveyard. Both
 * then check that it ignores a side-0 ally and disables a side-1 ally.
 */
using UnityEngine;

using SharpUnit;

public class se089_Test : TestCase
{
	private QuasaRelCard testCard;
    
    static int CARD_NUMBER = 89;
    public se089_Test()
    {
    }

	//called before every test
    public override void SetUp()
    {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
    }

	//called after every test
    public override void TearDown()
    {
    }

	//simple test to make sure test framework works
	[Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
    public void TestUse()
    {
        QuasaRelCard ownHero = new QuasaRelCard(3, 0);
        QuasaRelCard enemyHero = new QuasaRelCard(3, 1);
        GameModel.SetHero(ownHero);
        GameModel.SetHero(enemyHero);

        GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		// EndTurn makes side 1 current, so OnSummoned does not return early on its CurSide check
		// when side 1's ally is added.
		GameModel.EndTurn();

        QuasaRelCard ally = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally);
		Assert.False(ally.CanAttack());
		// For the first opposing ally summoned, OnSummoned calls Disable(3), damages the trap and
		// calls TriggerTrap, so the countdown starts at 3.
		Assert.AreEqual(3, ally.disabledCountdown);
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		// After seven EndTurn calls the countdown has gone from 3 to 0, and nothing is left
		// attached to the ally.
		Assert.AreEqual(0, ally.disabledCountdown);
		Assert.AreEqual(0, ally.attachedCards.Count);
    }
    
    [Test]
    public void TestStolenTrap()
    {
        QuasaRelCard ownHero = new QuasaRelCard(1, 0);
        GameModel.SetHero(ownHero);
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);
        
        QuasaRelCard steal = new QuasaRelCard(182, 0);
        GameModel.AddItem(steal);

        QuasaRelCard enemyNetTrap = new QuasaRelCard(89, 1);
        GameModel.AddDeck(enemyNetTrap);

		// The attack, made with card 182 in play, puts the only card in side 1's deck, the trap,
		// into side 0's hand.
		GameModel.Attack(ownHero, enemyHero);

		Assert.AreEqual(1, GameModel.HandCount());
		Assert.True(GameModel.HandContains(enemyNetTrap));
		GameModel.Cast(enemyNetTrap);
		GameModel.EndTurn();
		GameModel.EndTurn();
		QuasaRelCard ownAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(ownAlly);
		// Cast from side 0's hand, the trap joins side 0's items, and the side-0 ally summoned
		// here is not affected.
		Assert.AreEqual(0, ownAlly.attachedCards.Count);
		
		Assert.AreEqual(2, GameModel.ItemsCount());
		Assert.True(GameModel.ItemsContains(enemyNetTrap));
		
		GameModel.EndTurn();
		QuasaRelCard enemyAlly = new QuasaRelCard(21, 1);
		GameModel.AddAlly(enemyAlly);
		// One EndTurn later the side-1 ally is disabled, which is what OnSummoned does when the
		// trap's ownerSide is 0 and side 1 is current.
		Assert.True(enemyAlly.disabledCountdown > 0);
    }
    [Test]
    public void TestStolenWithGravedigger()
    {
        QuasaRelCard ownHero = new QuasaRelCard(1, 0);
        GameModel.SetHero(ownHero);
        ownHero.shadowEnergy = 5;
        QuasaRelCard ownSteal = new QuasaRelCard(169, 0);
        GameModel.AddItem(ownSteal);

        QuasaRelCard enemyNetTrap = new QuasaRelCard(89, 1);
        GameModel.AddItem(enemyNetTrap);
        
        QuasaRelCard ownAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(ownAlly);
		// The side-1 trap disables the side-0 ally because the current side differs from the
		// trap's owner.
		Assert.True(ownAlly.disabledCountdown > 0);
		
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.True(ownAlly.disabledCountdown == 0);
		GameModel.EndTurn();

		// The triggered trap damaged itself, and side 1's graveyard now holds one card.
		Assert.AreEqual(1, GameModel.EnemyGraveyardCount());

		// Casting card 169, with the hero at 5 shadow energy, leaves one card in hand, and casting
		// the trap brings side 0's items back to 2.
		GameModel.Cast(ownSteal);
		Assert.AreEqual(1, GameModel.HandCount());

		GameModel.Cast(enemyNetTrap);
		Assert.AreEqual(2, GameModel.ItemsCount());

		GameModel.EndTurn();
		GameModel.EndTurn();
		
		Assert.AreEqual(2, GameModel.ItemsCount());
		QuasaRelCard enemyAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(enemyAlly);
		// The ally built with side argument 0 is left alone and both items stay; after the next
		// EndTurn, the side-1 ally is disabled.
		Assert.AreEqual(0, enemyAlly.attachedCards.Count);
		Assert.AreEqual(2, GameModel.ItemsCount());
		
		GameModel.EndTurn();
		QuasaRelCard ownAlly2 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ownAlly2);
		Assert.True(ownAlly2.disabledCountdown > 0);
    }
}
