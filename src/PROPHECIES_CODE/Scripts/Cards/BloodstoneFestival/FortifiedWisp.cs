/*
 * Builds a sturdy Homunculus ally. While its passives work it takes 2 less damage from any source.
 * OnDamage grows it by 1 base attack when damage it deals in combat is at least an enemy ally's
 * current health.
 */
using UnityEngine;
using GameDataEditor;

public class FortifiedWisp : SpecificCard
{

	public FortifiedWisp(){
	}

	public override void Init()
	{
		parent.cardName = "Fortified Wisp";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.castCost = 4;
		parent.attack = 1;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Electric;
	}

	/// <summary>
	/// The flat 2 is returned whatever the damage size, type or attacker, but only when the damaged
	/// card is this one.
	/// </summary>
	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType){
		if (!GameModel.CheckCanUsePassiveAbilities (parent))
			return 0;

		if (check == parent)
			return 2;
		
		return 0;
	}

	public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di){
		if (!GameModel.CheckCanUsePassiveAbilities (parent))
			return;

		if (di.source != parent)
			return;

		// The test reads curHealth as it stands when the callback runs. For example, 3 damage
		// against curHealth 3 passes the test, while 2 against 3 returns.
		if (di.damage < damagedCard.curHealth)
			return;
		
		if (damagedCard.ownerSide == parent.ownerSide)
			return;

		if (damagedCard.cardType != CardTypeEnum.Ally)
			return;

		// Damage outside combat, such as from abilities, never grows the attack.
		if (!GameModel.gameData.inCombat)
			return;

		parent.GainBaseAttack (1);
	}
}
