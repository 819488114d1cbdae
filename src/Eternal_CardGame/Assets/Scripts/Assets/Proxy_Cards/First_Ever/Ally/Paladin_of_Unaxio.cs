using System.Collections.Generic;
using UnityEngine;

public class PaladinOfUnaxio : SpecificCard
{
	public PaladinOfUnaxio()
	{

	}
	
	public override void Init()
	{
		parent.cardName = "Paladin of Unaxio";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;

		parent.castCost = 5;
		parent.attack = 3;
		parent.maxHealth = 6;
	}
	
	public override int AbilityCost()
	{
		return 2;
	}
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	public override List<QuasaRelCard> GetAbilityTargets()
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		if(GameModel.GetHero() != null && GameModel.GetHero().CanBeTargetedBy(parent) && GameModel.GetHero().HasNegativeEffects())
		{
			ret.Add(GameModel.GetHero());
		}
		for(int i = 0; i < GameModel.AlliesCount(); i++)
		{
			if(GameModel.GetAlly(i).CanBeTargetedBy(parent) && GameModel.GetAlly(i).HasNegativeEffects())
				ret.Add(GameModel.GetAlly(i));
		}
		return ret;
	}
	public override void StartTargeting()
	{
		MoveToCastPosition();
		targets.Clear();
		MoveCameraToPlayer();
	}
	public override bool CanUseAbility()
	{
		return GetAbilityTargets().Count > 0;
	}
	public override void OnUseAbility()
	{
		//we checked already so it has something to target
		targets[0].RemoveNegativeEffects();
	}
	/// <summary>
	/// Gets the damage reduction.
	/// </summary>
	/// <returns>The damage reduction.</returns>
	/// <param name="check">The card that takes the damage.</param>
	/// <param name="damage">the damage value the card will take</param>
	/// <param name="attacker">This is the card that did the damage.</param>
	/// <param name="isCombatDamage">If set to <c>true</c> means this damage came from an attack(as apposed to an ability).</param>
	/// <param name="damageType">If combat damage then this is the damage type of the attack.</param>
	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if(GameModel.CheckCanUsePassiveAbilities(parent) == false)
			return 0;
		//if it's the enemy who takes the damage
		if(check.ownerSide != parent.ownerSide)
			return 0;
		if(damage < 1)
			return 0;
		//We apply this 'passive' ability only with Fire/Ice damages.
		if(damageType == AttackTypeEnum.Ice || damageType == AttackTypeEnum.Fire)
			return 1;
		return 0;
	}
}
