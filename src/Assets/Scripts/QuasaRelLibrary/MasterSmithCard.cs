/*
 * An ability card that returns a weapon or armor card from the graveyard to the hand. GetTargets
 * scans the graveyard by subtype, and CanCast needs at least one match. OnCast closes the
 * graveyard view, moves targets[0] from the graveyard into the hand, and then adds this card to
 * the graveyard.
 */
using UnityEngine;
using System.Collections.Generic;


public class MasterSmithCard : SpecificCard {
	public MasterSmithCard(){
		
	}

	override public void Init(){
		parent.cardName = "Master Smith";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}


	override public int NumberOfTargets(){
		return 1;
	}

	override public List<QuasaRelCard> GetTargets(){
		List<QuasaRelCard> gytargets = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.GraveyardCount(); i++){
			QuasaRelCard curcard = GameModel.GetGraveyard(i);
			// Only the subtype is checked here, not the owner or the card type.
			if (curcard.cardSubType == CardSubTypeEnum.Weapon || curcard.cardSubType == CardSubTypeEnum.Armor){
				gytargets.Add(curcard);
			}
		}
		return gytargets;
	}



	override public void StartTargeting(){
		ClearTargets();
		MoveToCastPosition();
	}

	override public bool CanCast(){
		if (GetTargets().Count > 0){
			return true;
		}
		return false;
	}

	override public void OnCast(){
		GraveyardListDisplay.CloseGraveyard();
		GameModel.RemoveGraveyard(targets[0], true);
		GameModel.AddHand(targets[0]);
		// This card is added only after the target has left the graveyard, so it cannot become the
		// target.
		GameModel.AddGraveyard(parent);
	}

	override public QuasaRelCard AI_PickBestTarget(){
		List<QuasaRelCard> availableTargets = GetTargets();
		// The search starts at 0 and uses a strict >, so the first card with the highest cost
		// wins. For costs 3, 6, 6 the first 6 is picked, and if every target costs 0 the result is
		// null.
		int highestValue = 0;
		QuasaRelCard highestPriority = null;
		for (int i = 0; i < availableTargets.Count; i++){
			QuasaRelCard current = availableTargets[i];
			if (current.castCost > highestValue){
				highestValue = current.castCost;
				highestPriority = current;
			}
		}
		return highestPriority;
	}

}
