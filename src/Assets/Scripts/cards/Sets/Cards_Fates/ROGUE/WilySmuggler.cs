/*
 * Defines a 2/5 Rogue ally with a free ability that renews 2 resources and is usable only after an
 * item was summoned this turn.
 */
using UnityEngine;

public class WilySmuggler : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Wily Smuggler";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 2;
        parent.maxHealth = 5;
    }

    public override bool CanUseAbility()
    {
        return GameModel.gameData.itemWasSummonedThisTurn;
    }

    public override int AbilityCost()
    {
        // With cost 0, only CanUseAbility limits the ability.
        return 0;
    }

    public override void OnUseAbility()
    {
        GameModel.RenewResources(2);
    }
}
