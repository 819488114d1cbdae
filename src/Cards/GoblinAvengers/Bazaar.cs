/*
 * Sets up a common neutral artifact item costing 2 that joins the items when cast, then makes the
 * current side draw at turn start and the other side draw at turn end.
 */
using UnityEngine;
using SharpUnit;

public class Bazaar  : SpecificCard
{        
	public Bazaar() 
	{
	}
    public override void Init()
	{
		parent.cardName = "Bazaar";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 2;
	}

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override void OnTurnStart()
    {
        GameModel.Draw(GameModel.CurSide());
    }

    public override void OnTurnEnd()
    {
        // Subtracting from 1 swaps side 0 and side 1, so this draw goes to the side whose turn is
        // not current.
        GameModel.Draw(1 - GameModel.CurSide());
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent); 
    }
}
