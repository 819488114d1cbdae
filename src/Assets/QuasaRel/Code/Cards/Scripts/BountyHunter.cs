/*
 * Defines a hunter attachment card. When cast, it attaches to the caster's hero. When OnDestroyed
 * reports an enemy ally that was disabled or poisoned, it gives its owner a new resource.
 */
using UnityEngine;

public class BountyHunter : SpecificCard {
	#region implemented abstract members of SpecificCard
	
	public override void Init ()
    {
        parent.cardName = "Bounty Hunter";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 2;
	}

	#endregion
	
	#region implemented abstract members of SpecificCard
	
	public override bool CanCast ()
    {
        // Casting is refused if any card already on the hero is number 53 of the Prophecies set.
        // With no attachments, the loop is skipped and casting is allowed.
        for(int i=0;i<GameModel.GetHero().attachedCards.Count;i++)
        {
            QuasaRelCard card = GameModel.GetHero().attachedCards[i];
            if(card.IsCardNumber(53, CardSet.Prophecies))
            {
                return false;
            }
        }
        return true;
	}
	
	public override void OnCast ()
	{
        GameModel.GetHero().AttachCard(parent);
	}
	
	public override void OnDestroyed(QuasaRelCard card)
	{
        if (card.ownerSide == parent.ownerSide) return;
        if (card.cardType != CardTypeEnum.Ally) return;
        // An ally that is neither disabled nor poisoned gives nothing.
        if (!card.IsDisabled() && !card.isPoisoned) return;
        GameModel.CreateResource(parent.ownerSide);
	}

	#endregion
}
