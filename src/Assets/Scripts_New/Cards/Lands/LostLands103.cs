/*
 * Sets up a common ability card with no subtype that no side can use and that costs 1. Init only
 * writes these fields on parent, with no targeting or effects, and the test class builds the card
 * in SetUp.
 */
using UnityEngine;
using SharpUnit;

public class LostLands103 : SpecificCard
{
    #region Constructors and initialization

    public LostLands103() { }

    public override void Init()
    {
        // General card info
        parent.cardName = "Lost Lands 103";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Unusable;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.None;
        parent.castCost = 1;
    }

    #endregion
}

#region Unit Tests

public class LostLands103Test : TestCase
{
    QuasaRelCard testCard;

    public LostLands103Test() { }

    public override void SetUp()
    {
        // Resets the static GameModel.model to a new instance first, because the QuasaRelCard is
        // built against the shared game model.
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(103, CardSet.Lands, 0);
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
