/*
 * Defines an artifact item with durability 3 whose ability costs 1. Using it lets its owner draw
 * one card and lowers durability by one. The ability is usable only in a turn where the game data
 * records arcane damage dealt to the enemy.
 */
using UnityEngine;

public class ScripturesOfTheRighteousCard : SpecificCard {

	public ScripturesOfTheRighteousCard () {


	}

	public override void Init () {

		parent.cardName = "Scriptures of the Righteous";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 2;
		parent.usesDurability = true;
		parent.durability = 3;
	}

	public override bool CanCast () {
		return CanCastOnlyOneItem ();


	}


		
	public override int AbilityCost () {
		return 1;
	}
	
	public override bool CanUseAbility () {
    return GameModel.gameData.arcaneDamageWasDealtToEnemyThisTurn;
	}

	public override void OnUseAbility () {
		GameModel.Draw (parent.ownerSide);
		parent.DecreaseDurability ();
	}
}
