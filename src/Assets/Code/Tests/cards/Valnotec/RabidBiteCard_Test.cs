/*
 * Tests for card 118 cast on an enemy ally. The expected results are that the enemy hero loses
 * health equal to that ally's attack, while the ally, the player ally and the ally's attachments
 * are untouched. The ally is disabled after the following turn ends and usable again after two
 * more EndTurn calls. A disabled ally deals no damage back when attacked.
 */
using System;
using System.Linq;
using SharpUnit;

public class RabidBiteCard_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 118;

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
	public void TestOnlyOneEnemyAlly()
	{
		QuasaRelCard card = new QuasaRelCard( 17, CardSet.Set0 );
		GameModel.SetHero( card );
		QuasaRelCard foo = new QuasaRelCard( 1, CardSet.Set1 );
		GameModel.SetHero( foo );

		GameModel.AddDeck( new QuasaRelCard( 21, CardSet.Set0 ) );
		GameModel.AddDeck( new QuasaRelCard( 21, CardSet.Set0 ) );
		GameModel.AddDeck( new QuasaRelCard( 21, CardSet.Set0 ) );
		GameModel.AddDeck( new QuasaRelCard( 21, CardSet.Set1 ) );
		GameModel.AddDeck( new QuasaRelCard( 21, CardSet.Set1 ) );
		GameModel.AddDeck( new QuasaRelCard( 21, CardSet.Set1 ) );

		QuasaRelCard playerCard = new QuasaRelCard( 47, CardSet.Set0 );
		GameModel.AddAlly( playerCard );

		QuasaRelCard enemyCard = new QuasaRelCard( 21, CardSet.Set1 );
		GameModel.AddAlly( enemyCard );

		GameModel.EndTurn();
		GameModel.EndTurn();

		testCard.SetTarget( enemyCard );
		testCard.OnCast();

		// The two updates let the effect finish before the state is checked.
		testCard.Update( 20 );
		testCard.Update( 5 );

		Assert.AreEqual( enemyCard.maxHealth, enemyCard.curHealth );
		// The damage goes to the enemy hero, foo, and equals enemyCard.attack, while enemyCard
		// itself stays at full health.
		Assert.AreEqual( foo.maxHealth - enemyCard.attack, foo.curHealth );
		Assert.AreEqual( playerCard.maxHealth, playerCard.curHealth );
		Assert.AreEqual( 0, enemyCard.attachedCards.Count );

		GameModel.EndTurn();
		// After one EndTurn and a model update, the enemy ally is disabled, and two more EndTurn
		// calls lift the disable without leaving any card attached.
		GameModel.Update( 5 );

		Assert.True( enemyCard.IsDisabled() );

		GameModel.EndTurn();
		GameModel.EndTurn();

		Assert.False( enemyCard.IsDisabled() );
		Assert.AreEqual( 0, enemyCard.attachedCards.Count );
	}

	[Test]
	public void TestCantDefend()
	{
		QuasaRelCard playerCard = new QuasaRelCard( 21, CardSet.Set0 );
		GameModel.AddAlly( playerCard );
		// Both attacks are set to 1, so the hero loss and any damage dealt back are each exactly
		// 1.
		playerCard.attack = 1;

		QuasaRelCard foo = new QuasaRelCard( 1, CardSet.Set1 );
		GameModel.SetHero( foo );

		QuasaRelCard enemyCard = new QuasaRelCard( 21, CardSet.Set1 );
		GameModel.AddAlly( enemyCard );
		enemyCard.attack = 1;
		// The enemy ally is readied here, without any EndTurn call.
		enemyCard.MakeReadied();

		testCard.SetTarget( enemyCard );
		testCard.OnCast();
		Assert.AreEqual( foo.maxHealth - 1, foo.curHealth );
		// The cast starts a disable countdown above zero on the target at once.
		Assert.True( enemyCard.disabledCountdown > 0 );

		testCard.Update( 20 );

		// The player ally attacking the disabled card stays at max health, so nothing is dealt
		// back.
		GameModel.Attack( playerCard, enemyCard );
		Assert.AreEqual( playerCard.maxHealth, playerCard.curHealth );
	}
}
