/*
 * Defines an artifact item with durability 3 that needs no targets. Its ability costs 3 and gives
 * every ally on its owner's side +1 base attack and +1 health, then lowers durability by one.
 * Casting is limited by CanCastOnlyOneItem.
 */
using UnityEngine;


public class LastHarvestCard : SpecificCard {

	public LastHarvestCard () {


	}

	public override void Init () {


		parent.cardName = "The Last Harvest";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 1;
		parent.durability = 3;
    }

	public override bool CanCast () {
		return CanCastOnlyOneItem ();
	}

	public override bool CanUseAbility () {
		return true;
	}


	public override int AbilityCost () {
		return 3;
	}

	public override int NumberOfAbilityTargets () {
		return 0;
	}

	public override void OnUseAbility () {


		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
			QuasaRelCard target = GameModel.GetAlly (parent.ownerSide, i);

			target.GainBaseAttack (1);
			target.GainHealth (1);
		}


		// Durability drops once per use after the loop, even when the owner has no allies to buff.
		parent.DecreaseDurability();

	}



}
