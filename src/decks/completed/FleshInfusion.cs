using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/* 
Set: Calamity
Cost: 2
Type: Specialization
Class: Rogue
Subclass: Sway
Rarity: Common

Specialization/Sway: Target friendly ally: Attach Flesh Infusion to this ally at the end of resolution. The attached ally gains +1 attack for each attachment on it (including Flesh Infusion). Whenever the attached ally is destroyed, the card that destroyed it is dealt 1 damage. If there are no valid targets for this effect, Flesh Infusion cannot be cast. */

public class FleshInfusion : SpecificCard
{
    bool dying;
    DamageInfo lastLethalDamage;
    public override void Init()
    {
        parent.cardName = "Flesh Infusion";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 2;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        return GetTargets_FriendlyAllies_ForAttachment();
    }
    
    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override void OnCast()
    {
        dying = false;
        targets[0].AttachCard(parent);
        targets[0].UpdateAttack();
    }

    public override void OnDestroyed(QuasaRelCard card)
    {
        if (card == parent)
        {
            dying = true;
            if (parent.attachedTo != null)
                parent.attachedTo.UpdateAttack();
        }
        else if (card == parent.attachedTo)
        {
            // Damage the source of the last lethal damage, or else the current side's hero.
            if (lastLethalDamage != null)
            {
                lastLethalDamage.source.Damage(1, 0, GameModel.GetHero(parent));
            }
            else
                GameModel.GetHero(GameModel.CurSide()).Damage(1, 0, GameModel.GetHero(parent));
        }
    }

    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if (card != parent.attachedTo || dying)
            return 0;
        return parent.attachedTo.AttachedCardsCount();
    }

    public override void OnCardAttached(QuasaRelCard attachedCard)
    {
        attachedCard.attachedTo.UpdateAttack();
    }
    public override void OnCardDetached(QuasaRelCard attachedTo, QuasaRelCard removed, bool dontKill, int sideBeforeGraveyard)
    {
        attachedTo.UpdateAttack();
    }

    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
    {
        if (damagedCard != parent.attachedTo)
            return;

        if (di.damage < damagedCard.curHealth)
            return;
        if (di.source == null)
            return;
        lastLethalDamage = di;
    }
}
