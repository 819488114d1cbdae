using System.Collections.Generic;
using UnityEngine;
#if !UNITY_IOS && !UNITY_ANDROID && !UNITY_WP_8_1 && !UNITY_WSA && !UNITY_WINRT
using System.Runtime.Serialization.Json;
#endif

// !CNUM! 168 Necromancer's Shroud
public class NecromancersShroud : SpecificCard
{
    private QuasaRelCard usedOn;

	public NecromancersShroud()
	{
	}

	public override void Init()
	{
		parent.cardName = "Necromancer's Shroud";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 3;
		parent.defense = 1;
		parent.durability = 3;
		parent.usesDurability = true;
	}

    // check if the card can be cast
    public override bool CanCast()
    {
        return true;
    }

    // check if the card can use its ability
    public override bool CanUseAbility()
    {
        if (GetAbilityTargets().Count <= 0)
        {
            return false;
        }

        if (parent.durability < 2)
        {
            return false;
        }
        return true;
    }

    public override int AbilityCost()
    {
        return 2;
    }

    // return the number of targets the ability requires
    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> retval = new List<QuasaRelCard>();

        for (int s = 0; s < GameModel.GraveyardCount(); s++)
        {
            QuasaRelCard target = GameModel.GetGraveyard(s);
            if ((target.cardSubType == CardSubTypeEnum.Undead) && (target.castCost <= 3) && (target.CanCast()))
            {
                retval.Add(target);
            }
        }

        return retval;
    }

	// do transfer from graveyard to field
	public override void OnUseAbility()
	{
	    GraveyardListDisplay.CloseGraveyard();

        targets[0].summonedAlready = true;
        GameModel.RemoveGraveyard(targets[0], true);

        GameModel.AddAllyWithoutSummoning(targets[0]);
        targets[0].MakeReadied();

        usedOn = targets[0];

		parent.DecreaseDurability();
		parent.DecreaseDurability();
	}

	public override void OnCardReset(QuasaRelCard card)
	{
		if (card == usedOn)
		{
		    usedOn = null;
		}
	}

	public override void OnDestroyed(QuasaRelCard card)
	{
		if (card == usedOn)
		{
			usedOn = null;
		}
	}

	public override void OnTurnEnd()
	{
		if (usedOn != null && GameModel.AlliesContains(usedOn, null))
		{
			usedOn.Damage(99, 0.5f, GameModel.GetHero(parent), false, false, AttackTypeEnum.None);
		}

		usedOn = null;
	}
}
