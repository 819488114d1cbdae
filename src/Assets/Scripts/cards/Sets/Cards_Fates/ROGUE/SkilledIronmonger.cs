/*
 * Defines a 2/3 Rogue ally whose on-summon step adds 1 durability to one Weapon or Armor item, on
 * either side, that it may target and that can gain bonuses. If no such item exists or its
 * passives are blocked, NumberOfTargets is 0 and OnCast only places the ally. Targets are cleared
 * after every cast.
 */
using System.Collections.Generic;

public class SkilledIronmonger : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Skilled Ironmonger";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 2;
        parent.attack = 2;
        parent.maxHealth = 3;
    }

    //When summoned, add +1 DUR to target Item or Armor

    public bool OnSummonAbilityActive()
    {
        bool b = true;
        return GetTargets().Count > 0 && GameModel.CheckCanUsePassiveAbilities(parent) == b;
    }
    
    public override int NumberOfTargets()
    {
        return OnSummonAbilityActive() ? 1 : 0;
    }

    public override void StartTargeting()
    {
        targets.Clear();

        MoveToCastPosition();
        MoveCameraToPlayer();
    }
    
    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> cards = new List<QuasaRelCard>();
        for(int i = 0; i < GameModel.ItemsCount(); i++)
        {
            QuasaRelCard item = GameModel.GetItem(i);
            // The same filter is applied to the friendly list here and to the enemy list below, so
            // items on both sides qualify.
            if(item.CanBeTargetedBy(parent) && item.canGainBonus)
            {
                if(item.cardSubType == CardSubTypeEnum.Weapon || item.cardSubType == CardSubTypeEnum.Armor)
                {
                    cards.Add(item);
                }
            }
        }
        for(int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            QuasaRelCard item = GameModel.GetEnemyItem(i);
            if(item.CanBeTargetedBy(parent) && item.canGainBonus)
            {
                if(item.cardSubType == CardSubTypeEnum.Weapon || item.cardSubType == CardSubTypeEnum.Armor)
                {
                    cards.Add(item);
                }
            }
        }
        
        return cards;
    }
    
    public override bool CanCast()
    {
        return true;
    }

    public override void OnCast()
    {
        GameModel.AddAlly(parent);
        
        // Empty when nothing was offered; the ally was still added above.
        if(targets.Count > 0)
        {
            targets[0].durability++;
            // The raw field is raised first, and UpdateDurability(false) is called with the new
            // value already in place.
            targets[0].UpdateDurability(false);
        }
        
        targets.Clear();
    }
}
