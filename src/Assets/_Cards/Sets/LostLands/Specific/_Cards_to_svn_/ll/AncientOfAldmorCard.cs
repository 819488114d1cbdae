using UnityEngine;

/// <summary>
/// AncientOfAldmorCard - Ancient of Aldmor
/// (7) Epic Neutral Ally - Aldmor 9/9 Claw
/// Passive Ability: This card summoning costs (1) less for each Aldmor you control; this card attacks for -X,
/// where X is your enemy hero's Shadow Energy.
/// </summary>
public class AncientOfAldmorCard : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Ancient of Aldmor";
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Aldmor;
        parent.castCost = 7;
	    parent.attack = 9;
        parent.maxHealth = 9;
		parent.attackType = AttackTypeEnum.Claw;
    }

    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent)) { return 0;}
        
        if (card != parent) { return 0; }
        
        int res = GameModel.GetHero(1 - parent.ownerSide).shadowEnergy;
        
        return -res;
    }

    public override int GetSummoningCostIncrease(QuasaRelCard card)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent)) { return 0;}
        
        if (card != parent) { return 0; }
        
        int ancients = 0;

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            QuasaRelCard ally = GameModel.GetAlly(i);
            
            if (ally.cardSubType == CardSubTypeEnum.Aldmor) { ancients++; }
        }
        
        return -ancients;
    }
}
