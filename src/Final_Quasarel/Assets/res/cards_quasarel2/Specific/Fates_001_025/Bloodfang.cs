/*
 * Sets up a hero whose 5-cost ability picks a castable Valnotec card from hand and casts it as an
 * ally with +1/+1. OnUseAbility stores the pick in chosenAlly and clears usedShadowEnergy.
 * OnSummoned waits for that exact card to arrive, then applies the bonus and sets usedShadowEnergy
 * back to true. OnTurnStart clears chosenAlly.
 */
using System.Collections.Generic;
using UnityEngine;
using SharpUnit;

public class Bloodfang : SpecificCard
{


	/// <summary>
	/// Links the ability to the later OnSummoned call. It stays non-null until the chosen card is
	/// summoned or a new turn starts.
	/// </summary>
	QuasaRelCard chosenAlly;
	
	public override void Init() {
		parent.cardName = "Bloodfang";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Shadow | UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 28;
		parent.usesShadowEnergy = true;
	}

	public override void OnTurnStart() {
		chosenAlly = null;
	}



	
	public override int AbilityCost() {
		return 5;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override bool CanUseAbility() {
		// Needs at least one candidate, since exactly one target is chosen.
		return GetAbilityTargets().Count >= NumberOfAbilityTargets();
	}
	
	public override List<QuasaRelCard> GetAbilityTargets() {
		
		List<QuasaRelCard> returnVal = new List<QuasaRelCard>();
		
		for (int i = 0; i < GameModel.HandCount(); i++) {
			
			QuasaRelCard card = GameModel.GetHand(i);
			
			// A card qualifies only if its subtype is Valnotec and CanCast allows it right now.
			if (card.cardSubType == CardSubTypeEnum.Valnotec && card.CanCast()) {
				returnVal.Add(card);
			}			
		}
		
		return returnVal;
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveCameraToPlayer();
	}
	

	
	public override void OnUseAbility() {

		chosenAlly = targets[0];

		// In live play the pick becomes a queued click, so the card is cast through the normal
		// path. In simulation it is added straight to the allies.
		if (!GameModel.isSimulating) {
			// cast the chosen card manually upon selection
			GameController.queuedClickedCard = targets[0];

			// The flag stays false while the cast is pending. OnSummoned sets it back to true.
			GameModel.gameData.usedShadowEnergy = false;
		} else {
			GameModel.AddAlly(chosenAlly);
			
			GameModel.gameData.usedShadowEnergy = false;
		}
		
	}



	public override void OnSummoned(QuasaRelCard card) {
		// Any other summon is ignored, so the bonus goes only to the card picked by the ability.
		if (card != chosenAlly) {
			return;
		}

		if (chosenAlly == null) {
			return;
		}

		chosenAlly.GainBaseAttack(1);
		chosenAlly.GainHealth(1);


		GameModel.gameData.usedShadowEnergy = true;
		chosenAlly = null;
	}


}
