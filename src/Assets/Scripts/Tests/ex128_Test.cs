/*
 * Tests the Prophecies card numbered 128 with three enemy-side deck cards and one player deck
 * card. Casting it should let the enemy's top card be viewed, which was not allowed before.
 * Casting it again should discard one enemy deck card, leaving 2.
 */
using SharpUnit;
public class ex128_Test : TestCase
{
    private QuasaRelCard testCard;

    public ex128_Test()
    { }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(128, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {
        QuasaRelCard heroCard = new QuasaRelCard(1, 0);
        GameModel.SetHero(heroCard);
        QuasaRelCard enemyHeroCard = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHeroCard);

        QuasaRelCard target = new QuasaRelCard(21, 1);
        
        GameModel.AddDeck(target);

        QuasaRelCard target2 = new QuasaRelCard(21, 1);
        GameModel.AddDeck(target2);

        QuasaRelCard target3 = new QuasaRelCard(21, 1);
        GameModel.AddDeck(target3);


        GameModel.AddDeck(new QuasaRelCard(21, 0));

        Assert.False(GameModel.CanViewEnemyTopCard());

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        Assert.True(GameModel.CanViewEnemyTopCard());

        GameModel.Cast(testCard);

        Assert.AreEqual(2, GameModel.EnemyDeckCount());
        // target3 was added last, so the discarded card is expected to be the last one added to
        // the enemy deck.
        Assert.True(GameModel.GraveyardContains(target3));

      


    }


 

    

}
