/*
 * A Warrior weapon that feeds shadow energy and grows with friendly allies. Lethal combat damage
 * from its hero to an enemy ally adds 1 shadow energy. While passive abilities are allowed, it
 * gains +1 attack if any friendly ally's usableBy is exactly Shadow or exactly Warrior.
 */
using UnityEngine;

public class PithingSpear : SpecificCard {

	public override void Init()
	{
		parent.cardName = "Pithing Spear";
        parent.rarity = RarityEnum.Uncommon;
		parent.usableBy =  UsableBy.Warrior ;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 3;
        parent.attack = 1;
        parent.durability = 3; 
	}


	public override bool CanCast() {
		return true;
	}


	public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
		if(di.source != GameModel.GetHero(parent.ownerSide) ){ return; }   
		if(di.damage < damagedCard.curHealth ) { return; }
		if(GameModel.gameData.inCombat == false){ return; }
		if(damagedCard.cardType != CardTypeEnum.Ally ) { return; }
		// Friendly allies are excluded, so only enemy kills add energy.
		if (damagedCard.ownerSide == parent.ownerSide) { return; } 
		GameModel.GetHero(parent).SetShadowEnergy(GameModel.GetHero(parent).shadowEnergy + 1);
	}

    public override int GetAttackValueChange( QuasaRelCard card) {
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) { return 0;	}
        if(card != parent) { return 0;}
		bool hasShadowOrWarrior = false;
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
			QuasaRelCard ally = GameModel.GetAlly(parent.ownerSide, i);
			// This is an equality test, not a flag test, so an ally with a combined usableBy value
			// does not count.
			if (ally.usableBy == UsableBy.Shadow || ally.usableBy == UsableBy.Warrior ) {
				hasShadowOrWarrior = true;
				break;
			}
		}
		if (hasShadowOrWarrior) {
			return 1;
		} else {
			return 0;
		}

	}

}
