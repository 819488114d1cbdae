/*
 * Defines a Shadow ally costing 3 whose ability, costing 1, stones one enemy ally.
 * GetAbilityTargets builds the list that CanUseAbility checks and that targets are chosen from.
 * OnUseAbility then acts on the first entry of the inherited targets list.
 */
using System.Collections.Generic;


public class MedusilCard : SpecificCard
{
    public MedusilCard()
    { }
    
    public override void Init()
	{
        parent.cardName = "Medusil";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
    
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 4;
        parent.attackType = AttackTypeEnum.Claw;
    }
    public override int AbilityCost()
    {
        return 1;
    }
    public override bool CanUseAbility ()
    {
        if(GetAbilityTargets().Count > 0)
        {
            return true;
        }
        return false;
    }
    public override int NumberOfAbilityTargets()
    {
        return 1;
    }
    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> aTargets = new List<QuasaRelCard>();
        for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            QuasaRelCard check = GameModel.GetEnemyAlly(i);
            // Allies with a positive stonedCountdown are skipped, so an ally that is already
            // stoned is not offered again; with no valid allies the list is empty and
            // CanUseAbility returns false.
            if (check.CanBeTargetedBy(parent) && check.stonedCountdown <= 0)
            {
                aTargets.Add(check);
            }
        }
        return aTargets;
    }
    public override void OnUseAbility()
    {
        targets[0].Stone(1);
    }
}
