/*
 * Implements a priest attachment that is cast onto one friendly ally. In combat between that ally
 * and an enemy, the opponent takes one Magic and one Fire damage from the ally. GetDamageReduction
 * cancels all Fire damage to the carrier. CanCast reuses GetTargets, so the card cannot be cast
 * without a friendly ally to attach to.
 */
using UnityEngine;
using System.Collections.Generic;

public class SacredFireWalker : SpecificCard {
	#region implemented abstract members of SpecificCard
	
	public override void Init ()
    {
        parent.cardName = "Sacred Fire Walker";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 3;
	}


	public override bool CanCast()
	{
        return GetTargets().Count > 0;
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
        return GetTargets_FriendlyAllies_ForAttachment();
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
	
	public override void OnCast()
	{
        targets[0].AttachCard(parent);
	}
	
	public override void OnEnterCombat(QuasaRelCard attacker, QuasaRelCard target)
	{
        if (target.ownerSide == attacker.ownerSide) return; // Not combat with enemies made simple
        // Whichever side the carrier is on, the other combatant takes both hits, and the carrier
        // is passed as the damage source in both branches.
        if (attacker == parent.attachedTo)
        {
            target.Damage(1, 0f, attacker, false, false, AttackTypeEnum.Magic);
            target.Damage(1, 0f, attacker, false, false, AttackTypeEnum.Fire);
        }
        else if (target == parent.attachedTo)
        {
            attacker.Damage(1, 0f, target, false, false, AttackTypeEnum.Magic);
            attacker.Damage(1, 0f, target, false, false, AttackTypeEnum.Fire);
        }
	}
	
	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
        if (check != parent.attachedTo) return 0;
        // Damage types other than Fire pass through unreduced.
        if (damageType != AttackTypeEnum.Fire) return 0;
        // The reduction always exceeds the damage. For example, 3 Fire damage gives a reduction of
        // 102, so the hit is fully absorbed.
        return damage + 99;
	}

	#endregion
}
