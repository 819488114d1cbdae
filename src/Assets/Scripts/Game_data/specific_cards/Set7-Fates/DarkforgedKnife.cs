/*
 * A weapon that mills the opponent when its hero deals attack damage on a turn that already used
 * shadow energy. This happens twice. Each time, the last card of the opposing deck goes to the
 * graveyard and discard listeners are notified; an empty deck instead deals 1 empty-deck damage to
 * the opposing hero.
 */
using UnityEngine;

public class DarkforgedKnife : SpecificCard {

	public override void Init()
	{
		parent.cardName = "Darkforged Knife";
        parent.rarity = RarityEnum.Rare;
		parent.usableBy =  UsableBy.Shadow | UsableBy.Warrior | UsableBy.BattleMage;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 2;
        parent.attack = 1;
        parent.durability = 2; 
	}

	public override bool CanCast() {
		return true;
	}
    
    public override void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target ){
        if(GameModel.GetHero(parent) != attacker){ return;}
        
        if(GameModel.gameData.shadowEnergyWasUsedThisTurn == false){ return; }
        
        // Each pass checks the deck again, so a 1-card deck gives one discard and then 1
        // empty-deck damage.
        for( int i=0; i<2; i++) {
            QuasaRelCard discard = null;
            // With sides numbered 0 and 1, 1 - ownerSide is the opponent.
            if(GameModel.DeckCount( 1- parent.ownerSide) > 0) {
                discard = GameModel.GetDeck( 1- parent.ownerSide, GameModel.DeckCount( 1- parent.ownerSide) - 1);
                GameModel.RemoveDeck(discard);
                GameModel.AddGraveyard(discard);
            } else {
                GameModel.GetHero( 1- parent.ownerSide).Damage(1, 0, null, false, true,AttackTypeEnum.EmptyDeck);
            }            
            if( discard != null) {GameModel.OnDiscardFromDeck(1- parent.ownerSide, discard);}
			// Status is refreshed after each pass, so the effects of the first discard or damage
			// apply before the second.
			GameModel.RefreshStatus();
        }

    }

}
