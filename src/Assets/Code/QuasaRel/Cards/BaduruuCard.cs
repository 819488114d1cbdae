/*
 * Hero card whose ability takes one castable weapon from the current hand, casts it through the
 * same hooks as a normal cast, then adds 1 base attack to it. GetAbilityTargets builds the
 * candidate list that both CanUseAbility and targeting rely on. OnUseAbility then works on the
 * single card left in targets after the choice.
 */
using UnityEngine;
using System.Collections.Generic;


public class BaduruuCard : SpecificCard
{
    //-----------------------------------------------------------------	
    public BaduruuCard()
    {
    }
    //-----------------------------------------------------------------	
    public override void Init()
    {
        parent.cardName = "Baduruu";
        parent.rarity = RarityEnum.Hero;
        parent.usableBy = UsableBy.Player | UsableBy.Barovia;
        parent.cardType = CardTypeEnum.Hero;
        parent.usesShadowEnergy = true;

        parent.maxHealth = 28;
    }
    //-----------------------------------------------------------------	
    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count > 0;
    }
    //-----------------------------------------------------------------	
    public override int AbilityCost()
    {
        return 4;
    }
    //-----------------------------------------------------------------	
    public override int NumberOfAbilityTargets()
    {
        return 1;
    }
    //-----------------------------------------------------------------	
    public override List<QuasaRelCard> GetAbilityTargets()
    {
        // Only cards of the weapon subtype that also pass CanCast are offered. A hand with no
        // castable weapon gives an empty list, which disables the ability.
        List<QuasaRelCard> weapons = new List<QuasaRelCard>();
        for (int i = 0; i < GameModel.HandCount();i++)
        {
            QuasaRelCard card = GameModel.GetHand(i);
            if (card.cardSubType == CardSubTypeEnum.Weapon && card.CanCast())
                weapons.Add(card);
        }
        return weapons;
    }
    //-----------------------------------------------------------------	
    public override void StartTargeting()
    {
        ClearTargets();
        MoveCameraToPlayer();
    }
    //-----------------------------------------------------------------	
    public override void OnUseAbility()
    {
        // The weapon leaves the hand before its cast hooks run, and the +1 base attack is applied
        // last, after OnCardCast and the hand refresh.
        GameModel.RemoveHand(targets[0]);
        targets[0].OnCast();
        GameModel.OnCardCast(targets[0]);
        UpdateHand();
        targets[0].GainBaseAttack(1);
    }
    //-----------------------------------------------------------------	
    public override float AI_ActionScore()
    {
        if (!CanUseAbility())
            return -100;
        // The AI skips the ability while this hero already holds a weapon, even if weapons are
        // castable.
        if (GameModel.GetWeapon(parent) != null)
            return -100;
        return 100;
    }
}
