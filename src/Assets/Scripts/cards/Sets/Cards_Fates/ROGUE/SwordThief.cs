/*
 * Defines a 2/3 Rogue ally that, when summoned with a target, applies Distract(1) and Stone(1) to
 * one enemy ally from the shared enemy-ally list. It asks for a target only when one exists and
 * its passives are usable.
 */
using System.Collections.Generic;

public class SwordThief : SpecificCard
{
    public override void Init()
    {
        //Sword Thief
        parent.cardName = "Sword Thief";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 2;
        parent.maxHealth = 3;
    }
 
    public bool OnSummonAbilityActive()
    {
        bool b = true;
        return GetTargets().Count > 0 && GameModel.CheckCanUsePassiveAbilities(parent) == b;
    }
    
    public override int NumberOfTargets()
    {
        return OnSummonAbilityActive() ? 1 : 0;
    }

    public override bool CanCast()
    {
        return true;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        return GetTargets_EnemyAllies();
    }

    public override void OnCast()
    {
        if(targets.Count > 0)
        {
            targets[0].Distract(1);
            targets[0].Stone(1);
        }
        
        GameModel.AddAlly(parent);

        // Cleared so the next cast does not reuse the old target.
        targets.Clear();
    }
}
