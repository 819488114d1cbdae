/*
 * A shadow-energy weapon whose free ability can only be used on a turn when a card was discarded
 * from anywhere. Using it turns on a +2 damage bonus and refreshes the attack value. The bonus
 * applies only while this card is its hero's equipped weapon and the opposing card in the combat
 * is an ally, whether the hero is attacking or defending. The bonus is switched off at both turn
 * start and turn end.
 */
using UnityEngine;

public class DaggerOfFate : SpecificCard {

	/// <summary>
	/// Turned on by OnUseAbility and read by both damage-increase methods.
	/// </summary>
	private bool abilityActive = false;

	public override void Init()
	{
		parent.cardName = "Dagger of Fate";
        parent.rarity = RarityEnum.Uncommon;
		parent.usableBy =  UsableBy.Shadow | UsableBy.Warrior | UsableBy.BattleMage;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 3;
        parent.attack = 1;
        parent.durability = 3; 
        parent.usesShadowEnergy = true;
	}
    
    public override int AbilityCost() {
        return 0;
    }

	public override int NumberOfAbilityTargets() {
		return 0;
    }
    public override bool CanUseAbility() {
       if(GameModel.gameData.discardedFromAnywhereThisTurn){return true;}
       return false;
    }
    
    
    public override void OnUseAbility() {
        abilityActive = true;
        parent.UpdateAttack();
    }

    public override void OnTurnEnd() {
		abilityActive = false;
    }

    public override void OnTurnStart() {
        abilityActive = false;
    }
    
    public override int GetAttackDamageIncrease(QuasaRelCard check, int dmg) {
        if (abilityActive == false) { return 0; }
        if(check != parent) { return 0;}
        if(check != GameModel.GetWeapon( GameModel.GetHero( parent) )   ) { return 0;}
        // When attacking, the bonus depends on the current combat target recorded in gameData.
        if(GameModel.gameData.target.cardType != CardTypeEnum.Ally){ return 0; }
        return 2;
    }
    
    public override int GetDefendDamageIncrease(QuasaRelCard check, int dmg) {
        if (abilityActive == false) { return 0; }
        if(check != parent) { return 0;}
        if(check != GameModel.GetWeapon( GameModel.GetHero( parent) )   ) { return 0;}
        // When defending, the attacker recorded in gameData must be an ally.
        if(GameModel.gameData.attacker.cardType != CardTypeEnum.Ally){ return 0; }
        return 2;
    }


}
