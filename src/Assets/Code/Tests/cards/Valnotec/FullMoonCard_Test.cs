/*
 * Tests for card 117. The AI score is -100 with no friendly ally and then rises by about 0.67 per
 * ally once turns have passed. Casting it raises each friendly ally's attack by 2 and blocks enemy
 * attacks on the hero until the next EndTurn, when everything reverts. As an item it makes the
 * hero undamageable, and it stops doing so once destroyed.
 */
using System.Linq;
using SharpUnit;

public class FullMoonCard_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 117;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER, CardSet.Set0);

		// Each side's deck gets two copies of card 1 before every test.
		GameModel.AddDeck( new QuasaRelCard( 1, CardSet.Set0 ) );
		GameModel.AddDeck( new QuasaRelCard( 1, CardSet.Set0 ) );
		GameModel.AddDeck( new QuasaRelCard( 1, CardSet.Set1 ) );
		GameModel.AddDeck( new QuasaRelCard( 1, CardSet.Set1 ) );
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
	public void TestAI_ActionScore()
	{
		QuasaRelCard card = new QuasaRelCard( 1, CardSet.Set0 );
		GameModel.SetHero( card );
		QuasaRelCard foo = new QuasaRelCard( 1, CardSet.Set1 );
		GameModel.SetHero( foo );

		Assert.AreEqual( -100f, testCard.AI_ActionScore() );

		GameModel.SetCurSide( 0 );
		QuasaRelCard ally = new QuasaRelCard( 21, CardSet.Set0 );
		GameModel.AddAlly( ally );
		Assert.AreEqual( -100f, testCard.AI_ActionScore() );

		GameModel.EndTurn();
		GameModel.EndTurn();
		// Two EndTurn calls bring play back to side 0 with the new ally in place, and one ally
		// gives 0.6666667.
		Assert.AreEqual( 0.6666667f, testCard.AI_ActionScore() );

		GameModel.SetCurSide( 0 );
		QuasaRelCard ally2 = new QuasaRelCard( 21, CardSet.Set0 );
		GameModel.AddAlly( ally2 );

		GameModel.EndTurn();
		GameModel.EndTurn();

		// A second ally doubles the score to 1.333333.
		Assert.AreEqual( 1.333333f, testCard.AI_ActionScore() );
	}

	[Test]
	public void TestUse()
	{
		QuasaRelCard card = new QuasaRelCard( 17, CardSet.Set0 );
		GameModel.SetHero( card );
		QuasaRelCard foo = new QuasaRelCard( 17, CardSet.Set1 );
		GameModel.SetHero( foo );

		QuasaRelCard ally = new QuasaRelCard( 21, CardSet.Set0 );
		GameModel.AddAlly( ally );

		QuasaRelCard ally2 = new QuasaRelCard( 26, CardSet.Set0 );
		GameModel.AddAlly( ally2 );

		QuasaRelCard enemyAlly = new QuasaRelCard( 47, CardSet.Set1 );
		GameModel.AddAlly( enemyAlly );

		Assert.AreEqual( 3, ally.attack );
		Assert.AreEqual( 2, ally2.attack );
		Assert.AreEqual( 1, enemyAlly.attack );
		Assert.AreEqual( 28, card.curHealth );

		GameModel.SetCurSide( 1 );
		// Before the cast, an enemy attack with attack 1 lowers the hero from 28 to 27.
		GameModel.Attack( enemyAlly, card );
		Assert.AreEqual( 27, card.curHealth );

		GameModel.SetCurSide( 0 );
		GameModel.AddHand( testCard );
		GameModel.Cast( testCard );
		// The model update after Cast applies the effect, taking the allies from 3 and 2 attack to
		// 5 and 4.
		GameModel.Update( 5f );

		Assert.AreEqual( 5, ally.attack );
		Assert.AreEqual( 4, ally2.attack );

		GameModel.SetCurSide( 1 );
		GameModel.Attack( enemyAlly, card );
		// While the effect holds, the same attack leaves the hero at 27.
		Assert.AreEqual( 27, card.curHealth );

		GameModel.EndTurn();

		// After one EndTurn, every attack is back at its base value, and the next enemy attack
		// takes the hero to 26.
		Assert.AreEqual( 3, ally.attack );
		Assert.AreEqual( 2, ally2.attack );
		Assert.AreEqual( 1, enemyAlly.attack );

		GameModel.SetCurSide( 1 );
		GameModel.Attack( enemyAlly, card );
		Assert.AreEqual( 26, card.curHealth );
	}

	[Test]
	public void TestWithThaddeusAbility()
	{
		QuasaRelCard hero = new QuasaRelCard( 1, CardSet.Set0 );
		GameModel.SetHero( hero );
		Assert.True( hero.CanBeDamaged() );

		GameModel.AddItem( testCard );
		// Simply adding the card as an item is enough to make the hero undamageable, without any
		// cast.
		Assert.False( hero.CanBeDamaged() );

		GameModel.EndTurn();
		QuasaRelCard thaddeus = new QuasaRelCard( 53, CardSet.Set1 );
		GameModel.AddAlly( thaddeus );

		thaddeus.SetTarget( hero );
		thaddeus.OnUseAbility();
		hero.Update( 2.0f );

		// The ability of the Set1 card 53 leaves the hero at full health while the item is in
		// play.
		Assert.AreEqual( hero.maxHealth, hero.curHealth );

		testCard.DestroyCard();

		thaddeus.SetTarget( hero );
		thaddeus.OnUseAbility();
		hero.Update( 2.0f );

		// Once the item is destroyed, the same ability takes 2 health.
		Assert.AreEqual( hero.maxHealth - 2, hero.curHealth );
	}
}
