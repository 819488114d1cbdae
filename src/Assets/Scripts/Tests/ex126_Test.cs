/*
 * Tests the Prophecies card numbered 126, which is expected in the item row after casting.
 * TestAbility expects CheckHasSteadfast to be true for a player ally and false for an enemy ally.
 * TestWithTidalWave then casts a card numbered 93 and, after both allies update, expects both in
 * the graveyard, including the steadfast one.
 */
using SharpUnit;
public class ex126_Test : TestCase
{
    private QuasaRelCard testCard;

    public ex126_Test()
    { }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(126, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {
        QuasaRelCard heroCard = new QuasaRelCard(1, 0);
        GameModel.SetHero(heroCard);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        Assert.True(GameModel.ItemsContains(testCard));

        QuasaRelCard ally = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally);

        QuasaRelCard enemy = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemy);

        // Both allies enter play after the item, so the check covers allies added while it is
        // already present.
        Assert.True(GameModel.CheckHasSteadfast(ally));
        Assert.False(GameModel.CheckHasSteadfast(enemy));

 


    }

    [Test]
    public void TestWithTidalWave()
    {
        QuasaRelCard heroCard = new QuasaRelCard(1, 0);
        GameModel.SetHero(heroCard);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        Assert.True(GameModel.ItemsContains(testCard));

        QuasaRelCard ally = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally);

        QuasaRelCard enemy = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemy);

        Assert.True(GameModel.CheckHasSteadfast(ally));
        Assert.False(GameModel.CheckHasSteadfast(enemy));

        QuasaRelCard tidal = new QuasaRelCard(93, 0);
        
        GameModel.AddHand(tidal);
        GameModel.Cast(tidal);

        ally.Update(2f);
        enemy.Update(2f);

        // The player's ally is expected in the graveyard even though the previous check gave it
        // steadfast.
        Assert.True(GameModel.GraveyardContains(ally));
        Assert.True(GameModel.GraveyardContains(enemy)); 


 
    }

    


}
