/*
 * Hero card whose ability, once per turn, gives stealth to every card on this hero's side that is
 * not immune to shadow abilities. The usedAbility flag is set on use, read by CanUseAbility and
 * CheckHasStealth, and cleared in OnTurnStart. So the stealth lasts until the next turn start, and
 * the ability can't be used again before then.
 */
using UnityEngine;


public class MoonstalkerCard : SpecificCard
{
    private bool usedAbility;
    //-----------------------------------------------------------------	
    public MoonstalkerCard()
    {
    }
    //-----------------------------------------------------------------	
    public override void Init()
    {
        parent.cardName = "Moonstalker";
        parent.rarity = RarityEnum.Hero;
        parent.usableBy = UsableBy.Barovia | UsableBy.Werewolf;
        parent.cardType = CardTypeEnum.Hero;
        parent.usesShadowEnergy = true;

        parent.maxHealth = 28;
    }
    //-----------------------------------------------------------------	
    public override int AbilityCost()
    {
        return 3;
    }
    //-----------------------------------------------------------------	
    public override bool CanUseAbility()
    {
	if (!usedAbility)
		return true;
	return false;
    }
    //-----------------------------------------------------------------	
    public override void OnUseAbility()
    {
        usedAbility = true;
    }
    //-----------------------------------------------------------------	
    public override bool CheckHasStealth(QuasaRelCard check)
    {
        if (!usedAbility)
            return false;
        // Enemy cards never gain stealth here, and immune friendly cards are left out.
        if (check.ownerSide != parent.ownerSide)
            return false;
        if (check.cardScript.IsImmuneToShadowAbilities())
            return false;
        return true;
    }
    //-----------------------------------------------------------------	
    public override void OnTurnStart()
    {
        usedAbility = false;
    }
    //-----------------------------------------------------------------	
    public override float AI_ActionScore()
    {
        // The AI uses it only when the ability is available and the enemy has at least two allies.
        if (CanUseAbility() && GameModel.EnemyAlliesCount() >= 2)
            return 100;
        return -100;
    }
}
