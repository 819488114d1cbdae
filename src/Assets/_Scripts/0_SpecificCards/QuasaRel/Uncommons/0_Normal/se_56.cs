/*
 * Defines a Shadow Defender ally costing 4 that uses shadow energy; its ability, costing 1, deals
 * 1 damage to one enemy ally. The same enemy-ally list drives CanUseAbility and the AI's pick,
 * which BestTargetForDamage makes for 1 damage.
 */
using System.Collections.Generic;


public class CobraDemonCard : SpecificCard
{
    public CobraDemonCard()
    { }
    
    public override void Init()
	{
        parent.cardName = "Cobra Demon";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
    
        parent.castCost = 4;
        parent.attack = 1;
        parent.maxHealth = 5;
        parent.keywords = KeywordAbilities.Defender;
        parent.attackType = AttackTypeEnum.Claw;
        parent.usesShadowEnergy = true;
    }
    public override int AbilityCost()
    {
        return 1;
    }
    public override int NumberOfAbilityTargets() 
    {
        return 1;
    }
    public override List<QuasaRelCard> GetAbilityTargets() 
    {
        return GetTargets_EnemyAllies();
    }
    public override bool CanUseAbility()
    {
        return (GetAbilityTargets().Count > 0);
    }
    public override void OnUseAbility()
    {
        // A target immune to shadow abilities takes no damage; the ability simply ends here.
        if(targets[0].cardScript.IsImmuneToShadowAbilities())
        {
            return;
        }
		targets[0].Damage(1, 0, parent);
	}
    public override QuasaRelCard AI_PickBestTarget()
    {
        return BestTargetForDamage(GetAbilityTargets(), 1);
    }
}
