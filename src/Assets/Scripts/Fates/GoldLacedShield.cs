/*
 * Defines a common armor item with cost 4, durability 3 and defense 2, whose 1-cost ability picks
 * one targetable ally and stores it in usedOn. The bonus is not applied directly. OnUseAbility
 * asks the ally to recompute its attack, and GetAttackValueChange then reports +2 for that card
 * and 0 for any other. Turn end, or a reset of that card, clears usedOn, so the +2 lasts until
 * then.
 */
using System.Collections.Generic;

public class GoldLacedShield : SpecificCard {

	private QuasaRelCard usedOn = null;

	public GoldLacedShield() : base() {
	}

	public override void Init() {
		parent.cardName = "Gold-Laced Shield";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 4;
		parent.durability = 3;
		parent.defense = 2;
		parent.usesDurability = true;
	}

	public override bool CanCast() {
		return true;
	}

	/// <summary>
	/// This counts allies only, so it can be true even when no ally passes CanBeTargetedBy.
	/// </summary>
	public override bool CanUseAbility() {
		return GameModel.AlliesCount() >= 1;
	}
	public override int AbilityCost() {
		return 1;
	}
	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override void StartTargeting() {
		targets.Clear();
		MoveCameraToPlayer();
	}

	public override List<QuasaRelCard> GetAbilityTargets() {
		List<QuasaRelCard> targets = new List<QuasaRelCard>();
		for( int i = 0; i < GameModel.AlliesCount(); i++) {
			QuasaRelCard ally = GameModel.GetAlly(i);
			if ( ally.CanBeTargetedBy(parent) ) {
				targets.Add(ally);
			}
		}
		return targets;
	}

	public override void OnUseAbility() {
		usedOn = targets[0];
		usedOn.UpdateAttack();
		parent.DecreaseDurability();
	}

	public override void OnTurnEnd() {
		usedOn = null;
	}

	public override int GetAttackValueChange(QuasaRelCard card) {
		if ( usedOn != card ) {
			return 0;
		}
		return 2;
	}
	
	public override void OnCardReset(QuasaRelCard card) {
		if ( card == usedOn ) usedOn = null;
	}

}
