/*
 * An ability card that deals 99 damage to one attachment and also deals 99 damage to its own card.
 * Targets come from the shared all-attachments helper. The AI ranks them with a private score that
 * looks up card numbers in two fixed lists and flips the sign by owner.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class SeverTiesCard : SpecificCard {
	
	public SeverTiesCard(){
		
	}

	override public void Init(){
		parent.cardName = "Sever Ties";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}

	override public int NumberOfTargets(){
		return 1;
	}

	override public List<QuasaRelCard> GetTargets(){
		return GetTargets_AllAttachments(parent);
	}

	override public bool CanCast(){
		// NumberOfTargets is 1, so a single attachment anywhere is enough to cast.
		return GetTargets().Count >= NumberOfTargets();
	}

	override public void StartTargeting(){
		MoveToCastPosition();
		targets.Clear();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}

	override public void OnCast(){
		targets[0].Damage(99);
		parent.Damage(99, 1f);
	}

	override public QuasaRelCard AI_PickBestTarget(){
		List<QuasaRelCard> availableTargets = GetTargets();
		float bestScore = -999;
		// Scores lie between -10 and 10, so the first card with the top score wins over the -999
		// start.
		int bestIndex = 0;
		for (int i = 0; i < availableTargets.Count; i++){
			if (score(availableTargets[i]) > bestScore){
				bestIndex = i;
				bestScore = score(availableTargets[i]);
			}
		}

		return availableTargets[bestIndex];
	}

	float score(QuasaRelCard card){
		float playerSide;
		if (card.ownerSide == parent.ownerSide){
			playerSide = 1;
		}
		else{
			playerSide = -1;
		}

		int[] good = new int[] {92, 97, 133, 154};
		int[] bad = new int[] {67, 72, 73, 75, 80, 82, 83, 89, 100};

		List<int> goodList = new List<int>(good);
		List<int> badList = new List<int>(bad);

		// A card number in the good list gives -10, one in the bad list gives +10, and any other
		// gives 0. After the sign flip, an own good attachment scores -10, an enemy good one +10,
		// an enemy bad one -10, and an own bad one +10.
		float score = 0;
		if (goodList.Contains(card.cardNumber)){
			score -= 10;
		}
		else if (badList.Contains(card.cardNumber)){
			score += 10;
		}

		score *= playerSide;
		return score;
	}
}
