/*
 * Hero card script whose 4-energy ability deals 99 damage to one enemy ally. Valid targets are
 * enemy allies that can be targeted, are not heroes and cost at most 4. The AI scores the ability
 * from the chosen target's current health.
 */
using UnityEngine;
using System.Collections.Generic;

public class BorisSkullcrusherCard : SpecificCard
{
	public BorisSkullcrusherCard() : base()
	{
	}
	
	public override void Init ()
	{
		parent.cardName = "Boris Skullcrusher";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.fire | UsableBy.neutral;
		parent.cardType = CardTypeEnum.Hero;
		parent.usesShadowEnergy = true;		
		parent.maxHealth = 30;
	}

	public override int AbilityCost()
	{
		return 4;
	}

	public override List<QuasaRelCard> GetAbilityTargets()
	{
		List<QuasaRelCard> t = new List<QuasaRelCard>();
		for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			QuasaRelCard temp = GameModel.GetEnemyAlly(i);
			// A cast cost above 4 excludes a card, while a cost of exactly 4 is allowed.
			if(temp.CanBeTargetedBy(parent) && temp.cardType != CardTypeEnum.Hero &&
				temp.castCost <= 4)
				t.Add(temp);
		}
		return t;
	}

	public override bool CanUseAbility ()
	{
		if(GetAbilityTargets().Count == 0)
			return false;
		return true;
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	public override void OnUseAbility()
	{
		// An immune target ends the ability before the camera moves or input is blocked.
		if(targets[0].cardScript.IsImmuneToShadowAbilities())
			return;
		
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		UpdateHand();	
		
		BlockInput(4.0f);
		targets[0].Damage(99, 1, parent);
	}

	public override QuasaRelCard AI_PickBestTarget()
	{
		List<QuasaRelCard> t = GetAbilityTargets();
		QuasaRelCard best = BestTargetForDamage(t, 99);

		return best;
	}

	public override float AI_ActionScore ()
	{
		if(!CanUseAbility())
			return -100;

		int val = 0;

		QuasaRelCard temp = AI_PickBestTarget();
		// Example: a target at 12 health gives 60, and dividing by the cost of 4 gives a score of
		// 15.
		val = temp.curHealth * 5;

		float score = (float)val / (float)AbilityCost();

		return score;
	}
}
