/*
 * A Bow-type weapon. Whenever its hero deals attack damage to a hero, the target hero's weapon and
 * armor each lose 1 durability, if that hero has them.
 */
using UnityEngine;

public class WeevilTippedCrossbow : SpecificCard {

	public override void Init()
	{
		parent.cardName = "Weevil-tipped Crossbow";
        parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.BattleMage | UsableBy.Shadow ;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 3;
        parent.attack = 2;
        parent.durability = 2; 
		parent.attackType = AttackTypeEnum.Bow;
	}

	public override bool CanCast() {
		return true;
	}
    
    public override void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target ){
		if (GameModel.GetHero(parent) != attacker) {return;}
		if (target.cardType != CardTypeEnum.Hero) { return;}
		// Weapon and armor are checked separately, so a hero with only armor still loses armor
		// durability.
		if (GameModel.GetWeapon(target) != null) {
			GameModel.GetWeapon(target).DecreaseDurability();
		}
		if (GameModel.GetArmor(target) != null) {
			GameModel.GetArmor(target).DecreaseDurability();
		}
    }

}
