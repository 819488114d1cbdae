/*
 * Implements a face-down hunter trap item. When the enemy summons an ally costing 3 or less on its
 * own turn, the trap removes that ally from the game and then removes itself. A Steadfast ally
 * survives, but the trap is still spent and recorded as triggered.
 */
using UnityEngine;

public class SnareTrap : SpecificCard {
	#region implemented abstract members of SpecificCard
	
	public override void Init ()
    {
        parent.cardName = "Snare Trap";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Trap;
        parent.castCost = 2;
        parent.isPlayedFaceDown = true;
	}

	#endregion
	
	#region implemented abstract members of SpecificCard
	
	public override void OnCast ()
	{
        GameModel.AddItem(parent);
	}

	#endregion
	
	#region implemented abstract members of SpecificCard

	public override void OnSummoned(QuasaRelCard card)
	{
        // Ignores cards summoned already, summons during the trap owner's turn, and cases where a
        // trap has already fired.
        if (card.summonedAlready) return;
        if (GameModel.CurSide() == parent.ownerSide) return;
        if (GameModel.gameData.trapTriggered) return;

        // The ally must still have health and be in the allies list, so an ally removed by an
        // earlier effect is not targeted.
        if (
            card.ownerSide != parent.ownerSide &&
            card.castCost <= 3 &&
            card.cardType == CardTypeEnum.Ally &&
            card.curHealth > 0 && GameModel.AlliesContains(card))
        {
            if (!GameModel.CheckHasSteadfast(card))
                GameModel.RemoveFromTheGame(card);
            GameModel.RemoveFromTheGame(parent);
            GameModel.TriggerTrap(parent);
        }
	}

	#endregion
}
