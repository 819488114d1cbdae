/*
 * Face-down hunter trap kept in the item area. It fires when the opponent, on their own turn,
 * summons an ally costing 5 or more. If that ally is alive on the board, lacks steadfast and its
 * owner's hand has room, it returns to that hand carrying this trap. Either way, the trap's owner
 * draws and the trap damages itself.
 */
using UnityEngine;

public class RollingBoulders : SpecificCard
{
	public RollingBoulders()
	{
	}

	public override void Init()
	{
		parent.cardName = "Rolling Boulders";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Trap;
		parent.castCost = 3;
		parent.isPlayedFaceDown = true;
	}
	
	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}
		
	public override void OnSummoned(QuasaRelCard card)
	{
		// Only springs during the opponent's turn.
		if(GameModel.CurSide() == parent.ownerSide)
		{
			return;
		}
		
		// Stays idle once the trapTriggered flag is already set.
		if(GameModel.gameData.trapTriggered)
		{
			return;
		}
		
		if(card.ownerSide != parent.ownerSide && card.castCost >= 5 && card.cardType == CardTypeEnum.Ally)
		{
			if(card.curHealth > 0 && GameModel.AlliesContains(card))
			{
				if(!GameModel.CheckHasSteadfast(card) && GameModel.HandCount(card.originalOwner) < GameModel.MaxHandSize(card.originalOwner))
				{
					card.RemoveAttachCards();
					GameModel.RemoveAlly(card);
					// The original owner is restored before AddHand, so the card lands in that
					// player's hand.
					card.ownerSide = card.originalOwner;
					GameModel.AddHand(card);
					card.ResetCard();
					
					GameModel.RemoveItem(parent);
					card.AttachCard(parent);
				}

				GameModel.Draw(parent.ownerSide);
				// The draw, the 99 self-damage and TriggerTrap run even when the bounce was
				// refused.
				parent.Damage(99);
				GameModel.TriggerTrap(parent);
			}
		}
	}
}
