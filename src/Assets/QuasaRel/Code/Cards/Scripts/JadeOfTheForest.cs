/*
 * Defines a 3/4 hunter ally that uses shadow energy and has an ability costing 2. After the
 * ability is used, the ally can refuse targeting until the next turn start, depending on
 * CheckCanUseHidden.
 */
using UnityEngine;

public class JadeOfTheForest : SpecificCard {

    /// <summary>
    /// Set by OnUseAbility and cleared by OnTurnStart. CanBeTargeted reads it.
    /// </summary>
    bool usedAbility = false;

	#region implemented abstract members of SpecificCard
	
	public override void Init ()
    {
        parent.cardName = "Jade of the Forest";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 4;

        parent.usesShadowEnergy = true;
	}
	
	public override bool CanCast()
	{
        return CanCastOnlyOneAlly();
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

    public override void OnTurnStart()
    {
        usedAbility = false;
    }

    public override bool CanBeTargeted(QuasaRelCard check, QuasaRelCard targeter)
    {
        // Only this card is protected, and only while the flag is set and CheckCanUseHidden
        // returns true for it. Every other case stays targetable.
        if (!usedAbility) return true;
        if(check != parent) return true;
        if (GameModel.CheckCanUseHidden(check)) return false;
        return true;
    }
	#endregion
}
