/*
 * Tests card 64's cast condition and effect. GameModel.SetCurSide switches the acting side, so
 * enemy items and the enemy hero's attack can be checked from the right side.
 */
using SharpUnit;

public class se064_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 64;

	public override void SetUp()
	{
		GameModel.model = new GameModel ();
		this.testCard = new QuasaRelCard (CARD_NUMBER, 0);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestCheckCanCast()
	{
		Assert.False (testCard.CanCast ());
		QuasaRelCard card63 = new QuasaRelCard(63, 1);
		GameModel.AddItem (card63);
		GameModel.SetCurSide (0);
		Assert.AreEqual (1, GameModel.EnemyItemsCount ());
		// One enemy item is counted, yet the cast stays blocked. A bare enemy item is not enough;
		// CanCast is expected true only once card 184 is added.
		Assert.False (testCard.CanCast ());
		QuasaRelCard card184 = new QuasaRelCard(184, 1);
		GameModel.SetCurSide (1);
		GameModel.AddItem (card184);
		GameModel.SetCurSide (0);
		Assert.True (testCard.CanCast ());
	}

	[Test]
	public void TestCasted()
	{
		QuasaRelCard card21 = new QuasaRelCard (21, 0);
		GameModel.AddAlly (card21);
		GameModel.SetCurSide (1);
		QuasaRelCard card1 = new QuasaRelCard(1, 1);
		GameModel.SetHero (card1);
		Assert.False (card1.CanAttack ());

		QuasaRelCard card184 = new QuasaRelCard(184, 1);
		GameModel.AddHand (card184);
		GameModel.Cast (card184);

		// Casting card 184 on side 1 lets that side's hero attack.
		Assert.True (card1.CanAttack ());
		GameModel.SetCurSide (0);
		testCard.SetTarget (card184);
		testCard.OnCast ();
		// The cast is made from side 0, then side 1 is restored for Update(5) and the CanAttack
		// check. The hero is expected unable to attack once card 184 is gone.
		GameModel.SetCurSide (1);
		card184.Update (5);
		Assert.False (card1.CanAttack ());
	}

}
