/*
 * Hero card script whose 3-energy ability gives the parent's weapon 2 durability and, through
 * GetAttackValueChange, 2 attack. The attack bonus lives in abilityTarget: OnUseAbility sets it
 * and OnTurnStart clears it and refreshes the weapon. OnTurnEnd drops it early if the parent no
 * longer holds that weapon.
 */
using System.Collections.Generic;
using UnityEngine;

public class GwennethTruesightCard : SpecificCard
{
	/// <summary>
	/// Weapon that currently receives the +2 attack, or null when no bonus is active.
	/// </summary>
	private QuasaRelCard abilityTarget;

	public GwennethTruesightCard() : base(){}

	public override void Init ()
	{
		parent.cardName = "Gwenneth Truesight";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.universal;
		parent.cardType = CardTypeEnum.Hero;		
		parent.maxHealth = 28;
		parent.usesShadowEnergy = true;
		abilityTarget = null;
	}

	public override int AbilityCost ()
	{
		return 3;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	public override List<QuasaRelCard> GetAbilityTargets ()
	{
		List<QuasaRelCard> t = new List<QuasaRelCard>();

		QuasaRelCard weapon = GameModel.GetWeapon(this.parent);

		if(weapon != null && weapon.canGainBonus && weapon.cardScript.CanBeTargeted(weapon, parent))
			t.Add(weapon);

		return t;
	}

	public override void StartTargeting ()
	{
		MoveToCastPosition();
		targets.Clear();
		MoveCameraToPlayer();
	}

	public override bool CanUseAbility ()
	{
		return GetAbilityTargets().Count > 0;
	}

	public override void OnSummoned (QuasaRelCard card)
	{
		// Attack is refreshed only for weapons summoned on the parent's side.
		if(card.cardSubType == CardSubTypeEnum.Weapon && card.ownerSide == parent.ownerSide)
			card.UpdateAttack();
	}

	public override int GetAttackValueChange (QuasaRelCard card)
	{
		if(abilityTarget == card && card.cardSubType == CardSubTypeEnum.Weapon)
			return 2;
		return 0;
	}

	public override void OnUseAbility ()
	{
		// This is set before UpdateAttack so that GetAttackValueChange already returns 2 for this
		// weapon when its attack is refreshed.
		abilityTarget = targets[0];
		DoEffect("sfx/PriestBuff", targets[0], 3.0f);
		targets[0].UpdateAttack();

		targets[0].durability += 2;
		targets[0].UpdateDurability(false);
	}

	public override void OnTurnStart ()
	{
		if(abilityTarget != null)
		{
			abilityTarget = null;
			QuasaRelCard weapon = GameModel.GetWeapon(parent);
			if(weapon != null)
				weapon.UpdateAttack();
		}
	}

	public override void OnTurnEnd ()
	{
		if(abilityTarget != null && GameModel.GetWeapon(parent) != abilityTarget)
			abilityTarget = null;
	}

	public override float AI_ActionScore ()
	{
		// The AI rates the ability 100 whenever the parent holds a weapon and -100 otherwise.
		if(GameModel.GetWeapon(parent) == null)
			return -100;
		return 100;
	}
}
