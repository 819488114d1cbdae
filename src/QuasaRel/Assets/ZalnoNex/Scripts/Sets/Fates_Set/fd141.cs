/*
 * Grave Resistance is a zero-cost support ability that stays in play as an item. It reduces by 1
 * any damage dealt to its owner's Undead cards, costs its owner's hero 1 damage at each of its own
 * sustain checks, and deals 99 damage to itself on the third turn start after casting.
 */
using UnityEngine;

public class GraveResistance : SpecificCard
{
	/// <summary>
	/// OnCast resets this count and OnTurnStart increments it; the self-damage fires only when the
	/// count equals exactly 3.
	/// </summary>
	int turnCount = 0;

	public GraveResistance()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Grave Resistance";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 0;
	}

	public override bool CanCast ()
	{
		return CanCastOnlyOneItem ();
	}

	public override void OnCast ()
	{
		GameModel.AddItem (parent);
		turnCount = 0;
	}

	public override void OnTurnStart ()
	{
		turnCount ++;
		if(turnCount == 3)
		{
			parent.Damage(99);
		}
	}

	/// <summary>
	/// Returns the reduction amount, not the reduced damage, and ignores the damage argument: 4
	/// damage to a friendly Undead card yields 1 here.
	/// </summary>
	public override int GetDamageReduction (QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if(check.ownerSide != parent.ownerSide)
		{
			return 0;
		}
		if(check.cardSubType != CardSubTypeEnum.Undead)
		{
			return 0;
		}
		return 1;
	}

	public override bool PaySustainCost (QuasaRelCard card)
	{
		if(card != parent)
		{
			return true;
		}
		GameModel.GetHero(parent).Damage(1, 0.0f, GameModel.GetHero(parent), false, true, AttackTypeEnum.EmptyDeck);
		return true;
	}



	


}
