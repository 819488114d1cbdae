/*
 * Mage armor whose effects need its hero to hold at least 2 shadow energy. When it does, it cuts
 * ice damage to that hero by 1, sets on fire any enemy-side attacker entering combat against the
 * hero, and reports -99 extra durability loss for itself during combat.
 */
using UnityEngine;

public class BlazingShieldCard : SpecificCard {
	
	public BlazingShieldCard () : base() {
		
	}
	
	public override void Init () {
		parent.cardName = "Blazing Shield";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 3;
		parent.defense = 0;
		parent.durability = 1;
	}
	
	/// <summary>
	/// All three checks must pass to return -99: the card asked about is this item, its hero has 2
	/// or more shadow energy, and combat is running; any other case returns 0.
	/// </summary>
	public override int GetExtraDurabilityLoss(QuasaRelCard card) {
		if (card != parent) {
			return 0;
		}
		if (GameModel.GetHero(card).shadowEnergy < 2) {
			return 0;
		}
		if (!GameModel.gameData.inCombat) {
			return 0;
		}
		return -99;
	}
	
	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (check != GameModel.GetHero(parent)) {
			return 0;
		}
		if (GameModel.GetHero(parent).shadowEnergy < 2) {
			return 0;
		}
		if (damageType != AttackTypeEnum.Ice) {
			return 0;
		}
		return 1;
	}
	
	public override void OnEnterCombat(QuasaRelCard attacker, QuasaRelCard target) {
		if (target == GameModel.GetHero(parent) && attacker.ownerSide != parent.ownerSide && GameModel.GetHero(parent).shadowEnergy >= 2) {
			attacker.SetOnFire(GameModel.GetHero(parent));
		}
	}
}
