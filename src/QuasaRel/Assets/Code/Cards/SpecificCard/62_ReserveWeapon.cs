/*
 * Reserve Weapon is a 5-cost Warrior artifact that gives its side's weapons +1 attack while
 * unused, and whose free ability recasts a weapon from the graveyard and then damages the artifact
 * for 99. The usedAbility flag gates the bonus, and OnCast and OnKilled call UpdateAttack on the
 * hero's weapon so its attack picks the change up.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReserveWeapon: SpecificCard
{
	bool usedAbility;
	public ReserveWeapon ()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Reserve Weapon";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 5;
	}

	public override bool CanCast ()
	{
		return CanCastOnlyOneItem ();
	}

	public override bool CanUseAbility ()
	{
		return GetAbilityTargets().Count > 0;
	}

	public override int AbilityCost ()
	{
		return 0;
	}

	public override void OnCast ()
	{
		usedAbility = false;
		GameModel.AddItem (parent);
		QuasaRelCard weapon = GameModel.GetWeapon (GameModel.GetHero ());
		if (weapon != null) {
			int currentAP = weapon.attack;
			// The effect plays only if the recompute actually raised attack, for example from 3 to
			// 4.
			weapon.UpdateAttack ();
			if (weapon.attack > currentAP) {
				DoEffect ("sfx/PriestBuff", weapon, 3);
			}
		}
	}

	public override int GetAttackValueChange (QuasaRelCard card)
	{
		if (!usedAbility && card.cardSubType == CardSubTypeEnum.Weapon && card.ownerSide == parent.ownerSide) {
			return 1;
		}
		return 0;
	}

	public override int NumberOfAbilityTargets ()
	{
		return 1;
	}

	public override void StartTargeting ()
	{
		targets.Clear ();
		MoveToCastPosition ();
		MoveCameraToAll ();
	}

	public override List<QuasaRelCard> GetAbilityTargets ()
	{
		List<QuasaRelCard> result = new List<QuasaRelCard> ();
		for (int i = 0; i < GameModel.GraveyardCount (); i++) {
			QuasaRelCard card = GameModel.GetGraveyard (i);
			// Only weapons that report they can be cast now are offered.
			if (card.cardSubType == CardSubTypeEnum.Weapon && card.CanCast ()) {
				result.Add (card);
			}
		}
		return result;
	}

	public override void OnSummoned (QuasaRelCard card)
	{
		if (!usedAbility && card.cardSubType == CardSubTypeEnum.Weapon && card.ownerSide == parent.ownerSide) {
			card.UpdateAttack ();
		}
	}

	public override void OnUseAbility ()
	{
		// Set before the recast so the revived weapon gets its +1 from GainBaseAttack rather than
		// from this card's bonus.
		usedAbility = true;
		GraveyardListDisplay.CloseGraveyard ();
		GameModel.RemoveGraveyard (targets[0], true);
		targets[0].summonedAlready = true;
		targets [0].OnCast ();
		targets[0].GainBaseAttack (1);
		parent.Damage (99);
	}

	public override void OnKilled ()
	{
		// Ends the bonus so UpdateAttack drops the weapon's +1.
		usedAbility = true;
		parent.SetAbilityExhausted (false);
		QuasaRelCard weapon = GameModel.GetWeapon (GameModel.GetHero (parent));
		if (weapon != null) {
			weapon.UpdateAttack ();
		}
	}
}
