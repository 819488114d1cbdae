/*
 * Defines a two-cost warrior support item. While it is in play it gives each friendly ally one
 * point of damage reduction, and it destroys itself at the next turn start.
 */
using UnityEngine;

public class BattleHardenedCard : SpecificCard {

public BattleHardenedCard() : base() {}

public override void Init()
{
	parent.cardName = "Battle Hardened";
	parent.rarity = RarityEnum.Common;
	
	parent.usableBy = UsableBy.Warrior;
	
	parent.cardType = CardTypeEnum.Ability;
	parent.cardSubType = CardSubTypeEnum.Support;
	
	parent.castCost = 2;
}

public override bool CanCast ()
{
	// Casting is gated by the base class's one-item rule.
	return (CanCastOnlyOneItem ());
}

public override void OnCast ()
{
	GameModel.AddItem (parent);
}

public override void OnTurnStart ()
{
	parent.DestroyCard ();
}

public override bool CheckIsDefender (QuasaRelCard checkCard, QuasaRelCard attacker)
{
	if (checkCard.ownerSide != parent.ownerSide)
		return (false);
	
	if (checkCard.cardType != CardTypeEnum.Ally)
		return (false);
	
	return (true);
}

public override int GetDamageReduction (QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
{
	if (check.ownerSide != parent.ownerSide)
		return (0);
	
	if (check.cardType != CardTypeEnum.Ally)
		return (0);
	
	// The reduction is a flat 1 whatever the damage amount, source or type. Enemy cards and
	// non-ally cards get 0.
	return (1);
}

}
