/*
 * Defines a Twilight Tribe ally whose ability turns another targetable ally into Twilight Tribe
 * and renews resources equal to that ally's cast cost. It also queues that ally to take lethal
 * damage at the end of the turn. The list alliesToKillAtEndOfTurn is filled by OnUseAbility,
 * pruned by the reset and destroy hooks, and consumed by OnTurnEnd.
 */
using UnityEngine;
using System.Collections.Generic;

public class TwilightShepherdess : SpecificCard {
	/// <summary>
	/// Can hold the same ally more than once if the ability targets it repeatedly, which is why the
	/// pruning hooks loop.
	/// </summary>
	List<QuasaRelCard> alliesToKillAtEndOfTurn = new List<QuasaRelCard> ();
	public TwilightShepherdess(){
	}
	public override void Init() {
		parent.cardName = "Twilight Shepherdess";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.TwilightTribe;
		parent.castCost = 3;
		parent.attack = 1;
		parent.maxHealth = 6;
	}
	public override bool CanUseAbility() {
		return GetAbilityTargets ().Count > 0;
	}
	public override int AbilityCost() {
		return 1;
	}
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	public override void StartTargeting() {
		targets.Clear ();
		MoveCameraToPlayer ();
	}
	public override List<QuasaRelCard> GetAbilityTargets() {
		List<QuasaRelCard> potentialTargets = new List<QuasaRelCard> ();

		for(int a = 0; a < GameModel.AlliesCount(); a++) {
			QuasaRelCard ally = GameModel.GetAlly(a);
			if(ally != parent && ally.CanBeTargetedBy(parent)){
				potentialTargets.Add (ally);
			}
		}
		return potentialTargets;
	}
	public override void OnUseAbility() {
		targets [0].cardSubType = CardSubTypeEnum.TwilightTribe;
		// For example, targeting an ally with cast cost 4 calls RenewResources(4).
		GameModel.RenewResources (targets[0].castCost);
		alliesToKillAtEndOfTurn.Add (targets [0]);
		targets.Clear ();
	}
	public override void OnCardReset(QuasaRelCard card) {
		// Removes every entry for the reset card, so it escapes the end-of-turn kill.
		while(alliesToKillAtEndOfTurn.Contains (card)) {
			alliesToKillAtEndOfTurn.Remove(card);
		}
	}
	public override void OnDestroyed(QuasaRelCard card) {
		while(alliesToKillAtEndOfTurn.Contains (card)) {
			alliesToKillAtEndOfTurn.Remove(card);
		}
	}
	public override void OnTurnEnd() {
		for(int a = 0; a < alliesToKillAtEndOfTurn.Count; a++) {
			QuasaRelCard ally = alliesToKillAtEndOfTurn[a];
			// Skips queued allies that are no longer on the board; the rest take 99 end-of-turn
			// damage.
			if(GameModel.AlliesContains (ally)) {
				ally.Damage (99, 0.0f, parent, false, false, AttackTypeEnum.EndOfTurn);
			}
		}
		// The queue is emptied every turn end, so marks never carry into the next turn.
		alliesToKillAtEndOfTurn.Clear ();
	}
}
