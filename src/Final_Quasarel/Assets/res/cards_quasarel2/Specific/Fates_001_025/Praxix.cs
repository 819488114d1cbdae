/*
 * Sets up a hero whose 4-cost ability runs in two phases in live play. The first three uses each
 * mill the top card of both decks, count the allies milled, and queue a click on this hero so the
 * ability runs again. After the third mill, partOneDone is set, and the next use deals totalAllies
 * damage to one enemy target. usedShadowEnergy stays false until the final step or a cancel.
 * Cancel and OnTurnStart reset partOneDone, millsDone and totalAllies. In simulation the ability
 * only clears its targets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SharpUnit;

public class Praxix : SpecificCard
{

	bool partOneDone;
	/// <summary>
	/// Counts the mills done in phase one. It reaches 3 before the damage phase starts.
	/// </summary>
	int millsDone;
	
	/// <summary>
	/// Counts the ally cards milled from both decks. It is shown on the target button and becomes
	/// the damage amount, e.g. 2 allies from this deck and 1 from the enemy's gives 3 damage.
	/// </summary>
	int totalAllies;
	
	public override void Init() {
		parent.cardName = "Praxix";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Shadow | UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 28;
		parent.usesShadowEnergy = true;
	}
	


	public override int ShowXForTargetButton() {
		return totalAllies;
	}
	
	public override bool CanBeCanceled() {
		return true;
	}
	
	public override bool ShowDoneInsteadOfCancel() {
		return partOneDone;
	}

	/// <summary>
	/// Canceling mid-sequence still marks shadow energy as used and throws away any counted allies.
	/// </summary>
	public override bool OnCanceled() {
		GameModel.gameData.usedShadowEnergy = true; // pay the cost
		partOneDone = false;
		millsDone = 0;
		totalAllies = 0;
		
		return false; // return false to cancel
	}

	public override void OnTurnStart () {
		partOneDone = false;
		millsDone = 0;
		totalAllies = 0;		
	}
	
	public override int AbilityCost() {
		return 4;
	}
	
	public override bool CanUseAbility() {
		return true;
	}
	
	/// <summary>
	/// One target is asked for only after phase one, and only when there is an enemy to hit and at
	/// least one ally was milled. Otherwise the use runs with no target.
	/// </summary>
	public override int NumberOfAbilityTargets() {
		
		if (GameModel.isSimulating) {
			return 0;
		}
					
		if (!partOneDone) {
			return 0;
		} 
		
		if (GetAbilityTargets().Count > 0 &&
			totalAllies > 0) {
			return 1;
		} 
		
		return 0;
	}

	public override List<QuasaRelCard> GetAbilityTargets() {
		return GetTargets_AllEnemies();
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToAll();
	}

	/// <summary>
	/// Does the same mill as one phase-one step, but also shows each card to the player and calls
	/// BlockInput between the two sides. The delay is 0 while observing a multiplayer game and 2
	/// otherwise.
	/// </summary>
	public IEnumerator DiscardOneCardFromEachDeck() {

		float delay = GameManager.mpIsObserving ? 0 : 2;
		
		QuasaRelCard mycard = null;
		if (GameModel.DeckCount() > 0) {
			// The last index is treated as the top of the deck.
			mycard = GameModel.GetDeck(GameModel.DeckCount() - 1);
			
			if (mycard.cardType == CardTypeEnum.Ally) {
				totalAllies += 1;
			}

			GameModel.RemoveDeck(mycard);
			GameModel.AddGraveyard(mycard);
			GameModel.ShowCardForPlayer(mycard);
		} else {
			// Milling an empty deck deals 1 EmptyDeck damage to that side's hero instead.
			GameModel.GetHero().Damage(1, 0, null, false, true, AttackTypeEnum.EmptyDeck);	
		}
		
		
		if (mycard != null) {
			GameModel.OnDiscardFromDeck(GameModel.CurSide(), mycard);
		}
		
		
		BlockInput(delay);
		
		yield return delay;

		QuasaRelCard yourcard = null;
		
		if (GameModel.EnemyDeckCount() > 0) {
			yourcard = GameModel.GetEnemyDeck(GameModel.EnemyDeckCount() - 1);
			
			if (yourcard.cardType == CardTypeEnum.Ally) {
				totalAllies += 1;
			}
			
			GameModel.RemoveDeck(yourcard);
			GameModel.AddGraveyard(yourcard);
			GameModel.ShowCardForPlayer(yourcard);
		} else {
			GameModel.GetEnemyHero().Damage(1, 0, null, false, true, AttackTypeEnum.EmptyDeck);	
		}
		
		
		if (yourcard != null) {
			// Sides are 0 and 1, so this gives the enemy side for the discard hook.
			GameModel.OnDiscardFromDeck(GameModel.CurSide() == 0 ? 1 : 0, yourcard);
		}
		
		
		BlockInput(delay);
		
		yield return delay;

	}

	public override void OnUseAbility() {


		if (!GameModel.isSimulating) {
			if (!partOneDone) {
				
				QuasaRelCard mycard = null;
				if (GameModel.DeckCount() > 0) {
					mycard = GameModel.GetDeck(GameModel.DeckCount() - 1);
					
					if (mycard.cardType == CardTypeEnum.Ally) {
						totalAllies++;
					}
					
					GameModel.RemoveDeck(mycard);
					GameModel.AddGraveyard(mycard);
				} else {
					GameModel.GetHero().Damage(1, 0, null, false, true, AttackTypeEnum.EmptyDeck);	
				}
				
				
				if (mycard != null) {
					GameModel.OnDiscardFromDeck(GameModel.CurSide(), mycard);
				}
				
				QuasaRelCard yourcard = null;
				if (GameModel.EnemyDeckCount() > 0) {
					yourcard = GameModel.GetEnemyDeck(GameModel.EnemyDeckCount() - 1);
					
					if (yourcard.cardType == CardTypeEnum.Ally) {
						totalAllies++;
					}
					
					GameModel.RemoveDeck(yourcard);
					GameModel.AddGraveyard(yourcard);
				} else {
					GameModel.GetEnemyHero().Damage(1, 0, null, false, true, AttackTypeEnum.EmptyDeck);	
				}
				
				
				if (yourcard != null) {
					GameModel.OnDiscardFromDeck(GameModel.CurSide() == 0 ? 1 : 0, yourcard);
				}
				
				

				// Queues a click on this hero so the ability fires again for the next mill. After
				// the third mill, the same click starts the damage phase.
				GameController.queuedClickedCard = parent;
				
				millsDone++;
				
				// prevClickedCard is set only on the first three mills.
				if (millsDone <= 3) {
					GameController.prevClickedCard = parent;
				}
				
				if (millsDone == 3) {
					// done with first part
					partOneDone = true;
				}
				
				// Kept false through the loop, so shadow energy is not marked as used between
				// steps.
				GameModel.gameData.usedShadowEnergy = false;
				
			} else {

				// Marks shadow energy as used before dealing damage, whether or not a hit lands.
				GameModel.gameData.usedShadowEnergy = true;
				
				if (totalAllies > 0 && 
				    targets.Count > 0 &&
				    !targets[0].cardScript.IsImmuneToShadowAbilities()) {
						
					// Deals damage equal to the milled-ally count. No damage is dealt if the count
					// is 0, there is no target, or the target is immune.
					targets[0].Damage(totalAllies, 0f, parent);
				}
				
				partOneDone = false;
				millsDone = 0;
				totalAllies = 0;
				
			}
		}
		
		targets.Clear();
		
		
		
		
	}


}
