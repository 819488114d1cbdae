/*
 * Defines a hunter attachment costing 4 that goes onto the caster's hero. It draws its owner a
 * card whenever OnDestroyed reports one of that owner's Item cards.
 */
using UnityEngine;

public class Survivalist : SpecificCard {
	#region implemented abstract members of SpecificCard
	
	public override void Init ()
    {
        parent.cardName = "Survivalist";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 4;
	}

	public override void OnCast()
	{
        GameModel.GetHero().AttachCard(parent);
	}

	public override bool CanCast()
	{
        return CanCastAttachmentOnHero();
	}

	public override void OnDestroyed(QuasaRelCard card)
	{
        // Non-item cards and enemy items are ignored.
        if (card.cardType != CardTypeEnum.Item) return;
        if (card.ownerSide != parent.ownerSide) return;
        GameModel.Draw(parent.ownerSide);
	}
	#endregion
}
