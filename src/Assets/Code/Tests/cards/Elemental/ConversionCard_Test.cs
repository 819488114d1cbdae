/*
 * Checks that card 122 keeps its number and that, attached to a friendly ally and cast on it, one
 * hero update leaves that ally at 0 health and brings the damaged hero from 25 back to 28.
 */
using SharpUnit;

public class ConversionCard_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 122;

	public override void SetUp()
	{
		// Each SetUp replaces the static model, so heroes and allies from an earlier test do not
		// carry over.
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
		QuasaRelCard card = new QuasaRelCard( 20, CardSet.Set0 );
		GameModel.SetHero( card );

		QuasaRelCard card2 = new QuasaRelCard( 50, CardSet.Set0 );
		GameModel.AddAlly( card2 );

		Assert.AreEqual( 4, card2.curHealth );

		Assert.AreEqual( 28, card.curHealth );
		card.Damage( 3 );
		Assert.AreEqual( 25, card.curHealth );

		card2.AttachCard( testCard );
		testCard.SetTarget( card2 );
		testCard.OnCast();

		card.Update( 5f );

		Assert.AreEqual( 28, card.curHealth );
		Assert.AreEqual( 0, card2.curHealth );
	}
}
