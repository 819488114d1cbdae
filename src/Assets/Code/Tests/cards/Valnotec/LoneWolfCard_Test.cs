/*
 * Tests for card 119. Cast with a friendly ally on the board, it heals nothing. With no ally, it
 * heals the hero 2 per round of two EndTurns. Once it is destroyed, the healing stops. Only one
 * copy can be attached to the hero at a time.
 */
using System;
using System.Linq;
using SharpUnit;

public class LoneWolfCard_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 119;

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
	public void TestUse()
	{
		QuasaRelCard card = new QuasaRelCard( 17, CardSet.Set0 );
		GameModel.SetHero( card );
		QuasaRelCard heroEnemy = new QuasaRelCard( 17, CardSet.Set1 );
		GameModel.SetHero( heroEnemy );

		GameModel.AddDeck( new QuasaRelCard( 1, CardSet.Set0 ) );
		GameModel.AddDeck( new QuasaRelCard( 1, CardSet.Set0 ) );
		GameModel.AddDeck( new QuasaRelCard( 1, CardSet.Set0 ) );
		GameModel.AddDeck( new QuasaRelCard( 1, CardSet.Set0 ) );

		QuasaRelCard ally2 = new QuasaRelCard( 47, CardSet.Set0 );
		GameModel.AddAlly( ally2 );

		Assert.AreEqual( 28, card.curHealth );
		card.Damage( 7 );
		Assert.AreEqual( 21, card.curHealth );

		GameModel.SetCurSide( 0 );
		GameModel.AddHand( testCard );
		GameModel.Cast( testCard );

		GameModel.EndTurn();
		GameModel.EndTurn();
		// A full round with ally2 still on the board leaves the hero at 21.
		Assert.AreEqual( 21, card.curHealth );

		GameModel.RemoveAlly( ally2 );

		GameModel.EndTurn();
		GameModel.EndTurn();
		// With the board empty, the next round heals the hero by 2, from 21 to 23.
		Assert.AreEqual( 23, card.curHealth );

		// The card is given lethal damage and an update so it leaves play, and the following round
		// must not heal again.
		testCard.Damage( 99 );
		testCard.Update( 2f );

		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.AreEqual( 23, card.curHealth );
	}

	[Test]
	public void TestStacking()
	{
		QuasaRelCard hero = new QuasaRelCard( 17, CardSet.Set0 );
		GameModel.SetHero( hero );

		QuasaRelCard card1 = new QuasaRelCard( 119, CardSet.Set0 );
		GameModel.AddHand( card1 );

		QuasaRelCard card2 = new QuasaRelCard( 119, CardSet.Set0 );
		GameModel.AddHand( card2 );

		Assert.True( card1.CanCast() );
		Assert.True( card2.CanCast() );

		// After one copy is cast and attached to the hero, the second copy reports that it can no
		// longer be cast, even though both could before.
		GameModel.Cast( card1 );

		Assert.AreEqual( 1, hero.attachedCards.Count );

		Assert.False( card2.CanCast() );
	}
}
