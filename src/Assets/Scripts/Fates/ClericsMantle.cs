/*
 * Defines an uncommon armor item with cost 3, durability 4 and defense 1. Its 1-cost ability
 * removes negative effects from one targetable Ravager ally and remembers that ally in usedOn. It
 * then follows targeting and destruction events: if an item or ability card that was just targeted
 * is destroyed, the remembered ally attacks the enemy hero when it still can. Turn end clears all
 * three tracked references, and usedOn is also dropped when that card is reset.
 */
using System.Collections.Generic;

public class ClericsMantle : SpecificCard {

	private QuasaRelCard usedOn = null;
	/// <summary>
	/// These two fields pair the latest item or ability target with whoever targeted it.
	/// OnDestroyed reacts only to that exact card.
	/// </summary>
	private QuasaRelCard lastTargetedItemOrAbility = null;
	private QuasaRelCard lastTargeter = null;

	public ClericsMantle() : base() {
	}

	public override void Init() {
		parent.cardName = "Cleric's Mantle";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 3;
		parent.durability = 4;
		parent.defense = 1;
		parent.usesDurability = true;
	}

	public override bool CanCast() {
		return true;
	}

	public override bool CanUseAbility() {
		return GetAbilityTargets().Count >= 1;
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
			if ( ally.cardSubType == CardSubTypeEnum.Ravager && ally.CanBeTargetedBy(parent) ) {
				targets.Add(ally);
			}
		}
		return targets;
	}

	public override void OnUseAbility() {
		usedOn = targets[0];
		usedOn.RemoveNegativeEffects();
		parent.DecreaseDurability();
	}
	
	public override void OnTargeted(QuasaRelCard targeter, QuasaRelCard target) {
		if ( target.cardType == CardTypeEnum.Item || target.cardType == CardTypeEnum.Ability ) {
			lastTargetedItemOrAbility = target;
			lastTargeter = targeter;
		} else {
			// A non-item, non-ability target chosen by a different targeter breaks the pairing.
			// The same targeter keeps it.
			if ( lastTargeter != targeter ) {
				lastTargetedItemOrAbility = null;
				lastTargeter = null;
			}
		}
	}

	public override void OnTurnEnd() {
		lastTargetedItemOrAbility = null;
		lastTargeter = null;
		usedOn = null;
	}
	
	public override void OnDestroyed(QuasaRelCard card) {
		if ( card.cardType != CardTypeEnum.Item && card.cardType != CardTypeEnum.Ability ) {
			return;
		}
		if ( lastTargetedItemOrAbility != card ) {
			return;
		}
		// 1 - ownerSide picks the other side, so owner 0 gives side 1. The attack also needs
		// usedOn to be alive in play, able to attack and allowed to attack that hero.
		QuasaRelCard enemyHero = GameModel.GetHero(1 - parent.ownerSide);
		if ( usedOn != null && GameModel.StillInPlayAndAlive(usedOn) && usedOn.CanAttack() && enemyHero.CanBeAttackedBy(usedOn) ) {
			GameModel.Attack(usedOn, enemyHero);
		}
	}


	public override void OnCardReset(QuasaRelCard card) {
		if ( card == usedOn ) usedOn = null;
	}
}
