/*
 * Tests for card 121 covering how its AI score depends on enemy ally health and own hero health,
 * and a cast that clears allies on both sides and costs the own hero 5 health.
 */
using SharpUnit;

public class EnergyDischargeCard_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 121;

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
	public void TestAI_ActionScore()
	{
		QuasaRelCard hero = new QuasaRelCard( 20, CardSet.Set0 );
		GameModel.SetHero( hero );
		Assert.AreEqual( 28, hero.curHealth );

		QuasaRelCard enemy = new QuasaRelCard( 21, CardSet.Set1 );
		GameModel.AddAlly( enemy );
		QuasaRelCard enemy2 = new QuasaRelCard( 26, CardSet.Set1 );
		GameModel.AddAlly( enemy2 );
		Assert.AreEqual( 4, enemy.curHealth );
		Assert.AreEqual( 3, enemy2.curHealth );

		// The expected -23.6 is (4 + 3) / 5 - 25: the two Set1 allies' current health summed,
		// divided by 5, minus 25.
		Assert.AreEqual( -23.6f, testCard.AI_ActionScore() );

		hero.Damage( 25 );
		Assert.AreEqual( 3, hero.curHealth );
		// With the hero at 3 health, which is at or below 5, the score becomes -1000 regardless of
		// the enemy allies.
		Assert.AreEqual( -1000f, testCard.AI_ActionScore() );
	}

	[Test]
	public void TestUse()
	{
		QuasaRelCard hero = new QuasaRelCard( 20, CardSet.Set0 );
		GameModel.SetHero( hero );
		QuasaRelCard heroEnemy = new QuasaRelCard( 1, CardSet.Set1 );
		GameModel.SetHero( heroEnemy );

		QuasaRelCard playerCard = new QuasaRelCard( 21, CardSet.Set0 );
		GameModel.AddAlly( playerCard );

		QuasaRelCard enemy = new QuasaRelCard( 21, CardSet.Set1 );
		GameModel.AddAlly( enemy );
		QuasaRelCard enemy2 = new QuasaRelCard( 21, CardSet.Set1 );
		GameModel.AddAlly( enemy2 );

		Assert.AreEqual( 28, hero.curHealth );

		GameModel.SetCurSide( 0 );
		playerCard.AttachCard( testCard );
		testCard.SetTarget( playerCard );
		testCard.OnCast();

		// Each card is stepped twice before its side's count is read, and the asserts expect both
		// enemies and then the player ally to be gone after those steps.
		enemy.Update( 7 );
		enemy2.Update( 7 );
		enemy.Update( 6 );
		enemy2.Update( 6 );
		Assert.AreEqual( 0, GameModel.EnemyAlliesCount() );
		playerCard.Update( 7 );
		playerCard.Update( 6 );
		Assert.AreEqual( 0, GameModel.AlliesCount() );

		hero.Update( 8 );
		// 28 - 5 = 23: the hero's own cost shows up only after its own update.
		Assert.AreEqual( 23, hero.curHealth );
	}
}
