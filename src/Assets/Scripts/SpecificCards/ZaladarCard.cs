/*
 * Defines a hero card for Zaladar or Human decks that uses shadow energy and has a two-target
 * activated ability costing 4. Targets come from GetTargets_DifferentEnemies, which CanUseAbility,
 * GetTargets and the AI pick all share. OnUseAbility plays an effect on each chosen target, deals
 * 3 electric damage to those not immune to shadow abilities, then clears the list.
 */
using System.Collections.Generic;

//Zaladar
public class ZaladarCard : SpecificCard
{
	public ZaladarCard()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Zaladar";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = (UsableBy.Zaladar | UsableBy.Human);
		parent.cardType = CardTypeEnum.Hero;
		parent.usesShadowEnergy = true;
		parent.maxHealth = 28;
	}

	public override int AbilityCost ()
	{
		return 4;
	}

	public override bool CanUseAbility ()
	{
		if (GetAbilityTargets ().Count > 0)
			return true;
		return false;
	}

	public override void StartTargeting ()
	{
		targets.Clear ();
		MoveCameraToEnemy ();
	}

	public override List<QuasaRelCard> GetTargets ()
	{
		return GetAbilityTargets ();
	}

	public override List<QuasaRelCard> GetAbilityTargets ()
	{
		return GetTargets_DifferentEnemies ();
	}

	public override int NumberOfAbilityTargets ()
	{
		return 2;
	}

	public override void OnUseAbility ()
	{
		CameraControl.MoveCamera (CameraControl.CameraPosition.All);
		UpdateHand();
		for (int i = 0; i < targets.Count; i++) {
			DoEffect ("sfx/ArcaneMage", targets [i], 6f);
			if (!targets[i].cardScript.IsImmuneToShadowAbilities())
				targets[i].Damage (3, 4.0f, parent, false, false, AttackTypeEnum.Electric);
		}
		targets.Clear();
	}

	public override QuasaRelCard AI_PickBestTarget ()
	{
		return BestTargetForDamage (GetAbilityTargets (), 3);
	}

	public override void OnTurnStart ()
	{
		// Clearing at turn start drops any target picks left over from a targeting that never
		// finished.
		targets.Clear ();
	}
}
