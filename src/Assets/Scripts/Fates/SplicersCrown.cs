/*
 * Defines an uncommon armor item with cost 2, defense 1 and durability 3, whose 1-cost ability
 * takes two picks. The first is any ally card from either graveyard, which is removed from the
 * graveyard and from the game. The second is a targetable Homunculus ally in play, which gains 1
 * base attack and 1 health.
 */
using System.Collections.Generic;

public class SplicersCrown : SpecificCard {

	public SplicersCrown() : base() {
	}

	public override void Init() {
		parent.cardName = "Splicer's Crown";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 2;
		parent.defense = 1;
		parent.durability = 3;
		parent.usesDurability = true;
	}

	public override bool CanCast() {
		return true;
	}
	
	public override bool CanUseAbility() {
		return ( GetAbilityTargets().Count > 0 );
	}
	
	public override int AbilityCost() {
		return 1;
	}

	public override int NumberOfAbilityTargets() {
		return 2;
	}

	public override void StartTargeting() {
		targets.Clear();
		MoveCameraToAll();
	}

	public override List<QuasaRelCard> GetAbilityTargets() {
		List<QuasaRelCard> targets = new List<QuasaRelCard>();
		// An empty targets list means the graveyard pick. Once that pick is made, the same call
		// closes the graveyard view and moves the camera to the player before listing Homunculus
		// allies. Building the list therefore also changes the view.
		if ( this.targets.Count == 0 ) {
			for(int i = 0; i < GameModel.GraveyardCount(); i++) {
				QuasaRelCard card = GameModel.GetGraveyard(i);
				if (card.cardType == CardTypeEnum.Ally ) {
					targets.Add(card);
				}
			}
			for(int i = 0; i < GameModel.EnemyGraveyardCount(); i++) {
				QuasaRelCard card = GameModel.GetEnemyGraveyard(i);
				if ( card.cardType == CardTypeEnum.Ally ) {
					targets.Add(card);
				}
			}
		} else {
			GraveyardListDisplay.CloseGraveyard();
			MoveCameraToPlayer();
			for( int i = 0; i < GameModel.AlliesCount(); i++ ) {
				QuasaRelCard card = GameModel.GetAlly(i);
				if ( card.cardSubType == CardSubTypeEnum.Homunculus && card.CanBeTargetedBy(parent) ) {
					targets.Add(card);
				}
			}
		}
		return targets;
	}
	
	public override void OnUseAbility() {
		// The graveyard card is exiled even if only one target was picked. The buff needs both
		// picks.
		if ( this.targets.Count > 0 ) {
			GameModel.RemoveGraveyard(this.targets[0], true);
			GameModel.RemoveFromTheGame(this.targets[0], true);
		}
		if ( this.targets.Count == 2 ) {
			this.targets[1].GainBaseAttack(1);
			this.targets[1].GainHealth(1);
		}
		parent.DecreaseDurability();

		this.targets.Clear();
	}
}
