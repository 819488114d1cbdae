/*
 * Implements an Elemental ally whose cost drops by 1 and whose attack rises by 1 while any other
 * Elemental ally with health above 0 is on either side. GetSummoningCostIncrease and
 * GetAttackValueChange scan the owner's allies first, then side 1-ownerSide, and return at the
 * first match. OnSummoned and OnDestroyed call UpdateAttack so the bonus is recomputed when the
 * board changes.
 */
using UnityEngine;

public class FlareCard : SpecificCard {
		//This card costs 1 less, and gains 1 Attack, while another Elemental ally is in play on either side.

		public FlareCard () {}

		public override void Init() {
				parent.cardName = "Flare";
				parent.rarity = RarityEnum.Common;
				parent.usableBy = UsableBy.Elemental;
				parent.cardType = CardTypeEnum.Ally;
				parent.castCost = 2;
				parent.attack = 1;
				parent.maxHealth = 3;
				parent.attackType = AttackTypeEnum.Claw;
		}

		public override void OnSummoned(QuasaRelCard card) {
				parent.UpdateAttack ();
		}

		public override void OnDestroyed (QuasaRelCard card) {
				// Only the destruction of an Elemental can change the bonus, so other cards skip
				// the recount.
				if (card.usableBy != UsableBy.Elemental)
						return;
				parent.UpdateAttack ();
		}

		public override int GetSummoningCostIncrease(QuasaRelCard card) {
				if (card != parent) return 0;
				for (int a = 0; a < GameModel.AlliesCount (parent.ownerSide); a++) {
						QuasaRelCard ally = GameModel.GetAlly (parent.ownerSide, a);
						if (ally.curHealth > 0 && ally.usableBy == UsableBy.Elemental && ally != parent) {
								return -1;
						}
				}
				for (int a = 0; a < GameModel.AlliesCount (1-parent.ownerSide); a++) {
						QuasaRelCard ally = GameModel.GetAlly (1-parent.ownerSide, a);
						if (ally.curHealth > 0 && ally.usableBy == UsableBy.Elemental && ally != parent) {
								return -1;
						}
				}
				return 0;
		}

		public override int GetAttackValueChange (QuasaRelCard card)
		{
				// The attack bonus is also withheld when CheckCanUsePassiveAbilities fails, while
				// the cost reduction has no such check.
				if (!GameModel.CheckCanUsePassiveAbilities (parent)) return 0;
				if (card != parent) return 0;
				for (int a = 0; a < GameModel.AlliesCount (parent.ownerSide); a++) {
						QuasaRelCard ally = GameModel.GetAlly (parent.ownerSide, a);
						if (ally.curHealth > 0 && ally.usableBy == UsableBy.Elemental && ally != parent) {
								return 1;
						}
				}
				for (int a = 0; a < GameModel.AlliesCount (1-parent.ownerSide); a++) {
						QuasaRelCard ally = GameModel.GetAlly (1-parent.ownerSide, a);
						if (ally.curHealth > 0 && ally.usableBy == UsableBy.Elemental && ally != parent) {
								return 1;
						}
				}
				return 0;
		}
}
