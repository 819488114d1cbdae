/*
 * A rare armor item costing 6, with defense 3 and durability 5, that the AI scores as a hero item.
 * At each turn start it burns the hero for 1 fire damage, removes attachments owned by the other
 * side, and clears negative effects.
 */
using UnityEngine;
using System;

using Random = UnityEngine.Random;

public class NovaInfusionCard : SpecificCard {

	
	public NovaInfusionCard(){
		
	}

	override public void Init(){
		parent.cardName = "Nova Infusion";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = (UsableBy)(8 + 512);
		parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 6;
		parent.defense = 3;
		parent.durability = 5;
	}

    override public float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }




	override public void OnTurnStart(){
        QuasaRelCard hero = GameModel.GetHero();

        hero.Damage(1, 0.2f, hero, false, false, AttackTypeEnum.Fire);
        for (int i = 0; i < hero.attachedCards.Count; i++)
        {
            QuasaRelCard curatt = hero.attachedCards[i];
            if (curatt.ownerSide != parent.ownerSide)
            {
                hero.RemoveAttachedCard(curatt, false);
                // The index steps back so that the card shifted into slot i is still checked, in
                // case the removal shortens the list.
                i--;
            }
        }

        hero.RemoveNegativeEffects();

		

	}


}
