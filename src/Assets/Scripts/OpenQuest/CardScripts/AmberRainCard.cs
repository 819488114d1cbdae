/*
 * Hero card script whose ability permanently raises the attack of the parent's own weapon by 2,
 * for 3 energy. GetAbilityTargets offers only that weapon, and only while it can still gain a
 * bonus. CanUseAbility therefore turns false once the weapon has been buffed.
 */
using System.Collections.Generic;
using UnityEngine;

public class AmberRainCard : SpecificCard
{
	public AmberRainCard() : base(){}

	public override void Init()
	{
		parent.cardName = "Amber Rain";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.fire | UsableBy.neutral;
		parent.cardType = CardTypeEnum.Hero;
		parent.usesShadowEnergy = true;		
		parent.maxHealth = 30;
	}

	public override int AbilityCost ()
	{
		return 3;
	}

	public override bool CanUseAbility ()
	{
		return GetAbilityTargets().Count > 0;
	}

	public override int NumberOfAbilityTargets ()
	{
		return 1;
	}

	public override void StartTargeting ()
	{
		targets.Clear();
		MoveCameraToPlayer();
	}

	public override List<QuasaRelCard> GetAbilityTargets()
	{
		List<QuasaRelCard> t = new List<QuasaRelCard>();

		QuasaRelCard weapon = GameModel.GetWeapon(this.parent);

		if(weapon != null && weapon.canGainBonus && weapon.cardScript.CanBeTargeted(weapon, parent))
			t.Add(weapon);

		return t;
	}

	public override void OnUseAbility ()
	{
		DoEffect("sfx/PriestBuff", targets[0], 3.0f);
		targets[0].baseAttack += 2;
		// Clearing canGainBonus removes this weapon from GetAbilityTargets, so each weapon can
		// take the buff only once.
		targets[0].canGainBonus = false;
		targets[0].UpdateAttack();
	}
}
