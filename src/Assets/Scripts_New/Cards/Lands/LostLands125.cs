/*
 * Sets up a common ability card costing 1 that no side can use and that has no subtype. Init only
 * assigns parent's card info, and the paired test class builds the card in SetUp.
 */
using UnityEngine;
using SharpUnit;

public class LostLands125 : SpecificCard
{
    #region Constructors and initialization

    public LostLands125() { }

    public override void Init()
    {
        // General card info
        parent.cardName = "Lost Lands 125";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Unusable;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.None;
        parent.castCost = 1;
    }

    #endregion
}

#region Unit Tests

public class LostLands125Test : TestCase
{
    QuasaRelCard testCard;

    public LostLands125Test() { }

    public override void SetUp()
    {
        // Swaps in a new static GameModel before building the card, so the test starts from a new
        // game model.
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(125, CardSet.Lands, 0);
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
