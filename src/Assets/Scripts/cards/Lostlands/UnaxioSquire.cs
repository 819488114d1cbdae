/*
 * Defines a Templar ally with 0 base attack whose free ability targets any ally it can target and
 * adds attack until the next turn start. Each use is recorded in usedOnList, and
 * GetAttackValueChange turns those records into a bonus. Uses are cleared on Init, on each turn
 * start, and per card on reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnaxioSquire : SpecificCard {
	List<QuasaRelCard> usedOnList = new List<QuasaRelCard>();
	public UnaxioSquire(){
	}
	public override void Init(){
		parent.cardName = "Unaxio Squire";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 2;
		parent.attack = 0;
		parent.maxHealth = 4;
		
		// Starts each initialised card with no recorded uses.
		usedOnList.Clear ();
	}
	public override int GetAttackValueChange(QuasaRelCard card) {
		// Counts each recorded use: +1 on the Squire or on a non-Templar, +2 on another Templar.
		// Two uses on another Templar give +4, and two uses on the Squire itself give +2.
		int count = 0;
		foreach(QuasaRelCard check in usedOnList){
			if(check == card){
				if(card == parent || card.cardSubType != CardSubTypeEnum.Templar){
					count++;
				}
				else{
					count += 2;
				}
			}
		}
		return count;
	}
	
	public override int AbilityCost() {
		return 0;
	}
	public override bool CanUseAbility() {
		return GetAbilityTargets ().Count > 0;
	}
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	public override List<QuasaRelCard> GetAbilityTargets() {
		List<QuasaRelCard> potentialTargets = new List<QuasaRelCard> ();
		for(int a = 0; a < GameModel.AlliesCount (); a++) {
			QuasaRelCard ally = GameModel.GetAlly(a);
			if(ally.CanBeTargetedBy(parent)){
				potentialTargets.Add (ally);
			}
		}
		return potentialTargets;
	}
	public override void StartTargeting() {
		targets.Clear ();
		MoveCameraToPlayer ();
	}
	public override void OnUseAbility() {
		usedOnList.Add (targets [0]);
		// Recalculates the target's attack right away so the new bonus shows.
		targets [0].UpdateAttack ();
		targets.Clear ();
	}
	public override void OnTurnStart() {
		usedOnList.Clear ();
	}
	public override void OnCardReset(QuasaRelCard card) {
		// List.Remove drops one matching entry per call.
		if(usedOnList.Contains (card)){
			usedOnList.Remove(card);
		}
	}
}
