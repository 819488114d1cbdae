using UnityEngine;
using System.Collections.Generic;

public class ALegendRises : SpecificCard {
	public ALegendRises()
	{
		
	}
	
	// Override this method to initialize this card
	public override void Init()
	{
		// Card info
		parent.cardName = "A Legend Rises";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		
		// Card type
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 4;
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
		return GetTargets_FriendlyAllies_ForAttachment();
	}
	
	public override bool CanCast()
	{
		if( GetTargets().Count == 0 )
			return false;
		
		for(int i = 0; i < GameModel.AlliesCount(); i++)
		{
			QuasaRelCard ally = GameModel.GetAlly(i);
			for(int j = 0; j < ally.attachedCards.Count; j++)
			{
				QuasaRelCard attached = ally.attachedCards[j];
				if( attached.cardNumber == parent.cardNumber && attached.cardSet == parent.cardSet) // You already have this card on your ally
					return false;
			}
		}
		
		return true;
	}
	
	public override void StartTargeting()
	{
		targets.Clear();
		
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override void OnCast()
	{
		targets[0].AttachCard(parent);
		targets[0].UpdateAttack();
		targets[0].UpdateHealth();
	}
	
	public override int GetAttackValueChange(QuasaRelCard card)
	{
		if( card != parent.attachedTo ) // Not the card this one is attached to
			return 0;
		
		return 2;
	}
	
	public override int GetHealthValueChange(QuasaRelCard card)
	{
		if( card != parent.attachedTo ) // Not the card this one is attached to
			return 0;
		
		return 1;
	}
	
	public override bool CheckImmuneToEnemyAttachments( QuasaRelCard check )
	{
		if( check != parent.attachedTo ) // Not the card this one is attached to
			return false;
		
		return true;
	}
}
