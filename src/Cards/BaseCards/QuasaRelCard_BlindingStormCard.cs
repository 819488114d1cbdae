/*
 * Blinding Storm goes into play as an item, counts turn starts so it can destroy itself, and while
 * it lasts reduces non-combat damage to stealthed allies on its side.
 */
using UnityEngine;

public class BlindingStormCard : SpecificCard {
		//Destroyed on the 3rd turn start after it is cast.
		//Non-combat damage to your allies with Stealth is reduced by 2.

		int turnCount = 0;

		public BlindingStormCard () {}

		public override void Init() {
				parent.cardName = "Blinding Storm";
				parent.rarity = RarityEnum.Common;
				parent.usableBy = UsableBy.Valnotec;
				parent.cardType = CardTypeEnum.Ability;
				parent.cardSubType = CardSubTypeEnum.Support;
				parent.castCost = 4;
		}

		public override bool CanCast() {
				return CanCastOnlyOneItem();
		}

		public override void OnCast() {
				GameModel.AddItem(parent);
		}

		
		/// <summary>
		/// Each call adds one to the count, and the third call deals 99 damage to the card itself.
		/// Calls after that change nothing, because the count only grows past 3.
		/// </summary>
		public override void OnTurnStart() {
				turnCount++;
				if (turnCount == 3) {
						parent.Damage(99);
				}
		}

		public override int GetDamageReduction (QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
		{
				// All four checks must pass (same side, an ally, non-combat damage, has Stealth)
				// for the reduction of 2; any failed check gives 0.
				if (check.ownerSide != parent.ownerSide) return 0;
				if (check.cardType != CardTypeEnum.Ally) return 0;
				if (isCombatDamage) return 0;
				if (!GameModel.CheckHasStealth (check)) return 0;
				return 2;
		}
}
