using UnityEngine;

using SharpUnit;

public class se090_Test : TestCase
{
	private QuasaRelCard testCard;
    
    static int CARD_NUMBER = 90;
    public se090_Test()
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
		// Without this card in play, the enemy hand cannot be viewed.
		Assert.AreEqual(false, GameModel.CanViewEnemyHand());
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		Assert.AreEqual(true, GameModel.CanViewEnemyHand());
		// die	
		testCard.Damage(99);
		testCard.Update(2f);
		Assert.AreEqual(false, GameModel.CanViewEnemyHand());
    }
}
