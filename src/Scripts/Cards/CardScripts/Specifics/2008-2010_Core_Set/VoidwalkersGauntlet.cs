using System.Collections.Generic;
using UnityEngine;
#if !UNITY_IOS && !UNITY_ANDROID && !UNITY_WP_8_1 && !UNITY_WSA && !UNITY_WINRT
using System.Runtime.Serialization.Json;
#endif

// !CNUM! 179 Voidwalker's Gauntlet
public class VoidwalkersGauntlet : SpecificCard
{
    private bool abilityUsed;

	public VoidwalkersGauntlet()
	{
	}

	public override void Init()
	{
		parent.cardName = "Voidwalker's Gauntlet";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 4;
		parent.defense = 1;
		parent.durability = 4;
		parent.usesDurability = true;
	}

    // check if the card can be cast
    public override bool CanCast()
    {
        return true;
    }

    // move discarded card back to top of deck
    public override void OnDiscardFromDeck(int theside, QuasaRelCard discardedCard)
    {
        if (theside != parent.ownerSide)
        {
            return;
        }
        if (!GameModel.GraveyardContains(discardedCard))
        {
            return;
        }

        GameModel.RemoveGraveyard(discardedCard, true);
        int tempCurSide = GameModel.CurSide();
        GameModel.SetCurSide(discardedCard.ownerSide);

        List<QuasaRelCard> store = new List<QuasaRelCard>();
        while (GameModel.DeckCount() > 0)
        {
            QuasaRelCard c = GameModel.GetDeck(0);
            store.Add(c);
            GameModel.RemoveDeck(c);
        }

        GameModel.AddDeck(discardedCard);
        for (int a = 0; a < store.Count; a++)
        {
            GameModel.AddDeck(store[a]);
        }

        GameModel.SetCurSide(tempCurSide);
    }

	public override bool CanUseAbility()
	{
		return true;
	}

	// turn on ability
    public override void OnUseAbility()
	{
		abilityUsed = true;
		parent.DecreaseDurability();
	}

	public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
	{
		if (!abilityUsed)
		{
			return;
		}

		if (GameModel.CurSide() == parent.ownerSide)
		{
			return; // don't redirect damage on your own turn
		}
		if (damagedCard != GameModel.GetHero(parent))
		{
			return; // don't care about non-hero damage
		}
		if (di.isCombatDamage)
		{
			return; // don't care about combat damage
		}
		if (di.damageType == AttackTypeEnum.EmptyDeck)
		{
			return;
		}
		if (di.damageType == AttackTypeEnum.HealthReduction)
		{
			return;
		}
		GameModel.GetHero(1 - parent.ownerSide).Damage(di.damage, di.delay, di.source, di.isCombatDamage,
			di.isCantBeReduced, di.damageType);
	}

	public override void OnTurnStart()
	{
		abilityUsed = false;
	}
}
