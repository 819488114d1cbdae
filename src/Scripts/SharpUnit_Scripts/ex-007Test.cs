/*
 * Tests for card 7. One test checks its steadfast status. Another checks that its ability can
 * target a card in the graveyard and removes that card from the graveyard. The last checks that
 * the graveyard card stays there when card 44 is cast on the following turn.
 */
using SharpUnit;

public class SpiritWarden_Test : TestCase
{
    private QuasaRelCard testCard;

    public SpiritWarden_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(7, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    { }

    [Test]
    public void TestHasSteadfast()
    {
        GameModel.AddAlly(testCard);

        Assert.True(GameModel.CheckHasSteadfast(testCard));
        // The second identical call asserts that checking steadfast has no side effect that
        // changes the answer.
        Assert.True(GameModel.CheckHasSteadfast(testCard));
    }

    [Test]
    public void TestAbility()
    {
        GameModel.AddAlly(testCard);
        // MakeReadied is needed so the ability can be used straight after AddAlly.
        testCard.MakeReadied();

        QuasaRelCard card = new QuasaRelCard(21, 1);
        GameModel.AddGraveyard(card);

        // A card in the graveyard must appear among the ability's targets before it is used.
        Assert.True(testCard.GetAbilityTargets().Contains(card));

        GameModel.Cast(testCard);
        testCard.SetTarget(card);
        testCard.OnUseAbility();

        Assert.False(GameModel.GraveyardContains(card));
    }

    [Test]
    public void TestWithUndyingBond()
    {
        QuasaRelCard cardTwo = new QuasaRelCard(44, CardSet.Prophecies, 1);
        GameModel.AddHand(cardTwo);

        QuasaRelCard card = new QuasaRelCard(21, 1);
        GameModel.AddGraveyard(card);

        QuasaRelCard testCard2 = new QuasaRelCard(21, 1);
        // A second card also sits in the graveyard, so that card is not its only occupant.
        GameModel.AddGraveyard(testCard2);

        GameModel.AddAlly(testCard);
        GameModel.EndTurn();

        // Card 44 is cast after EndTurn and lands in items, while card stays in the graveyard and
        // never reaches the hand.
        GameModel.Cast(cardTwo);
        Assert.True(GameModel.ItemsContains(cardTwo));
        Assert.False(GameModel.HandContains(card));
        Assert.True(GameModel.GraveyardContains(card));
    }
}
