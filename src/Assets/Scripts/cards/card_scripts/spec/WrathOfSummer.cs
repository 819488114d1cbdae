/*
 * A Rare Mage or Rogue weapon with a 1-energy ability that hits one enemy ally. The target is set
 * on fire and takes 1 fire damage, both credited to the hero.
 */
using UnityEngine;
using System.Collections.Generic;

public class WrathOfSummer : SpecificCard{


	public WrathOfSummer()
	{}
	
	public override void Init()
	{
		this.parent.cardName = "Wrath of Summer";
		this.parent.rarity = RarityEnum.Rare;
		this.parent.usableBy = UsableBy.Mage | UsableBy.Rogue;
		this.parent.cardType = CardTypeEnum.Item;
		this.parent.cardSubType = CardSubTypeEnum.Weapon;
		this.parent.castCost = 5;
		this.parent.attack = 1;
		this.parent.durability = 4;

		this.parent.usesShadowEnergy = true;
	}

    public override float AI_ActionScore()
    {
        return this.AI_ActionScoreHeroItem();
    }

	
	public override int AbilityCost()
	{
		return 1;
	}
	
	/// <summary>
	/// Only one target is taken, so the ability reads just targets[0].
	/// </summary>
	public override int NumberOfAbilityTargets ()
	{
		return 1;
	}
	
	public override List<QuasaRelCard> GetAbilityTargets ()
	{
		return this.GetTargets_EnemyAllies();
	}
	
	public override bool CanUseAbility()
	{
		// The ability is offered only while at least one enemy ally exists.
		if(this.GetAbilityTargets().Count > 0)
			return true;
		return false;
	}
	
	public override void OnUseAbility()
	{
		// A target immune to shadow abilities is left untouched: neither fire nor damage is
		// applied, though the cost check has already passed.
		if(this.targets[0].cardScript.IsImmuneToShadowAbilities()) return;
		
		// Burning is applied before the 1 fire damage.
		this.targets[0].SetOnFire(GameModel.GetHero(this.parent));
		this.targets[0].Damage(1, 0.0f, GameModel.GetHero(this.parent), false, 
		                       false, AttackTypeEnum.Fire);
	}
	
	
	public override QuasaRelCard AI_PickBestTarget ()
	{
		// The AI ranks targets with a damage amount of 1, matching what the ability deals.
		return this.BestTargetForDamage(this.GetAbilityTargets(), 1);
	}
}
