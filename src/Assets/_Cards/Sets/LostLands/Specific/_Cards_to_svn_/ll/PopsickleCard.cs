/*
 * Implements an ice-attacking ally that can freeze one enemy ally when summoned and that deals
 * lethal damage to itself when hit by fire. OnCast freezes the chosen target, if there is one,
 * before adding this card to the ally row.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// PopsickleCard - Popsickle
/// (2) Common Mage Ally - Homonculus 1/4
/// When summoned: if your enemy controls more allies than you do, freeze an enemy ally for 1 turn.
/// When dealt fire damage: destroy this Ally.
/// </summary>
public class PopsickleCard : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Popsickle";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Homunculus;
        parent.castCost = 2;
	    parent.attack = 1;
        parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Ice;
    }
    
    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent)) { return; }
        
        // Only damage dealt to this card counts; when its type is fire, the card deals 99 damage
        // to itself.
        if (damagedCard != parent) { return; }
        if (di.damageType == AttackTypeEnum.Fire)
        {
            parent.Damage(99);
        }
    }

    public bool OnSummonAbilityActive()
    {
        bool shouldEffectWork = true;
        return GetTargets().Count > 0 && GameModel.CheckCanUsePassiveAbilities(parent) == shouldEffectWork;
    }

    public override int NumberOfTargets()
    {
        // An enemy with 3 allies against your 2 gives one target, if a freezable enemy ally
        // exists; 2 against 2 gives none.
        if (GameModel.EnemyAlliesCount() > GameModel.AlliesCount()) { return OnSummonAbilityActive() ? 1 : 0; }
        
        return 0;
    }

    public override List<QuasaRelCard> GetTargets() { return GetTargets_EnemyAllies_ForDisable(parent); }
    public override bool CanCast() { return true; }

    public override void OnCast()
    {
        // targets is empty when no target was requested, so the freeze is skipped and the ally is
        // still added.
        if (targets.Count > 0)
        {
            targets[0].Freeze(1);
        }

        GameModel.AddAlly(parent);
        targets.Clear();
    }
    
}
