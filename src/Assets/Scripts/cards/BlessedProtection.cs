/*
 * Attaches to a friendly ally and reduces the non-combat damage that ally takes by the number of
 * cards attached to it, capped at the damage itself. Targeting reuses the shared friendly-ally
 * attachment list, and CanCast only needs that list to be non-empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlessedProtection : SpecificCard {
	public BlessedProtection()
	{
		
	}
	
	// Override this method to initialize this card
	public override void Init()
	{
		// Card info
		parent.cardName = "Blessed Protection";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		
		// Card type
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override void StartTargeting()
	{
		targets.Clear();
		
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
		return GetTargets_FriendlyAllies_ForAttachment();
	}
	
	public override bool CanCast()
	{
		if( GetTargets().Count > 0 )
			return true;
		
		return false;
	}
	
	public override void OnCast()
	{
		targets[0].AttachCard(parent);
	}
	
	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if( check != parent.attachedTo ) // Not the card this one is attached to
			return 0;
		
		if( isCombatDamage ) // Doesn't reduce combat damage
			return 0;
		
		// Reduction equals the attached-card count, capped at the incoming damage: 3 attached and
		// 2 damage gives 2; 1 attached and 2 damage gives 1.
		int count = parent.attachedTo.AttachedCardsCount();
		if( count < damage )
			return count;
		
		return damage;
	}
}
