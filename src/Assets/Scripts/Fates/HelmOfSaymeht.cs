/*
 * Defines a common armor item with cost 4, defense 1 and durability 4, whose 1-cost ability
 * returns a weapon from its owner's graveyard to play. GetAbilityTargets lists only weapons that
 * cost 4 or less, are targetable and pass their own CanCast. OnUseAbility closes the graveyard
 * view, removes the chosen weapon from the graveyard and adds it as an item. It sets the weapon's
 * durability to 1 and spends one of the helm's durability.
 */
using System.Collections.Generic;

public class HelmOfSaymeht : SpecificCard {

	public HelmOfSaymeht() : base() {
	}

	public override void Init() {
		parent.cardName = "Helm of Saymeht";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 4;
		parent.defense = 1;
		parent.durability = 4;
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
		return 1;
	}

	public override void StartTargeting() {
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}

	public override List<QuasaRelCard> GetAbilityTargets() {
		List<QuasaRelCard> targets = new List<QuasaRelCard>();
		for(int i = 0; i < GameModel.GraveyardCount(); i++) {
			QuasaRelCard card = GameModel.GetGraveyard(i);
			if (card.cardSubType == CardSubTypeEnum.Weapon && card.CanBeTargetedBy(parent) && card.castCost <= 4 && card.CanCast()) {
				targets.Add(card);
			}
		}
		return targets;
	}

	public override void OnUseAbility() {
		GraveyardListDisplay.CloseGraveyard();
		GameModel.RemoveGraveyard(targets[0], true);
		GameModel.AddItem(targets[0]);
		targets[0].durability = 1;
		targets[0].UpdateDurability(false);
		parent.DecreaseDurability();
	}
}
