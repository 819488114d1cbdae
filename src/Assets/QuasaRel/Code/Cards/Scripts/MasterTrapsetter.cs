/*
 * Defines a 1/2 hunter ally whose ability, costing 2, makes its owner's next trap cheaper this
 * turn. The usedAbility flag links OnUseAbility, GetSummoningCostIncrease, OnCardCast and
 * OnTurnStart.
 */
using UnityEngine;

public class MasterTrapsetter : SpecificCard {

    private bool usedAbility = false;
    
	#region implemented abstract members of SpecificCard
	
	public override void Init ()
    {
        parent.cardName = "Master Trapsetter";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 1;
        parent.attack = 1;
        parent.maxHealth = 2;
	}
	
	public override bool CanCast()
	{
        return true;
	}

	public override bool CanUseAbility()
	{
        return true;
	}

	public override int AbilityCost()
	{
        return 2;
	}

	public override void OnUseAbility()
	{
        usedAbility = true;
	}

	public override int GetSummoningCostIncrease(QuasaRelCard card)
	{
        // The -3 applies only while the flag is set and only to traps owned by this card's side. A
        // negative increase lowers the summoning cost.
        if (!usedAbility) return 0;
        if (card.ownerSide != parent.ownerSide) return 0;
        if (card.cardSubType != CardSubTypeEnum.Trap) return 0;
        return -3;
	}
	
	public override void OnCardCast(QuasaRelCard card)
	{
        // Casting a trap clears the flag, so the discount covers one trap. OnTurnStart also clears
        // it if it was unused.
        if (card.cardSubType == CardSubTypeEnum.Trap) usedAbility = false;
	}

    public override void OnTurnStart()
    {
        usedAbility = false;
    }

	#endregion
}
