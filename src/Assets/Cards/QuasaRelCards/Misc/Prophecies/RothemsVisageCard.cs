/*
 * Warrior armor that regains one durability, up to 5, whenever its hero gains shadow energy, and
 * deals 5 damage to that hero when it is destroyed. Its 2-cost ability sets usedAbility, which
 * makes CheckHasHaste grant haste to allies accepted by GameModel.AlliesContains until turn end,
 * skipping allies immune to shadow abilities.
 */
using UnityEngine;

public class RothemsVisageCard : SpecificCard {
	public bool usedAbility = false;
	
	public RothemsVisageCard () : base() {
		
	}
	
	public override void Init () {
		parent.cardName = "Rothem's Visage";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 7;
		parent.defense = 3;
		parent.durability = 5;
		parent.usesShadowEnergy = true;
	}
	
	public override int AbilityCost() {
		return 2;
	}
	
	public override bool CanUseAbility() {
		return true;
	}
	
	public override void OnGainedShadowEnergy (QuasaRelCard card) {
		if (card != GameModel.GetHero(parent)) {
			return;
		}
		// At durability 5, its starting value, further gains of energy add nothing.
		if (parent.durability < 5) {
			parent.durability++;
			parent.UpdateDurability(false);
		}
	}
	
	public override void OnDestroyed (QuasaRelCard card) {
		if (card != parent) {
			return;
		}
		GameModel.GetHero(card).Damage(5);
	}
	
	public override void OnUseAbility() {
		usedAbility = true;
	}
	
	public override bool CheckHasHaste(QuasaRelCard ally) {
		if (!usedAbility) {
			return false;
		}
		if (ally.cardScript.IsImmuneToShadowAbilities()) {
			return false;
		}
		if (GameModel.AlliesContains(ally)) {
			return true;
		}
		return false;
	}
	
	public override void OnTurnEnd() {
		usedAbility = false;
	}
}
