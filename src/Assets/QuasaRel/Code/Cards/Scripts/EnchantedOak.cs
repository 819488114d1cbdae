/*
 * Implements a face-down hunter trap item. When an opponent casts an Ability card, as opposed to
 * using an activated ability, the trap cancels the cast and returns the card to its original
 * owner's hand. It then damages itself and is recorded as triggered. OnCast places it among the
 * items, and OnBeforeCardCast does the reacting.
 */
using UnityEngine;

public class EnchantedOak : SpecificCard {
	#region implemented abstract members of SpecificCard
	
	public override void Init ()
    {
        parent.cardName = "Enchanted Oak";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Trap;
        parent.isPlayedFaceDown = true;
        parent.castCost = 2;
	}
	
	public override bool CanCast()
	{
        return true;
	}
	
	public override void OnCast()
	{
        GameModel.AddItem(parent);
	}
	
	public override void OnBeforeCardCast(QuasaRelCard card, bool isAbility)
	{
        // It does nothing if the cast is already cancelled or a trap has already fired, so only
        // one trap answers a cast.
        if (GameModel.gameData.cancelCast) return;
        if (card.ownerSide == parent.ownerSide) return;
        if (card.cardType != CardTypeEnum.Ability || isAbility) return;
        if (GameModel.gameData.trapTriggered) return;

        if (CanReturnToOwnersHand(card))
        {
            GameModel.gameData.cancelCast = true;
            card.ClearTargets();
            // Ownership is reset before AddHand so the card goes back to the player who originally
            // owned it.
            card.ownerSide = card.originalOwner;
            GameModel.AddHand(card);
            if (card.cardSubType == CardSubTypeEnum.Attachment) GameModel.gameData.numAttachmentsSummonedThisTurn++;
            // The trap damages itself by 99 after firing, then TriggerTrap records it.
            parent.Damage(99);
            GameModel.TriggerTrap(parent);
        }
	}

	#endregion
}
