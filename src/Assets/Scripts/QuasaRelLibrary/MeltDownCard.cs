/*
 * An ability card that deals 99 damage to one targetable item in GameModel's item list and then
 * draws the caster two cards. StartTargeting clears earlier picks and moves the camera to the
 * player's side.
 */
using UnityEngine;
using System.Collections.Generic;


public class MeltDownCard : SpecificCard {
	
	public MeltDownCard(){
		
	}

	override public void Init(){
		parent.cardName = "Melt Down";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}

	override public bool CanCast(){
		return (GetTargets().Count > 0);
	}

	override public int NumberOfTargets(){
		return 1;
	}


	override public List<QuasaRelCard> GetTargets(){
		// This local list hides the targets field. OnCast reads targets[0] from the field, which
		// is filled during targeting.
		List<QuasaRelCard> targets = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.ItemsCount(); i++){
			QuasaRelCard card = GameModel.GetItem(i);
			if (card.CanBeTargetedBy(parent) && card.cardType == CardTypeEnum.Item){
				targets.Add(card);
			}
		}
		return targets;
	}

	override public void StartTargeting(){
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}

	override public void OnCast(){
		targets[0].Damage(99);
		GameModel.Draw(parent.ownerSide);
		GameModel.Draw(parent.ownerSide);
		MoveCastCardToGraveyard();
	}

}
