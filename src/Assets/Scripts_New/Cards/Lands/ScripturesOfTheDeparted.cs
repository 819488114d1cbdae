/*
 * Human artifact item costing 2 that starts with 1 durability. It gains durability whenever a
 * Twilight Tribe ally on its owner's side is destroyed. Its ability costs 2, needs at least 2
 * durability, draws one card for the owner and removes 2 durability. Gaining durability from
 * destroyed allies is the only way shown to reach the threshold.
 */
using UnityEngine;
using SharpUnit;

public class ScripturesOfTheDeparted : SpecificCard
{
    #region Constructors and initialization

    public ScripturesOfTheDeparted() { }

    public override void Init()
    {
        // General card info
        parent.cardName = "Scriptures of the Departed";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 2;
        parent.durability = 1;
        parent.usesDurability = true;
    }

    #endregion

    #region Equip effects

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    /// <summary>
    /// Each early return drops destroyed cards that are not allies of the owner's side with the
    /// Twilight Tribe subtype.
    /// </summary>
    public override void OnDestroyed(QuasaRelCard card)
    {
        if (card.ownerSide != parent.ownerSide)
            return;

        if (card.cardType != CardTypeEnum.Ally)
            return;

        if (card.cardSubType != CardSubTypeEnum.TwilightTribe)
            return;
        
        // UpdateDurability is called after the increment so the new value is applied. Example:
        // durability 1 plus one destroyed Twilight Tribe ally gives 2, which makes the ability
        // usable.
        parent.durability++;
        parent.UpdateDurability(false);
    }

    #endregion

    #region Ability

    public override int AbilityCost()
    {
        return 2;
    }

    public override bool CanUseAbility()
    {
        // Compares against the 2 durability that OnUseAbility removes.
        return parent.durability >= 2;
    }

    public override void OnUseAbility()
    {
        GameModel.Draw(parent.ownerSide);

        // Two separate decreases remove 2 durability per use. Example: from 2, one use draws a
        // card and leaves 0.
        parent.DecreaseDurability();
        parent.DecreaseDurability();
    }

    #endregion
}

#region Unit Tests

public class ScripturesOfTheDepartedTest : TestCase
{
    QuasaRelCard testCard;

    public ScripturesOfTheDepartedTest() { }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(122, CardSet.Lands, 0);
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
