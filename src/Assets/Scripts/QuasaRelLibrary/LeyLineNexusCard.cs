/*
 * An ability card that destroys one enemy item costing 5 or more and draws the caster a card.
 * CanCast requires GetTargets to find at least one such item. StartTargeting clears earlier picks
 * and points the camera at the enemy. OnCast then acts on the first chosen target.
 */
using UnityEngine;
using System.Collections.Generic;


public class LeyLineNexusCard : SpecificCard {
	
	public LeyLineNexusCard(){
		
	}

	override public void Init(){
		parent.cardName = "Ley Line Nexus";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 5;
	}

	override public int NumberOfTargets(){
		return 1;
	}


	override public List<QuasaRelCard> GetTargets(){
		List<QuasaRelCard> targets = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++){
			QuasaRelCard card = GameModel.GetEnemyItem(i);
			// Both checks must pass, so enemy items costing 4 or less are never offered.
			if (card.CanBeTargetedBy(parent) && card.castCost >= 5 && card.cardType == CardTypeEnum.Item){
				targets.Add(card);
			}
		}
		return targets;
	}

	override public bool CanCast(){
		return (GetTargets().Count > 0);
	}

	override public void OnCast(){
		// The draw and the graveyard move still happen when the chosen item cannot be destroyed.
		if (GameModel.CheckCanItemBeDestroyed(targets[0]) ) {
			targets[0].DestroyCard();
		}
		GameModel.Draw(parent.ownerSide);
		MoveCastCardToGraveyard();
	}

	override public void StartTargeting(){
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToEnemy();
	}

	override public QuasaRelCard AI_PickBestTarget(){
		List<QuasaRelCard> availableTargets = GetTargets();
		QuasaRelCard returnCard = null;
		int highestScore = -999;
		for (int i = 0; i < availableTargets.Count; i++){
			QuasaRelCard cur = availableTargets[i];
			int curScore = cur.castCost;
			if (cur.ownerSide == parent.ownerSide){
				// A card on the caster's own side scores its negated cost, so any enemy target
				// outranks it. For example, an enemy item costing 5 scores 5 and an own item
				// costing 7 scores -7.
				curScore = -cur.castCost;
			}
			if (curScore > highestScore){
				highestScore = curScore;
				returnCard = cur;
			}
		}
		return returnCard;
	}
}
