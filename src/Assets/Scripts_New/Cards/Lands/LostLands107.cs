/*
 * Sets up an unusable common ability card with no subtype and a cast cost of 1. Only the general
 * fields on parent are filled in, and the test class builds the card from the Lands set in SetUp.
 */
using UnityEngine;
using SharpUnit;

public class LostLands107 : SpecificCard
{
    #region Constructors and initialization

    public LostLands107() { }

    public override void Init()
    {
        // General card info
        parent.cardName = "Lost Lands 107";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Unusable;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.None;
        parent.castCost = 1;
    }

    #endregion
}

#region Unit Tests

public class LostLands107Test : TestCase
{
    QuasaRelCard testCard;

    public LostLands107Test() { }

    public override void SetUp()
    {
        // A new GameModel replaces the static one before the card is made, so the card's state
        // does not depend on an earlier test.
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(107, CardSet.Lands, 0);
    }
    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestAbility()
    {

    }
}

#endregion
