/*
 * A Magic-type weapon for Battle Mages and Templars. While passive abilities are allowed, it gains
 * +1 attack if any friendly ally has the Templar subtype.
 */
using UnityEngine;

public class RodOfSmiting : SpecificCard {

	public override void Init()
	{
		parent.cardName = "Rod of Smiting";
        parent.rarity = RarityEnum.Uncommon;
		parent.usableBy =  UsableBy.BattleMage | UsableBy.Templar  ;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 5;
        parent.attack = 2;
        parent.durability = 4; 
		parent.attackType = AttackTypeEnum.Magic;
	}

    public override int GetAttackValueChange( QuasaRelCard card) {
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) { return 0;	}
        if(card != parent) { return 0;}
		bool hasTemplar = false;
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
			QuasaRelCard ally = GameModel.GetAlly(parent.ownerSide, i);
			// A single Templar is enough; more Templars still give only +1.
			if (ally.cardSubType == CardSubTypeEnum.Templar) {
				hasTemplar = true;
			}
		}
		if (hasTemplar) {
			return 1;
		} else {
			return 0;
		}

	}

}
