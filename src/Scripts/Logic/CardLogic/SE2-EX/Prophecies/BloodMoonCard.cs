/*
 * Defines the Blood Moon support card and a test of its extra draws. Casting resets a turn counter
 * and puts the card among its owner's items. Each turn start advances the counter, and the card
 * destroys itself on the third. Each turn end draws one extra card for the owner unless the
 * current hero has stealth.
 */
using SharpUnit;

public class BloodMoonCard_Test : TestCase
{
    QuasaRelCard testCard;

    public BloodMoonCard_Test() {}

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(81, CardSet.Prophecies, 0);
    }
    public override void TearDown() {}


    [Test]
    public void TestDrawAdditionalCard()
    {
        QuasaRelCard hero = new QuasaRelCard(18, 0);
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero);
        GameModel.SetHero(enemyHero);
        hero.shadowEnergy = 10;

        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));

        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));

        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));

        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        GameModel.Update(5);

        int cardsInHand = GameModel.HandCount();
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Update(5);
        // After each pair of turns the hand has grown by two, which includes the extra draw from
        // OnTurnEnd.
        Assert.AreEqual(cardsInHand+2, GameModel.HandCount());
        cardsInHand = GameModel.HandCount();
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Update(5);
        Assert.AreEqual(cardsInHand+2, GameModel.HandCount());
        cardsInHand = GameModel.HandCount();

        GameModel.Cast(hero);
        Assert.True(GameModel.CheckHasStealth(hero));
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Update(5);
        // With the hero's stealth active, the extra draw is skipped, so the hand grows by only
        // one.
        Assert.AreEqual(cardsInHand+1, GameModel.HandCount());
        cardsInHand = GameModel.HandCount();
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Update(5);
        // By this point the counter has reached its third turn start and the card has been
        // destroyed.
        Assert.True(GameModel.GraveyardContains(testCard));
        Assert.AreEqual(cardsInHand+1, GameModel.HandCount());
        cardsInHand = GameModel.HandCount();
    }
}

public class BloodMoonCard : SpecificCard
{
    /// <summary>
    /// Counts turn starts since the card was cast. OnCast resets it, so a card that is cast again
    /// starts from zero.
    /// </summary>
    int turnCount;
    public BloodMoonCard() {}

    public override void Init()
    {
        parent.cardName = "Blood Moon";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Valnotec;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;
        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override void OnCast() 
    {
        turnCount = 0;
        GameModel.AddItem(parent);
    }

    public override void OnTurnStart()
    {
        turnCount++;
        // On the third counted turn start, the card deals 99 damage to itself to leave play.
        if(turnCount == 3)
        {
            parent.Damage(99);
        }
    }

    public override void OnTurnEnd()
    {
		// Draws one extra card for the card's owner at each turn end, but only while the current
		// hero lacks stealth.
		if(GameModel.CheckHasStealth(GameModel.GetHero()) == false)
        {
            GameModel.Draw(parent.ownerSide);
        }
    }

}
