/*
 * Defines a Shadow undead ally costing 3 with 0 attack. On cast it joins the allies and, if a
 * target was chosen, deals 1 damage to it; later, a free ability deals 2 damage to a chosen enemy.
 * NumberOfTargets uses OnSummonAbilityActive, so casting asks for a target only when an enemy
 * exists and passive abilities are usable.
 */
using System.Collections.Generic;


public class DeathMageThaddeusCard : SpecificCard
{
    public DeathMageThaddeusCard()
    { }
    
    public override void Init()
	{
        parent.cardName = "Death Mage Thaddeus";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
    
        parent.cardSubType = CardSubTypeEnum.Undead;
        parent.castCost = 3;
        parent.attack = 0;
        parent.maxHealth = 4;
    }
    
    public bool OnSummonAbilityActive()
    {
        bool summonedNewAlly = true;
        // True only when at least one enemy is targetable and CheckCanUsePassiveAbilities returns
        // true; comparing with summonedNewAlly, which is always true, leaves that result
        // unchanged.
        return (GetTargets().Count > 0) && (GameModel.CheckCanUsePassiveAbilities(parent) == summonedNewAlly);
    }
    public override int NumberOfTargets()
    {
        return OnSummonAbilityActive() ? 1 : 0;
    }
    public override List<QuasaRelCard> GetTargets()
    {
        return GetTargets_AllEnemies();
    }
    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToEnemy();
    }
    public override bool CanCast()
    {
        return CanCastOnlyOneAlly();        
    }
    public override void OnCast()
    {
        GameModel.AddAlly(parent);
        
        // The list is empty when no target was requested, so the cast then only adds the ally.
        if (targets.Count > 0)
        {
            targets[0].Damage(1, 0, parent);
        }
    }
    // After cast abilities
    
    public override int NumberOfAbilityTargets()
    {
        return 1;
    }
    public override int AbilityCost()
    {
        return 0;
    }
    public override List<QuasaRelCard> GetAbilityTargets()
    {
        return GetTargets_AllEnemies();
    }
    public override bool CanUseAbility()
    {
        return (GetAbilityTargets().Count > 0);
    }
    public override void OnUseAbility()
    {
        MoveCameraToEnemy();
        
        if(targets.Count > 0)
        {
            targets[0].Damage(2, 0, parent);
        }
    }
}
