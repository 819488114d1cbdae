/*
 * Tests card 61. SetUp gives side 0 two allies and heroes on both sides, so from side 1
 * GetAttackTargets starts at 3 (two allies plus the hero).
 */
using SharpUnit;
using System;

public class se061_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 61;

	public override void SetUp()
	{
		GameModel.model = new GameModel ();
		this.testCard = new QuasaRelCard (CARD_NUMBER, 0);

		var card1 = new QuasaRelCard (26, 0);
		var card2 = new QuasaRelCard (26, 0);
		GameModel.AddAlly (card1);
		GameModel.AddAlly (card2);
		QuasaRelCard card23 = new QuasaRelCard (1, 0);
		GameModel.SetHero (card23);
		QuasaRelCard card24 = new QuasaRelCard (1, 1);
		GameModel.SetHero (card24);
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
	public void TestCantBeAttacked()
	{
		GameModel.SetCurSide (1);
		Assert.AreEqual (3, GameModel.GetAttackTargets (null, false).Count);
		GameModel.SetCurSide (0);
		testCard.OnCast ();
		GameModel.SetCurSide (1);
		// After the cast, side 1 sees only 1 target. It stays at 1 across two EndTurn calls and is
		// back to 3 after four, so the effect is limited in time.
		Assert.AreEqual (1, GameModel.GetAttackTargets (null, false).Count);

		GameModel.EndTurn ();
		GameModel.EndTurn ();
		Assert.AreEqual (1, GameModel.GetAttackTargets (null, false).Count);

		GameModel.EndTurn ();
		GameModel.EndTurn ();
		Assert.AreEqual (3, GameModel.GetAttackTargets (null, false).Count);
	}

	[Test]
	public void TestNewAllySummoned()
	{
		testCard.OnCast ();
		GameModel.SetCurSide (1);
		Assert.AreEqual (1, GameModel.GetAttackTargets (null, false).Count);

		var card1 = new QuasaRelCard (26, 1);
		GameModel.AddAlly (card1);
		// A new ally for side 1 does not change what side 1 can attack.
		Assert.AreEqual (1, GameModel.GetAttackTargets (null, false).Count);

	}

	[Test]
	public void TestDestroyed()
	{
		testCard.OnCast ();
		GameModel.SetCurSide (1);
		Assert.AreEqual (1, GameModel.GetAttackTargets (null, false).Count);

		testCard.Damage (99);
		// Damage(99) plus Update(3) kills the test card, which is expected to lift the restriction
		// back to 3 targets.
		testCard.Update (3);

		Assert.AreEqual (3, GameModel.GetAttackTargets (null, false).Count);

	}

}
