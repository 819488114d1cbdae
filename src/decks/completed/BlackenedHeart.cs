using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/* 
Set: Calamity
Cost: 3
Type: Specialization
Class: Rogue
Subclass: Sway
Rarity: Uncommon

Specialization/Sway: Target friendly ally: Attach Blackened Heart to this ally at the end of resolution. While this ally is attached, it prevents all non-combat damage dealt while shadow energy is used, and an opposing card that targets it during an ability costs its hero two Shadow Energy. If there are no valid targets for this effect, Blackened Heart cannot be cast. */

public class BlackenedHeart : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Blackened Heart";
        parent.rarity = RarityEnum.Uncommon;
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
    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }
    public override List<QuasaRelCard> GetTargets()
    {
        return GetTargets_FriendlyAllies_ForAttachment();
    }
    public override void OnCast()
    {
        targets[0].AttachCard(parent);
    }
    public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {
        if (check != parent.attachedTo)
            return 0;
        // Not shadow energy damage source
        if (!GameModel.gameData.usedShadowEnergy)
            return 0;
        // Blackened Heart prevents all damage first applied by non-combat shadow energy sources.
        if (isCombatDamage)
            return 0;
        return damage;
    }

    public override void OnTargeted(QuasaRelCard targeter, QuasaRelCard target)
    {
        if (target != parent.attachedTo)
            return;
        if (target.ownerSide == GameModel.CurSide())    // Not opponent's target.
            return;

        // Checks that this is truly an ability use. Done because this event is sent off for any target.
        if (GameModel.gameData.isAbility || GameModel.gameData.attacker.cardType == CardTypeEnum.Ability)
        {
            QuasaRelCard hero = GameModel.GetHero(targeter);
            if (hero != null)
                hero.SetShadowEnergy(hero.shadowEnergy - 2);
        }
    }
}
