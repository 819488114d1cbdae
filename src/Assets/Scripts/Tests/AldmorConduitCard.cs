/*
 * Defines a neutral artifact, paid with shadow energy and usable by anyone, that goes to the item
 * row when cast and offers a draw ability costing 1.
 */
using UnityEngine;

public class AldmorConduitCard : SpecificCard
{

    public AldmorConduitCard()
    {

    }
    override public void Init()
    {
        parent.cardName = "Aldmor Conduit";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 3;

        parent.usesShadowEnergy = true;
        parent.usableByAnyone = true;
    }

    override public bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    override public void OnCast()
    {
        GameModel.AddItem(parent);
    }


    override public int AbilityCost()
    {
        return 1;
    }

    public override bool CanUseAbility()
    {
        // This is true only when the deck still has a card and the hand is below its maximum size.
        return GameModel.DeckCount() > 0 && GameModel.HandCount() < GameModel.MaxHandSize();
    }

    override public void OnUseAbility()
    {
        GameModel.Draw(GameModel.CurSide());
    }

}
