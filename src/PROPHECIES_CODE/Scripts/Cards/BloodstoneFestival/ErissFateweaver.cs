/*
 * Sets up an ally limited to one copy on the field, with an activated ability costing 1. The
 * ability destroys one chosen attachment or Support item. GetAbilityTargets builds the candidate
 * list, CanUseAbility refuses when that list is empty, and OnUseAbility hits the single chosen
 * target for 99 damage.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class ErissFateweaver : SpecificCard
{

	public ErissFateweaver(){
	}

	public override void Init()
	{
		parent.cardName = "Eriss Fateweaver";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 6;
		parent.attack = 5;
		parent.maxHealth = 6;
		parent.usesShadowEnergy = true;
	}

	public override bool CanCast(){

		return CanCastOnlyOneAlly ();
	}

	public override int AbilityCost(){
		return 1;
	}

	public override bool CanUseAbility(){
		if (GetAbilityTargets ().Count == 0)
			return false;
		return true;
	}

	public override int NumberOfAbilityTargets(){
		return 1;
	}

	/// <summary>
	/// Starts from every attachment the helper offers, then adds targetable Support items from both
	/// sides. The two sides are checked the same way.
	/// </summary>
	public override List<QuasaRelCard> GetAbilityTargets(){
		List<QuasaRelCard> ret = GetTargets_AllAttachments (parent);
		for (int i = 0; i < GameModel.ItemsCount (); i++) {
			QuasaRelCard check = GameModel.GetItem (i);
			if (check.CanBeTargetedBy (parent) && check.cardSubType == CardSubTypeEnum.Support) {
				ret.Add (check);
			}
		}
		for (int i = 0; i < GameModel.EnemyItemsCount (); i++) {
			QuasaRelCard check = GameModel.GetEnemyItem (i);
			if (check.CanBeTargetedBy (parent) && check.cardSubType == CardSubTypeEnum.Support) {
				ret.Add (check);
			}
		}
		return ret;
	}

	public override void StartTargeting ()
	{
		// Clears any targets left from an earlier use, so the first card picked becomes
		// targets[0].
		targets.Clear ();
		MoveToCastPosition ();
		MoveCameraToAll ();
	}

	public override void OnUseAbility(){
		// NumberOfAbilityTargets is 1, so exactly the first selection receives the 99 damage.
		targets [0].Damage (99);
	}
}
