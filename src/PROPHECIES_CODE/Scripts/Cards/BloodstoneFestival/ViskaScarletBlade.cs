/*
 * Builds a hasty ally limited to one copy on the field. Combat damage to it from heroes or weapons
 * is cut down to a single point.
 */
using UnityEngine;
using GameDataEditor;

public class ViskaScarletBlade : SpecificCard
{

	public ViskaScarletBlade(){
	}

	public override void Init()
	{
		parent.cardName = "Viska, The Scarlet Blade";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 6;
		parent.attack = 3;
		parent.maxHealth = 6;
		parent.keywords |= KeywordAbilities.Haste;
	}

	public override bool CanCast(){
		return CanCastOnlyOneAlly ();
	}

	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType){
		if (!GameModel.CheckCanUsePassiveAbilities (parent))
			return 0;

		if (check != parent)
			return 0;
		
		if (!isCombatDamage)
			return 0;
		
		// The reduction grows with the hit. For example, 5 damage from a hero gives a reduction of
		// 4, while 3 from a weapon gives 2. Other attackers, and damage outside combat, get no
		// reduction.
		if (attacker.cardType == CardTypeEnum.Hero || attacker.cardSubType == CardSubTypeEnum.Weapon)
			return damage - 1;
		
		return 0;
	}
}
