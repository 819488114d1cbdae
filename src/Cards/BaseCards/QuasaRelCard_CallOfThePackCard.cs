/*
 * Implements a support ability card that is placed among the items, counts turn starts, and
 * destroys itself with Damage(99) on the third. Its ability is allowed only while
 * AlliesCount(null) is zero. It picks one hand card of the Valnotec subtype with cost 3 or less.
 * Outside simulation, the pick is handed to GameController as a clicked card while usingAbility
 * makes GetSummoningCostIncrease return -99 for it. During simulation, the pick moves straight
 * from hand to allies.
 */
using UnityEngine;
using System.Collections.Generic;

public class CallOfThePackCard : SpecificCard {
		//Destroyed on the 3rd turn start after it is cast.
		//Ability: If you control no allies, put a Valnotec with cost 3 or lower from your hand into play for free.


		int turnCount = 0;
		bool usingAbility = false;

		public CallOfThePackCard () {}

		public override void Init() {
				parent.cardName = "Call of the Pack";
				parent.rarity = RarityEnum.Common;
				parent.usableBy = UsableBy.Valnotec;
				parent.cardType = CardTypeEnum.Ability;
				parent.cardSubType = CardSubTypeEnum.Support;
				parent.castCost = 3;
		}

		public override bool CanCast() {
				return CanCastOnlyOneItem();
		}

		public override void OnCast() {
				turnCount = 0;
				GameModel.AddItem(parent);
		}

		public override void StartTargeting() {
				targets.Clear();
				MoveToCastPosition();
				MoveCameraToPlayer();
		}

		public override void OnTurnStart() {
				turnCount++;
				usingAbility = false;
				// OnCast resets turnCount to 0, so the count reaches 3 on the third turn start
				// after casting.
				if (turnCount == 3) {
						parent.Damage(99);
				}
		}

		public override int AbilityCost ()
		{
				return 0;
		}

		public override bool CanUseAbility ()
		{
				if (GameModel.AlliesCount (null) > 0) return false;
				return GetAbilityTargets ().Count > 0;
		}

		public override int NumberOfAbilityTargets ()
		{
				return 1;
		}

		public override List<QuasaRelCard> GetAbilityTargets()
		{
				List<QuasaRelCard> list = new List<QuasaRelCard> ();
				for (int a = 0; a < GameModel.HandCount (); a++) {
						QuasaRelCard td = GameModel.GetHand (a);
						if (td.cardSubType == CardSubTypeEnum.Valnotec && td.castCost <= 3)
								list.Add(td);
				}
				return list;
		}

		public override void OnUseAbility ()
		{
				usingAbility = true;
				if (targets.Count > 0) {
						// With a scene object outside simulation, the target goes to
						// queuedClickedCard, or to prevClickedCard if a card is already queued.
						if (!GameModel.isSimulating && parent.gameObject != null) {
								if(GameController.queuedClickedCard!=null) {
										GameController.prevClickedCard = targets[0];
								} else {
										GameController.queuedClickedCard = targets[0];
								}
						} else {
								GameModel.RemoveHand (targets [0]);
								GameModel.AddAlly (targets [0]);
								// The simulated summon is finished here, so the cost cut is
								// switched off at once.
								usingAbility = false;
						}
				}
		}


		public override int GetSummoningCostIncrease(QuasaRelCard card) {
				if (!usingAbility) return 0;
				if (!targets.Contains (card)) return 0;
				return -99;
		}
}
