using UnityEngine;

/// <summary>
/// BattleChargelCard - Battle Charge
/// (2) Ability - Support
/// When cast: this card is destroyed at the third turn start after it was cast.
/// Ability: deal 1 damage to your hero; for the rest of this turn your weapon deals +3 damage when fighting allies.
/// </summary>
public class BattleChargelCard : SpecificCard
{
    int turnCount;
    bool usedAbility = false;
    public override void Init()
    {
        parent.cardName = "Battle Chargel";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;
        parent.castCost = 2;
    }
    
    public override bool CanCast() { return CanCastOnlyOneItem(); }
    public override void OnCast()
    {
        turnCount = 0;
        GameModel.AddItem(parent);
    }
    
    public override void OnTurnStart()
    {
        turnCount++;
        if (turnCount == 3)
        {
            parent.Damage(99);
        }
    }
    
    public override int AbilityCost() { return 0; }

    public override bool CanUseAbility() { return true; }
    public override int NumberOfAbilityTargets() { return 0; }
    public override void OnTurnEnd() { usedAbility = false; }

    public override int GetAttackDamageIncrease(QuasaRelCard check, int dmg)
    {
        if (!usedAbility) { return 0; }
        
        if (check != GameModel.GetWeapon(GameModel.GetHero(parent))) { return 0; }
        if (GameModel.gameData.target.cardType != CardTypeEnum.Ally) { return 0; }
        
        return 3;
    }

    public override int GetDefendDamageIncrease(QuasaRelCard check, int dmg)
    {
        if (!usedAbility) { return 0; }
        
        if (check != GameModel.GetWeapon(GameModel.GetHero(parent))) { return 0; }
        if (GameModel.gameData.attacker.cardType != CardTypeEnum.Ally) { return 0; }
        
        return 3;
    }

    public override void OnUseAbility()
    {
        GameModel.GetHero().Damage(1, 0, GameModel.GetHero());
        usedAbility = true;
    }
}
