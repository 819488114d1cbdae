/// <summary>
/// Human attachment ability costing 2 that is placed on one friendly ally and reduces damage to
/// that ally by 1. StartTargeting clears earlier targets, and OnCast links the card both ways
/// through attachedTo and AttachCard.
/// </summary>
public class ReinforcedArmor : SpecificCard
{
	public ReinforcedArmor ()
	{

	}
	
	public override void Init ()
	{
		
		parent.cardName = "Reinforced Armor";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		
		parent.castCost = 2;
	}
	
	public override int NumberOfTargets ()
	{
		return 1;
	}
	
	public override void StartTargeting ()
	{
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}

	public override System.Collections.Generic.List<QuasaRelCard> GetTargets ()
	{
		return GetTargets_FriendlyAllies_ForAttachment();
	}
	
	public override void OnCast ()
	{
		QuasaRelCard target = targets[0];
		parent.attachedTo = targets[0];
		target.AttachCard(parent);
	}
	
	public override int GetDamageReduction (QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		// A flat 1 whatever the damage amount, attacker or damage type; any card other than the
		// attached one gets 0.
		if (check == parent.attachedTo)
		{
			return 1;
		}
		
		return 0;
	}
}
