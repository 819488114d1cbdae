/*
 * A rare armor item costing 6, with defense 2 and durability 4, that strikes back when the hero
 * GameModel.GetHero returns for this card is attacked. The attacker takes 1 electric damage, and
 * if it is then no longer in play and alive, the combat is aborted.
 */
using UnityEngine;
using System;

using Random = UnityEngine.Random;

public class VioletThunderstormCard : SpecificCard {

	
	public VioletThunderstormCard(){
		
	}

	override public void Init(){
		parent.cardName = "Violet Thunderstorm";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = (UsableBy)(8 + 16);
		parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Armor;
 		parent.castCost = 6;
		parent.defense = 2;
		parent.durability = 4;
	}

    override public float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }



	override public void OnAttackBy(QuasaRelCard attacker, QuasaRelCard target){
		// Attacks on any other target are ignored.
		if (target != GameModel.GetHero(parent)){
			return;
		}
		
		attacker.Damage(1, 0.1f, target, false, false, AttackTypeEnum.Electric);

		if (!GameModel.StillInPlayAndAlive(attacker)){
			GameModel.gameData.abortCombat = true;
		}

	}

}
