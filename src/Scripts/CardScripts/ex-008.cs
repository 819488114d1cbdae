/*
 * Defines an ally that, while its passives are usable, blunts combat damage dealt to it by allies
 * or weapons and gains attack when a particular ally stands beside it.
 */
using UnityEngine;

public class RiderOfEllos : SpecificCard
{

    public RiderOfEllos()
    {
    }

    public override void Init()
    {
        parent.cardName = "Rider of Ellos";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 4;
        parent.maxHealth = 4;
    }

    public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {

        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return 0;
        }

        if( check != parent)
        {
            return 0;
        }

        if( !isCombatDamage )
        {
            return 0;
        }

        // Allies, weapon-subtype cards and attackers holding a weapon qualify. The reduction is
        // the damage minus 1, so a 4-damage hit is reduced by 3 and 1 gets through.
        if (attacker.cardType == CardTypeEnum.Ally || attacker.cardSubType == CardSubTypeEnum.Weapon || GameModel.GetWeapon(attacker) != null)
        {
            return (damage - 1);
        }
        else
        {
            return 0;
        }
        
    }

    /// <summary>
    /// Every summon triggers a recount, so the bonus from GetAttackValueChange follows allies
    /// entering play.
    /// </summary>
    public override void OnSummoned(QuasaRelCard card)
    {
        parent.UpdateAttack();
    }

    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return 0;
        }

        if( card != parent )
        {
            return 0;
        }

        // Gives +1 attack if any other ally on this side is number 8 of the Prophecies set. The
        // bonus stays at 1 however many allies match.
        for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
        {
            QuasaRelCard curCard = GameModel.GetAlly(parent.ownerSide, i);
            if( curCard != parent && curCard.cardSet == CardSet.Prophecies && curCard.cardNumber == 8)
            {
                return 1;
            } 
        }

        return 0;
    }
}
