/*
 * Lightning Hunter enters with Haste, and on its own first summon it damages every Ability-type
 * item and costs its hero one Shadow Energy.
 */
using UnityEngine;

public class LightningHunterCard : SpecificCard {
		//Haste. On Summon: Deal 99 damage to each Ability item and your hero loses 1 Shadow Energy.

		public LightningHunterCard () {}

		public override void Init() {
				parent.cardName = "Lightning Hunter";
				parent.rarity = RarityEnum.Uncommon;
				parent.usableBy = UsableBy.Valnotec;
				parent.cardType = CardTypeEnum.Ally;
				parent.cardSubType = CardSubTypeEnum.Valnotec;
				parent.castCost = 4;
				parent.attack = 3;
				parent.maxHealth = 4;
				parent.attackType = AttackTypeEnum.Claw;
				parent.keywords |= KeywordAbilities.Haste;
		}

		public override void OnSummoned (QuasaRelCard card) {
				// Returns early if the card was summoned already, if another card was the one
				// summoned, or if passives are blocked.
				if (parent.summonedAlready) return;
				if(card != parent) return;
				if (!GameModel.CheckCanUsePassiveAbilities (parent)) return;
				for (int a=0; a<GameModel.ItemsCount(); a++) {
						QuasaRelCard itm = GameModel.GetItem (a);
						if (itm.cardType == CardTypeEnum.Ability) {
								itm.Damage(99, 0.1f, parent);
						}
				}
				// Writes back the current Shadow Energy minus 1. No floor at zero is applied here.
				GameModel.GetHero(parent).SetShadowEnergy (GameModel.GetHero(parent).shadowEnergy-1);
		}
}
