/*
 * Howlfang enters play as an ally and can bring a cheap Valnotec from hand in with it. While in
 * play, it gives other Valnotec on its side a passive attack bonus during their owner's turn. The
 * bonus is read through GetAttackValueChange. The turnEnding flag and the UpdateAttack loops at
 * turn end, turn start and cast recompute every ally's attack when the bonus switches on or off.
 */
using UnityEngine;
using System.Collections.Generic;

public class HowlfangCard : SpecificCard {
		//When this card is cast, put a Valnotec with cost 3 or lower from your hand into play.
		//During your turn, your other Valnotec gain 1 Attack.


		private bool turnEnding = false;

		public HowlfangCard () {}

		public override void Init() {
				parent.cardName = "Howlfang, Terror of the Vale";
				parent.rarity = RarityEnum.Rare;
				parent.usableBy = UsableBy.Valnotec;
				parent.cardType = CardTypeEnum.Ally;
				parent.cardSubType = CardSubTypeEnum.Valnotec;
				parent.castCost = 6;
				parent.attack = 5;
				parent.maxHealth = 5;
				parent.attackType = AttackTypeEnum.Claw;
		}

		public override bool CanCast() {
				return CanCastOnlyOneAlly();
		}

		/// <summary>
		/// Offers one target only when the hand holds a Valnotec that costs 3 or less and passive
		/// abilities can be used, so NumberOfTargets drops to 0 otherwise.
		/// </summary>
		public bool OnSummonAbilityActive() {
				bool silenced = true;
				return GetTargets().Count > 0 && GameModel.CheckCanUsePassiveAbilities(parent) == silenced;
		}

		public override int NumberOfTargets ()
		{
				return OnSummonAbilityActive()?1:0;
		}

		public override List<QuasaRelCard> GetTargets() {
				List<QuasaRelCard> allyList = new List<QuasaRelCard> ();
				for (int a = 0; a < GameModel.HandCount (); a++) {
						QuasaRelCard card = GameModel.GetHand (a);
						if (card.cardSubType == CardSubTypeEnum.Valnotec && card.castCost <= 3) {
								allyList.Add (card);
						}
				}
				return allyList;
		}

		public override void StartTargeting ()
		{
				targets.Clear();
				MoveToCastPosition();
				MoveCameraToPlayer();
		}

		public override void OnCast() {
				GameModel.AddAlly (parent);
				if (targets.Count > 0) {
						// In a live, non-simulated game the chosen hand card is not moved
						// directly. It is handed to the click handling as queuedClickedCard, or as
						// prevClickedCard if a click is already queued. In simulation, or with no
						// gameObject, the card moves from hand to allies at once.
						if (!GameModel.isSimulating && parent.gameObject != null) {
								if (GameController.queuedClickedCard != null) {
										GameController.prevClickedCard = targets [0];
								} else {
										GameController.queuedClickedCard = targets [0];
								}
						} else {
								GameModel.RemoveHand (targets [0]);
								GameModel.AddAlly (targets [0]);
						}
				}
				// Recomputes attack for every ally, so the new bonus source shows up right away.
				for (int a=0; a<GameModel.AlliesCount(null); a++) {
						GameModel.GetAlly(a, null).UpdateAttack();
				}
		}


		/// <summary>
		/// Grants +1 only to another same-side Valnotec, during the owner's turn, before turn end,
		/// and while passives are usable; every other case gives 0.
		/// </summary>
		public override int GetAttackValueChange(QuasaRelCard card) {
				if (!GameModel.CheckCanUsePassiveAbilities (parent)) return 0;
				if (card == parent) return 0;
				if (card.ownerSide != parent.ownerSide) return 0;
				if (card.cardSubType != CardSubTypeEnum.Valnotec) return 0;
				if (GameModel.CurSide (null) != parent.ownerSide) return 0;
				if (turnEnding) return 0;
				return 1;
		}

		public override void OnTurnEnd() {
				// The flag is set before the loop, so the recompute already sees the bonus as
				// gone. OnTurnStart clears it again.
				turnEnding = true;
				for (int a=0; a<GameModel.AlliesCount(null); a++) {
						GameModel.GetAlly(a, null).UpdateAttack();
				}
		}

		public override void OnTurnStart ()
		{
				turnEnding = false;
				for (int a=0; a<GameModel.AlliesCount(null); a++) {
						GameModel.GetAlly(a, null).UpdateAttack();
				}
		}
}
