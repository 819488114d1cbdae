using UnityEngine;

/// <summary>
/// WarGiantCard - War Giant
/// (6) Common Warrior Ally 2/9 Sword
/// Passive Ability: this card may defend against an enemy ally while it isn't exhausted. If it attacks an ally, that ally is removed from the game.
/// </summary>
public class WarGiantCard : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "War Giant";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.None;
        parent.castCost = 6;
	    parent.attack = 2;
        parent.maxHealth = 9;
		parent.attackType = AttackTypeEnum.Sword;
    }
    
    public override bool CheckIsDefender(QuasaRelCard checkCard, QuasaRelCard attacker)
    {
        if (checkCard.ownerSide == parent.ownerSide) { return false; }
        if (checkCard.cardType != CardTypeEnum.Ally) { return false; }
        if (parent.isEffectivelyExhausted()) { return false; }
        
        return true;
    }
    
    public override void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent)) { return; }
        
        if (attacker == parent && target.cardType != CardTypeEnum.Hero)
        {
            GameModel.gameData.abortCombat = true;
            GameModel.RemoveFromTheGame(target, true);
        }
    }
}
