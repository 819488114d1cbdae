/*
 * Ally card that gets +1 attack and +1 health for each other living ally on its side matching card
 * number 124 of the Crystals set.
 */
using UnityEngine;

public class SparkCard : SpecificCard
{
    public override void Init ()
    {
        parent.cardName = "Spark";
        parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;

        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 1;

        parent.maxHealth = 1;
        parent.attack = 1;
        parent.attackType = AttackTypeEnum.Claw;
    }

    public override int GetAttackValueChange (QuasaRelCard card)
    {
        // Any bonus is 0 when passives are blocked, when another card is asked about, or when this
        // card is dead or in the graveyard.
        if (!GameModel.CheckCanUsePassiveAbilities(parent)) return 0;

        if (card != parent)
            return 0;

        if (parent.curHealth <= 0 || GameModel.GraveyardContains(parent))
            return 0;

        int count = 0;
        for(int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
        {
            QuasaRelCard ally = GameModel.GetAlly(parent.ownerSide, i);
            if (ally.IsCardNumber (124, CardSet.Crystals) && ally.curHealth > 0 && ally != parent)
            {
                count += 1;
            }
        }
        
        // Two matching living allies give 2, making a 3/3.
        return count;
    }
    
    public override int GetHealthValueChange (QuasaRelCard card)
    {
        // Health gains exactly the same amount as attack.
        return GetAttackValueChange (card);
    }
}
