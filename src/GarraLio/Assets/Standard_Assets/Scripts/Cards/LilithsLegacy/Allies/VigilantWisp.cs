/*
 * Homunculus ally whose ability searches its owner's deck for a homunculus ally and puts it in
 * hand. StartTargeting regroups matching deck cards, highlights them and opens the deck view.
 * OnUseAbility closes the view, moves the chosen card to hand if there is room, and reshuffles the
 * deck. The ability cannot be cancelled. It needs a non-empty deck and a hand below the maximum. A
 * passive also keeps this card from attacking heroes.
 */
using System.Collections.Generic;

public class VigilantWisp : SpecificCard {
    public VigilantWisp():base(){
    }

    public override void Init(){
        parent.cardName = "Vigilant Wisp";
        parent.rarity = RarityEnum.Common;
        
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Homunculus;
        parent.attackType = AttackTypeEnum.Electric;
        parent.castCost = 2;
        parent.attack = 1;
        parent.maxHealth = 5;
    }
    
    public override int NumberOfAbilityTargets(){
        return 1;
    }

    public override int AbilityCost(){
        return 2;
    }

    public override bool CanBeCanceled(){
        return false;
    }

    public override bool CanUseAbility(){
        if (GameModel.DeckCount() == 0){
            return false;
        }
        if (GameModel.HandCount() == GameModel.MaxHandSize()){
            return false;
        }
        return true;
    }

    public override List<QuasaRelCard> GetAbilityTargets(){
        List<QuasaRelCard> result = new List<QuasaRelCard>();
		// On the opponent's turn the list stays empty, so there is nothing to pick.
		if (GameModel.CurSide() == parent.ownerSide){
			for (int i=0;i<GameModel.DeckCount();i++){
				QuasaRelCard card = GameModel.GetDeck(i);
				if (IsValidAbilityTarget(card)){
					result.Add(card);
				}
			}
		}
		return result;
    }

    private static bool IsValidAbilityTarget(QuasaRelCard check){
        return check.cardType == CardTypeEnum.Ally && check.cardSubType == CardSubTypeEnum.Homunculus;
    }

    public override void StartTargeting(){
        ClearTargets();
        if (GameModel.CurSide() == parent.ownerSide){
            GameModel.UnhighlightCards();
            GameModel.SetGameState(GameState.GameStateType.target);
            List<QuasaRelCard> reorder = new List<QuasaRelCard>();
            // Each removal shifts later cards down one place, so i-- checks the same index again.
            // The matches are then re-added in the order found, grouping them together.
            for (int i=0;i<GameModel.DeckCount();i++){
                QuasaRelCard card = GameModel.GetDeck(i);
                if (IsValidAbilityTarget(card)){
                    reorder.Add(card);
                    GameModel.RemoveDeck(card);
                    i--;
                }
            }
            for (int i=0;i<reorder.Count;i++){
                GameModel.AddDeck(reorder[i]);                
            }
            // Targets are collected after the regrouping, so the highlight list follows the new
            // deck order.
            GameModel.gameData.highlightedCards = GetAbilityTargets();
            DeckListDisplay.abilityCard = parent;
            DeckListDisplay.ShowDeck(parent.ownerSide);
           
        }
    }

    public override void OnUseAbility(){
		DeckListDisplay.CloseDeck();
		if (targets.Count > 0){
            // The hand is checked again here, and a full hand means no card moves. The deck is
            // still shuffled.
            if (GameModel.HandCount() < GameModel.MaxHandSize()){
			    GameModel.RemoveDeck(targets[0]);
                GameModel.ShowCardForPlayer(targets[0]);
			    GameModel.AddHand(targets[0]);
            }
		}
		// The shuffle seed comes from shared game state: with decks of 20 and 18 and heroes at 25
		// and 30 health, the seed is 93.
		int rand = GameModel.DeckCount()+GameModel.EnemyDeckCount()+
			GameModel.GetHero().curHealth+GameModel.GetEnemyHero().curHealth;
		GameModel.ShuffleDeck(GameModel.CurSide(), rand);
		targets.Clear();
    }

    public override bool CanBeAttackedBy(QuasaRelCard check, QuasaRelCard attacker){
        if (!GameModel.CheckCanUsePassiveAbilities(parent)){
            return true;
        }
        if (attacker != parent){
            return true;
        }
        // This blocks only attacks made by the wisp itself on a hero. Other attackers and other
        // targets are allowed.
        if (check.cardType == CardTypeEnum.Hero){
            return false;
        }
        return true;
    }
}
