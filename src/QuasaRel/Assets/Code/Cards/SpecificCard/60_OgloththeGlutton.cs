/*
 * Ogloth is a 6-cost Shadow ally that grows with each ally destroyed and has a 3-cost ability
 * dealing 99 damage to one ally cheaper than its attack. GetAbilityTargets builds the candidates
 * used by CanUseAbility and the AI picker.
 */
using UnityEngine;
using System.Collections.Generic;

public class OglothTheGlutton: SpecificCard
{

	public OglothTheGlutton ()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Ogloth the Glutton";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 6;
		parent.attack = 3;
		parent.maxHealth = 6;

		parent.attackType = AttackTypeEnum.Claw;
	}

	public override void OnDestroyed (QuasaRelCard card)
	{
		if (!GameModel.CheckCanUsePassiveAbilities (parent)) {
			return;
		}
		// Any ally's destruction counts, on either side; other card types do not.
		if (card.cardType != CardTypeEnum.Ally) {
			return;
		}
		// Ogloth's own destruction also fires this hook, so it only grows while it has health
		// left.
		if (parent.curHealth <= 0) {
			return;
		}

		parent.GainBaseAttack (1);
		parent.GainHealth (1);
	}

	public override bool CanCast ()
	{
		return CanCastOnlyOneAlly ();
	}

	public override int NumberOfAbilityTargets ()
	{
		return 1;
	}

	public override int AbilityCost ()
	{
		return 3;
	}

	public override List<QuasaRelCard> GetAbilityTargets ()
	{
		List<QuasaRelCard> result = new List<QuasaRelCard> ();
		// With attack 3, only cards costing 0 to 2 qualify; buffs widen the pool.
		for (int i = 0; i < GameModel.EnemyAlliesCount (); i++) {
			QuasaRelCard card = GameModel.GetEnemyAlly (i);
			if (card.castCost < parent.attack && card.CanBeTargetedBy (parent)) {
				result.Add (card);
			}
		}
		for (int i = 0; i < GameModel.AlliesCount (); i++) {
			QuasaRelCard card = GameModel.GetAlly (i);
			if (card != parent && card.castCost < parent.attack && card.CanBeTargetedBy (parent)) {
				result.Add (card);
			}
		}
		return result;
	}

	public override void StartTargeting ()
	{
		targets.Clear ();
		MoveCameraToEnemy ();
	}

	public override bool CanUseAbility ()
	{
		if (GetAbilityTargets().Count > 0) {
			return true;
		}
		return false;
	}

	public override void OnUseAbility ()
	{
		targets[0].Damage (99, 0, parent);
	}

	public override QuasaRelCard AI_PickBestTarget ()
	{
		QuasaRelCard bestTarget = null;
		int bestScore = -9999;
		for (int i = 0; i < GetAbilityTargets().Count; i++) {
			QuasaRelCard target = GetAbilityTargets ()[i];
			// Score is cost plus health plus attack, negated for own allies: an enemy costing 2
			// with 3 health and 2 attack scores 7, a matching own ally -7. Returns null with no
			// targets.
			int score = target.castCost + target.curHealth + target.attack;
			if (target.ownerSide == parent.ownerSide) {
				score = -score;
			}
			if (score > bestScore) {
				bestScore = score;
				bestTarget = target;
			}
		}
		return bestTarget;
	}


}
