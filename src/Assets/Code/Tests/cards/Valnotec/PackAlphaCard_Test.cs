/*
 * Tests for card 120. Its targets are the friendly allies 49 and 112 but not 21. Cast on a target,
 * it grants +2 attack and +3 health, and when that target dies another friendly ally gains 1
 * health. When the card is taken from the enemy deck by the item card 182, the bonus goes to the
 * ally it is cast on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharpUnit;

public class PackAlphaCard_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 120;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER, CardSet.Set0);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual( CARD_NUMBER, testCard.cardNumber );
	}

	[Test]
	public void TestGetTargets()
	{
		QuasaRelCard card = new QuasaRelCard( 21, CardSet.Set0 );
		GameModel.AddAlly( card );

		QuasaRelCard card2 = new QuasaRelCard( 49, CardSet.Set0 );
		GameModel.AddAlly( card2 );

		QuasaRelCard card3 = new QuasaRelCard( 112, CardSet.Set0 );
		GameModel.AddAlly( card3 );

		// Among allies 21, 49 and 112, only 49 and 112 come back as targets.
		List<QuasaRelCard> targets = testCard.GetTargets();

		Assert.AreEqual( 2, targets.Count );
		Assert.True( targets.Contains( card2 ) );
		Assert.True( targets.Contains( card3 ) );
	}

	[Test]
	public void TestAddAndRemove()
	{
		GameModel.AddHand( testCard );

		QuasaRelCard card = new QuasaRelCard( 49, CardSet.Set0 );
		GameModel.AddAlly( card );
		int cardHealth = card.curHealth;
		int cardAttack = card.attack;

		QuasaRelCard card2 = new QuasaRelCard( 21, CardSet.Set0 );
		GameModel.AddAlly( card2 );
		int card2Health = card2.curHealth;

		testCard.SetTarget( card );
		testCard.OnCast();

		Assert.AreEqual( cardAttack + 2, card.attack );
		Assert.AreEqual( cardHealth + 3, card.curHealth );

		// Killing the buffed card with lethal damage and an update is what gives card2 its extra 1
		// health.
		card.Damage( 99 );
		card.Update( 4f );

		Assert.AreEqual( card2Health + 1, card2.curHealth );
	}

	[Test]
	public void TestStolenCard()
	{
		QuasaRelCard card = new QuasaRelCard( 120, CardSet.Set1 );
		GameModel.AddDeck( card );
		QuasaRelCard ally = new QuasaRelCard( 21, CardSet.Set0 );
		GameModel.AddAlly( ally );
		QuasaRelCard enemyAlly = new QuasaRelCard( 21, CardSet.Set1 );
		GameModel.AddAlly( enemyAlly );
		QuasaRelCard hero = new QuasaRelCard( 1, CardSet.Set0 );
		GameModel.SetHero( hero );
		QuasaRelCard enemyHero = new QuasaRelCard( 1, CardSet.Set1 );
		GameModel.SetHero( enemyHero );

		QuasaRelCard stolenCardSteal = new QuasaRelCard( 182, CardSet.Set0 );
		// Card 182 is placed as an item so that the hero's attack on the enemy hero moves the Set1
		// copy of card 120 from the enemy deck into the hand.
		GameModel.AddItem( stolenCardSteal );

		Assert.AreEqual( 4, ally.curHealth );
		Assert.AreEqual( 4, enemyAlly.curHealth );

		GameModel.Attack( hero, enemyHero );

		Assert.AreEqual( 1, GameModel.HandCount() );
		Assert.True( GameModel.HandContains( card ) );

		// Cast puts the stolen card in play, and SetTarget with OnCast is then called directly so
		// the bonus lands on ally.
		GameModel.Cast( card );
		card.SetTarget( ally );
		card.OnCast();

		Assert.AreEqual( 1, ally.attachedCards.Count );
		// ally rises from 4 to 7 while enemyAlly stays at 4, so the stolen copy buffs only the
		// side that cast it.
		Assert.AreEqual( 7, ally.curHealth );
		Assert.AreEqual( 4, enemyAlly.curHealth );


		// After the attached card is removed, the expected health is 5, not the starting 4, and
		// the enemy ally still does not change.
		ally.RemoveAttachCards();

		Assert.AreEqual( 0, ally.attachedCards.Count );
		Assert.AreEqual( 5, ally.curHealth );
		Assert.AreEqual( 4, enemyAlly.curHealth );
	}
}
