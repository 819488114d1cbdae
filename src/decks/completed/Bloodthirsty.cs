using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/* 
Set: Calamity
Cost: 3
Type: Specialization
Class: Rogue
Subclass: Sway
Rarity: Rare

Specialization/Sway: Target friendly ally. Attach Bloodthirsty to that ally at the end of resolution. The attached ally gains +1 attack. Discard Bloodthirsty if the attached ally is used as an ability. Each time the attached ally kills an opposing ally, the attached ally gains an additional +1 attack, and this player draws a card at the end of resolution. This bonus lasts until the end of the turn. If there are no valid targets for this effect, Bloodthirsty cannot be cast. */

public class Bloodthirsty : SpecificCard
{
    /// <summary>
    /// Opposing allies that took lethal damage from the attached ally. OnDestroyed consumes the
    /// entries, and any left over are cleared at turn start and turn end.
    /// </summary>
    List<QuasaRelCard> alliesKilledByThisAlly = new List<QuasaRelCard>(); 
    /// <summary>
    /// Extra attack from kills this turn, added to the flat +1. For example, two kills give +3
    /// until OnTurnEnd resets it.
    /// </summary>
    int killBonusThisTurn = 0;
    public override void Init()
    {
        parent.cardName = "Bloodthirsty";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 3;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override List<QuasaRelCard> GetTargets()
    {
        return GetTargets_FriendlyAllies_ForAttachment();
    }
    
    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }
    
    public override void OnCast()
    {
        targets[0].AttachCard(parent);
        // Recalculates attack right away so the +1 from GetAttackValueChange shows as soon as the
        // card is attached.
        targets[0].UpdateAttack();
    }
    
    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if (card != parent.attachedTo)
            return 0;
        return 1 + killBonusThisTurn;
    }

    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
    {
        // Assumes the card is attached. Only OnTurnEnd allows attachedTo to be null.
        if (damagedCard.ownerSide == parent.attachedTo.ownerSide)
            return;
        if (damagedCard.cardType != CardTypeEnum.Ally)
            return;
        // Only hits whose damage reaches the target's current health count. For example, 2 damage
        // to an ally at 2 health is recorded, and 1 is not.
        if (di.damage < damagedCard.curHealth)
            return;
        // Damage with no source cannot be credited to the attached ally.
        if (di.source == null)
            return;
        if (di.source == parent.attachedTo)
            alliesKilledByThisAlly.Add(damagedCard);
    }

    /// <summary>
    /// The bonus and the draw are granted only when a recorded ally is actually destroyed. The
    /// entry is removed so one kill pays out once.
    /// </summary>
    public override void OnDestroyed(QuasaRelCard card)
    {
        if (card.ownerSide == parent.attachedTo.ownerSide)
            return;
        if (card.cardType != CardTypeEnum.Ally)
            return;
        // This card killed this ally per OnDamage.
        if (alliesKilledByThisAlly.Contains(card))
        {
            GameModel.Draw(parent.ownerSide);
            killBonusThisTurn++;
            parent.attachedTo.UpdateAttack();
            alliesKilledByThisAlly.Remove(card);
        }
    }
    
    public override void OnTurnStart()
    {
        alliesKilledByThisAlly.Clear();
    }
    
    /// <summary>
    /// Drops the kill bonus back to the flat +1 and refreshes attack, so the ally shows base +1
    /// after the turn ends.
    /// </summary>
    public override void OnTurnEnd()
    {
        alliesKilledByThisAlly.Clear();
        killBonusThisTurn = 0;
        if (parent.attachedTo != null)
            parent.attachedTo.UpdateAttack();
    }
}
