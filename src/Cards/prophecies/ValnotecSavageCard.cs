/*
 * Defines a four-cost shadow Valnotec ally whose damage reduction hook cancels combat damage dealt
 * to itself.
 */
using UnityEngine;

public class ValnotecSavageCard : SpecificCard {

public ValnotecSavageCard() : base() {}

public override void Init()
{
	parent.cardName = "Valnotec Savage";
	parent.rarity = RarityEnum.Rare;
	
	parent.usableBy = UsableBy.Shadow;
	
	parent.cardType = CardTypeEnum.Ally;
	
	parent.attackType = AttackTypeEnum.Claw;
	
	parent.cardSubType = CardSubTypeEnum.Valnotec;
	
	parent.castCost = 4;
	
	parent.attack = 2;
	parent.maxHealth = 2;
}

public override int GetDamageReduction (QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
{
	// Full damage reduction against combat damage
	if (!GameModel.CheckCanUsePassiveAbilities (parent))
		return (0);

	if (check != parent)
		return (0);

	if (!isCombatDamage)
		return (0);

	// Reduces by exactly the incoming amount, so 3 combat damage is reduced by 3, while non-combat
	// damage gets no reduction.
	return (damage);
}

}
