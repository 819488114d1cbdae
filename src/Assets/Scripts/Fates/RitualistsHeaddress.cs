/*
 * Defines an uncommon armor item with cost 2, durability 3 and defense 1, whose 1-cost ability
 * takes two ally targets in order. The first must be a TwilightTribe ally, and the second can be
 * any other ally. When both are chosen, the first takes Damage(99) and the second gains 2 base
 * attack and 2 health. The targets are then cleared and durability drops whether or not both were
 * chosen.
 */
using System.Collections.Generic;

public class RitualistsHeaddress : SpecificCard {

	public RitualistsHeaddress() : base() {
	}

	public override void Init() {
		parent.cardName = "Ritualist's Headdress";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 2;
		parent.durability = 3;
		parent.defense = 1;
		parent.usesDurability = true;
	}

	public override bool CanCast() {
		return true;
	}

	public override bool CanUseAbility() {
		// Requires at least two allies, one of them TwilightTribe, so after the first pick at
		// least one other ally remains for the second.
		if ( GameModel.AlliesCount() < 2) return false;
		bool found = false;
		for(int i = 0; i < GameModel.AlliesCount(); i++ ) {
			QuasaRelCard ally = GameModel.GetAlly(i);
			if ( ally.cardSubType == CardSubTypeEnum.TwilightTribe ) {
				found = true;
			}
		}
		if ( !found ) return false;
		return true;
	}

	public override int AbilityCost() {
		return 1;
	}

	public override int NumberOfAbilityTargets() {
		return 2;
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveCameraToPlayer();
	}
	
	public override List<QuasaRelCard> GetAbilityTargets() {
		List<QuasaRelCard> targets = new List<QuasaRelCard>();
		// The shared targets list shows which pick is being made: an empty list means the first.
		if ( this.targets.Count == 0) {
			for( int i = 0; i < GameModel.AlliesCount(); i++ ) {
				QuasaRelCard card = GameModel.GetAlly(i);
				if ( card.cardSubType == CardSubTypeEnum.TwilightTribe ) {
					targets.Add(card);
				}
			}
		} else {
			for( int i = 0; i < GameModel.AlliesCount(); i++ ) {
				QuasaRelCard card = GameModel.GetAlly(i);
				if ( card != this.targets[0]) {
					targets.Add(card);
				}
			}
		}
		return targets;
	}

	public override void OnUseAbility() {
		if ( this.targets.Count == 2 ) {
			this.targets[0].Damage(99);
			this.targets[1].GainBaseAttack(2);
			this.targets[1].GainHealth(2);
		}
		this.targets.Clear();
		parent.DecreaseDurability();
	}

}
