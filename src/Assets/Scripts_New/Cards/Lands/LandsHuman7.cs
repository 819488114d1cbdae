/*
 * Sets up a common, unusable artifact item costing 2 that uses durability and starts with 1. Init
 * only writes these fields on parent and adds no abilities, and the paired test class builds the
 * card in SetUp.
 */
using UnityEngine;
using SharpUnit;

public class LandsHuman7 : SpecificCard
{
    #region Constructors and initialization

    public LandsHuman7() { }

    public override void Init()
    {
        // General card info
        parent.cardName = "Lands Human 7";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Unusable;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 2;
        parent.durability = 1;
        parent.usesDurability = true;
    }

    #endregion
}

#region Unit Tests

public class LandsHuman7Test : TestCase
{
    QuasaRelCard testCard;

    public LandsHuman7Test() { }

    public override void SetUp()
    {
        // Puts a new GameModel in the static model field before the card is built, so the test
        // does not reuse game state from an earlier test.
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(127, CardSet.Lands, 0);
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
