/*
 * Defines a Templar ally that can only be cast under CanCastOnlyOneAlly. It has haste only while
 * no other living ally stands on its side. Its ability discards a card from hand and can then deal
 * 3 magic damage to an enemy ally. Targeting has two steps: GetAbilityTargets lists hand cards
 * until the first target is picked, and after that it lists enemy allies this card can target.
 */
using UnityEngine;
using System.Collections.Generic;

public class SabreenHandOfUnaxio : SpecificCard {
	public SabreenHandOfUnaxio(){
	}
	public override void Init() {
		parent.cardName = "Sabreen, Hand of Unaxio";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Magic;
	}
	public override bool CanCast() {
		return CanCastOnlyOneAlly ();
	}
	public override bool CheckHasHaste(QuasaRelCard check) {
		// Only answers for itself; haste for every other card is left to other cards.
		if (check != parent) {
			return false;
		}
		int numOthersAlive = 0;
		for (int a = 0; a < GameModel.AlliesCount (parent.ownerSide); a++) {
			QuasaRelCard ally = GameModel.GetAlly (parent.ownerSide, a);
			// Allies still on the board with curHealth of 0 or less do not count as alive.
			if ((ally != parent) && (ally.curHealth > 0)) {
				numOthersAlive++;
			}
		}
		if (numOthersAlive > 0) {
			return false;
		}
		return true;
	}
	public override List<QuasaRelCard> GetAbilityTargets() {
		List<QuasaRelCard> potentialTargets = new List<QuasaRelCard> ();
		if (targets.Count == 0) {
			for(int a = 0; a < GameModel.HandCount(); a++) {
				QuasaRelCard hand = GameModel.GetHand(a);
				potentialTargets.Add (hand);
			}
		} else {
			for(int a = 0; a < GameModel.EnemyAlliesCount(); a++) {
				QuasaRelCard ally = GameModel.GetEnemyAlly(a);
				if(ally.CanBeTargetedBy(parent)){
					potentialTargets.Add (ally);
				}
			}
		}
		return potentialTargets;
	}
	public override bool CanUseAbility() {
		// Before any target is picked, this reduces to the hand being non-empty.
		return GetAbilityTargets ().Count > 0;
	}
	public override void OnUseAbility() {
		GameModel.RemoveHand (targets [0]);
		GameModel.AddGraveyard (targets [0]);
		// Raising the discard through GameModel lets passive discard reactions, such as those of
		// other cards on this side, respond.
		GameModel.OnDiscardFromHand (parent.ownerSide, targets [0]);		
		// Damage happens only if a second target was chosen; the discard happens either way.
		if (targets.Count > 1) {
			targets[1].Damage (3, 0.5f, parent, false, false, AttackTypeEnum.Magic);
		}
		targets.Clear ();
	}
	public override int AbilityCost() {
		return 1;
	}
	public override int NumberOfAbilityTargets() {
		return 2;
	}
	public override void StartTargeting() {
		targets.Clear ();
		MoveCameraToPlayer ();
	}
}
