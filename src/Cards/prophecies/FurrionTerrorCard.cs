/*
 * Defines a five-cost shadow fire ally. If passive abilities are allowed, it deals 2 fire damage
 * to every ally on both sides as it enters play. It also cancels fire damage to itself and takes
 * 99 damage when it is hit by ice damage or frozen.
 */
using UnityEngine;

public class FurrionTerrorCard : SpecificCard {

public FurrionTerrorCard() : base() {}

public override void Init()
{
	parent.cardName = "Furrion Terror";
	parent.rarity = RarityEnum.Rare;
	
	parent.usableBy = UsableBy.Shadow;
	
	parent.cardType = CardTypeEnum.Ally;
	
	parent.attackType = AttackTypeEnum.Fire;
	
	parent.castCost = 5;
	
	parent.attack = 4;
	parent.maxHealth = 3;
}

public override void OnCast ()
{
	// Added before the damage loops, so the friendly loop also hits the terror itself.
	GameModel.AddAlly (parent);
			
	if (!GameModel.CheckCanUsePassiveAbilities (parent))
		return;
	
	for (int i = 0; i < GameModel.AlliesCount (); i++)
	{
		QuasaRelCard check = GameModel.GetAlly (i);
		
		check.Damage (2, 0, parent, false, false, AttackTypeEnum.Fire);
	}
	
	for (int i = 0; i < GameModel.EnemyAlliesCount (); i++)
	{
		QuasaRelCard check = GameModel.GetEnemyAlly (i);
		
		check.Damage (2, 0, parent, false, false, AttackTypeEnum.Fire);
	}
}

public override int GetDamageReduction (QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
{
	if (!GameModel.CheckCanUsePassiveAbilities (parent))
		return (0);
	
	if (check != parent)
		return (0);
	
	if (damageType != AttackTypeEnum.Fire)
		return (0);
	
	// The reduction always exceeds the hit: for example, 2 fire damage yields a reduction of 101.
	return (damage + 99);
}

public override void OnDamage (QuasaRelCard damagedCard, DamageInfo di)
{
	if (!GameModel.CheckCanUsePassiveAbilities (parent))
		return;
	
	if (damagedCard != parent)
		return;
	
	if (di.damageType != AttackTypeEnum.Ice)
		return;
	
	// Any ice damage that reaches this card is answered with 99 damage to itself.
	parent.Damage (99);
}

public override void OnFrozen ()
{
	if (!GameModel.CheckCanUsePassiveAbilities (parent))
		return;
	
	parent.Damage (99);
}

}
