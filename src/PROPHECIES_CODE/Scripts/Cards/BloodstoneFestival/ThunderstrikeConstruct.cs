/*
 * Builds a Homunculus ally with a two-step summon effect. The first pick is an enemy ally that
 * loses 2 health. The second is another friendly Homunculus that gains +2 attack until turn end.
 * The usedOn field keeps that second card so GetAttackValueChange can answer, and OnTurnEnd and
 * OnCardReset clear it.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class ThunderstrikeConstruct : SpecificCard
{
	/// <summary>
	/// The friendly Homunculus holding the temporary +2 attack, or null.
	/// </summary>
	QuasaRelCard usedOn;

	public ThunderstrikeConstruct(){
	}

	public override void Init()
	{
		parent.cardName = "Thunderstrike Construct";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.castCost = 5;
		parent.attack = 3;
		parent.maxHealth = 5;
		parent.attackType = AttackTypeEnum.Electric;
	}

	public bool OnSummonAbilityActive(){
		bool isCorrectSide = true;
		// Comparing with true means both conditions are required: targets exist and passives are
		// usable.
		return GetTargets().Count > 0 && GameModel.CheckCanUsePassiveAbilities (parent) == isCorrectSide;
	}

	public override int NumberOfTargets(){
		if (OnSummonAbilityActive ())
			return 2;
		return 0;
	}

	public override bool CanCast(){
		return true;
	}

	public override List<QuasaRelCard> GetTargets(){
		// The target list depends on how many picks are made. With none it offers enemy allies;
		// after the first it offers friendly Homunculi other than this card.
		if (targets.Count == 0)
			return GetTargets_EnemyAllies ();
		List<QuasaRelCard> ret = new List<QuasaRelCard> ();
		for (int i = 0; i < GameModel.AlliesCount (); i++) {
			QuasaRelCard check = GameModel.GetAlly (i);
			if (check.cardSubType == CardSubTypeEnum.Homunculus && check != parent) {
				ret.Add (check);
			}
		}
		return ret;
	}

	public override void StartTargeting ()
	{
		targets.Clear ();
		MoveToCastPosition ();
		// targets was just cleared, so the enemy-side camera is the one chosen here.
		if (targets.Count == 0)
			MoveCameraToEnemy ();
		else
			MoveCameraToPlayer ();
	}

	public override void OnCast(){
		GameModel.AddAlly (parent);
		if (targets.Count > 0) {
			// Health is lost by gaining -2, with this card given as the cause.
			targets [0].GainHealth (-2, parent);

			if (targets.Count > 1) {
				usedOn = targets [1];
				// Refreshes the stored attack so the +2 from GetAttackValueChange shows at once.
				usedOn.UpdateAttack();
			}
		}
	}

	public override void OnTurnEnd(){
		usedOn = null;
	}

	public override int GetAttackValueChange(QuasaRelCard card){
		if (usedOn != card)
			return 0;

		if (!GameModel.CheckCanUsePassiveAbilities (parent))
			return 0;

		return 2;
	}

	/// <summary>
	/// A reset card drops the bonus, so it does not come back if that card returns.
	/// </summary>
	public override void OnCardReset(QuasaRelCard card){
		if(card == usedOn)
			usedOn = null;
	}
}
