/*
 * Hero card whose ability, until the next turn start, gives the hero ambush and adds 2 to the
 * attack of the weapon it holds. The isUsedAbility flag is the state every member shares:
 * OnUseAbility sets it and refreshes the weapon. CheckHasAmbush and GetAttackValueChange read it,
 * OnSummoned refreshes a weapon played while it is set, and OnTurnStart clears it and refreshes
 * again.
 */
using UnityEngine;


public class DarkclawCard : SpecificCard
{
    /// <summary>
    /// True from ability use until the next turn start; every bonus in this card depends on it.
    /// </summary>
    private bool isUsedAbility;
    //-----------------------------------------------------------------	
    public DarkclawCard()
    {
    }
    //-----------------------------------------------------------------	
    public override void Init()
    {
        parent.cardName = "Darkclaw";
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
        // Returns true even when the flag is already set this turn.
        return true;
    }
    //-----------------------------------------------------------------	
    public override bool CheckHasAmbush(QuasaRelCard check)
    {
        if (!isUsedAbility)
            return false;
        if (check != parent)
            return false;
        return true;
    }
    //-----------------------------------------------------------------	
    public override void OnUseAbility()
    {
        isUsedAbility = true;
        QuasaRelCard weapon = GameModel.GetWeapon(parent);
        // With no weapon equipped, only the ambush part takes effect.
        if (weapon != null)
            weapon.UpdateAttack();
    }
    //-----------------------------------------------------------------	
    public override void OnSummoned(QuasaRelCard card)
    {
        if (isUsedAbility && card.cardSubType == CardSubTypeEnum.Weapon && card.ownerSide == parent.ownerSide)
            card.UpdateAttack();
    }
    //-----------------------------------------------------------------	
    public override int GetAttackValueChange(QuasaRelCard card)
    {
        // Only the weapon currently held by this hero gets the +2; any other card gets 0.
        if (isUsedAbility && card == GameModel.GetWeapon(parent))
            return 2;
        return 0;
    }
    //-----------------------------------------------------------------	
    public override void OnTurnStart()
    {
        if (isUsedAbility)
        {
            // The flag is cleared before the refresh, so the weapon recomputes its attack without
            // the +2.
            isUsedAbility = false;
            QuasaRelCard weapon = GameModel.GetWeapon(parent);
            if (weapon != null)
                weapon.UpdateAttack();
        }
    }
}
