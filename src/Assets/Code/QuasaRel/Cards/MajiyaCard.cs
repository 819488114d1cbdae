/*
 * Hero card whose ability deals 3 fire damage to one enemy ally that this hero can target, then
 * draws a card for the side whose turn it is. The AI uses a fixed score based on hand size. It
 * picks its target through the shared damage helper with the same amount of 3.
 */
using UnityEngine;
using System.Collections.Generic;


public class MajiyaCard : SpecificCard
{
    //-----------------------------------------------------------------	
    public MajiyaCard()
    {
    }
    //-----------------------------------------------------------------	
    public override void Init()
    {
        parent.cardName = "Majiya";
        parent.rarity = RarityEnum.Hero;
        parent.usableBy = UsableBy.Barovia | UsableBy.Madame;
        parent.cardType = CardTypeEnum.Hero;
        parent.usesShadowEnergy = true;

        parent.maxHealth = 26;
    }
    //-----------------------------------------------------------------	
    public override int AbilityCost()
    {
        return 4;
    }
    //-----------------------------------------------------------------	
    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> targets = new List<QuasaRelCard>();

        for (int i = 0; i < GameModel.EnemyAlliesCount();i++)
        {
            QuasaRelCard card = GameModel.GetEnemyAlly(i);
            // Each enemy ally is checked with CanBeTargetedBy against this hero; if none pass, the
            // ability is disabled.
            if (card.CanBeTargetedBy(parent))
                targets.Add(card);
        }
        return targets;
    }
    //-----------------------------------------------------------------	
    public override int NumberOfAbilityTargets()
    {
        return 1;
    }
    //-----------------------------------------------------------------	
    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count > 0;
    }
    //-----------------------------------------------------------------	
    public override void OnUseAbility()
    {
        if (!targets[0].cardScript.IsImmuneToShadowAbilities())
            targets[0].Damage(3,0,parent,false,false,AttackTypeEnum.Fire);
        // The draw happens even when the target is immune and takes no damage.
        GameModel.Draw(GameModel.CurSide());
    }
    //-----------------------------------------------------------------	
    public override float AI_ActionScore()
    {
        // A hand of 0 to 3 cards scores 20, and 4 or more scores 5.
        if (GameModel.HandCount() < 4)
            return 20;
        return 5;
    }
    //-----------------------------------------------------------------	
    public override QuasaRelCard AI_PickBestTarget()
    {
        return BestTargetForDamage(GetAbilityTargets(),3);
    }
}
