/*
 * Defines a Shadow support card that goes into play among the items. While it is there, allies on
 * its owner's side get +1 attack and Ambush, and Stealth and Hidden checks pass only for cards on
 * that side. OnCast and OnTurnEnd each refresh every ally's attack so the bonus appears or
 * disappears at once. At turn end the card destroys itself with Damage(99).
 */
using UnityEngine;
using UnityEngine.UI;

/* 
Set: Calamity
Cost: 3
Type: Artifact
Class: Shadow
Subclass: Orb
Rarity: Common

Nocturnal Advantage gives allies +1 attack and Ambush while it remains in play. Destroy this Artifact at the end of this player's turn. */

public class NocturnalAdvantage : SpecificCard
{
    bool dying;
    public override void Init()
    {
        parent.cardName = "Nocturnal Advantage";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;
        parent.castCost = 3;
    }
    
    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }
    
    public override void OnCast()
    {
        dying = false;
        GameModel.AddItem(parent);
        
        for (int j = 0; j < GameModel.AlliesCount(); j++)
            GameModel.GetAlly(j).UpdateAttack();
    }

    public override bool CheckCanUseStealth(QuasaRelCard check)
    {
        return check.ownerSide == parent.ownerSide;
    }
    
    public override bool CheckCanUseHidden(QuasaRelCard check)
    {
        return check.ownerSide == parent.ownerSide;
    }
    
    public override int GetAttackValueChange(QuasaRelCard card)
    {
        // While dying is true this returns 0, so any recalculation done at that time drops the +1.
        if (dying)
            return 0;

        if (card.ownerSide != parent.ownerSide)
            return 0;
        if (card.cardType != CardTypeEnum.Ally)
            return 0;
        return 1;
    }
        
    public override bool CheckHasAmbush(QuasaRelCard attacker)
    {
        if (attacker.ownerSide != parent.ownerSide)
            return false;
        if (attacker.cardType != CardTypeEnum.Ally)
            return false;
        return true;
    }
    
    public override void OnTurnEnd()
    {
        // This is set before the refresh loop so that loop already sees a 0 bonus, while the card
        // itself is still in play until the Damage(99) that follows.
        dying = true;
        for (int i = 0; i < GameModel.AlliesCount(); i++)
            GameModel.GetAlly(i).UpdateAttack();
        parent.Damage(99);
    }
}
