/*
 * Hero card script whose 4-energy ability hits one enemy ally for 4 ice damage and freezes it with
 * 2 as the argument. A target that is immune to shadow abilities is skipped. The AI picks the
 * target best suited to 4 damage and always rates the ability at 20.
 */
using System.Collections.Generic;
using UnityEngine;

public class EladwenFrostmireCard : SpecificCard
{
	public EladwenFrostmireCard() : base(){}

	public override void Init()
	{
		parent.cardName = "Eladwen Frostmire";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.water | UsableBy.neutral;
		parent.cardType = CardTypeEnum.Hero;
		parent.usesShadowEnergy = true;	
		parent.maxHealth = 26;
	}

	public override int AbilityCost ()
	{
		return 4;
	}

	public override bool CanUseAbility ()
	{
		return GetAbilityTargets().Count > 0;
	}

	public override int NumberOfAbilityTargets ()
	{
		return 1;
	}

	public override List<QuasaRelCard> GetAbilityTargets ()
	{
		return GetTargets_EnemyAllies();
	}

	public override void OnUseAbility ()
	{
		// Immunity skips both the visual effect and the damage.
		if(targets[0].cardScript.IsImmuneToShadowAbilities())
			return;

		DoEffect("sfx/IceShardEladwen", targets[0], 5.0f);

		targets[0].Damage(4, 4.0f, parent, false, false, AttackTypeEnum.Ice);		
		targets[0].Freeze(2);
	}

	public override QuasaRelCard AI_PickBestTarget ()
	{
		return BestTargetForDamage(GetAbilityTargets(), 4);
	}

	public override float AI_ActionScore ()
	{
		return 20;
	}
}
