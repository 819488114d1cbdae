/*
 * Ice ally that ignores ice damage, can't be frozen, freezes allies it hits in combat, and loses
 * base attack when burned. Every passive first checks CheckCanUsePassiveAbilities, so when that
 * check fails all of these are off at once.
 */
using UnityEngine;

public class FrostedUrigon : SpecificCard
{
	public FrostedUrigon()
	{
	}

	public override void Init()
	{
		parent.cardName = "Frosted Urigon";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 5;
		parent.attack = 3;
		parent.maxHealth = 5;
		parent.attackType = AttackTypeEnum.Ice;
	}
	
	public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
	{
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return;
		}
		
		if(di.damage == 0)
		{
			return;
		}
		
		// When it is the damaged card, only fire matters: it costs 1 base attack, floored at 0 (3
		// becomes 2, 0 stays 0). Any other type of damage to itself changes nothing here.
		if(damagedCard == parent)
		{
			if(di.damageType == AttackTypeEnum.Fire)
			{
				if(parent.baseAttack > 0)
				{
					parent.baseAttack--;
				}
				parent.UpdateAttack();
			}
			
			return;
		}
		
		if(damagedCard.cardType != CardTypeEnum.Ally)
		{
			return;
		}
		
		if(di.source != parent)
		{
			return;
		}
		
		if(!di.isCombatDamage)
		{
			return;
		}
		
		// Reached only for nonzero combat damage that this card dealt to an ally.
		damagedCard.Freeze(1);

	}
	
	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return 0;
		}
	
		if(check != parent)
		{
			return 0;
		}
		
		if(damageType != AttackTypeEnum.Ice)
		{
			return 0;
		}
		
		// Returning the full amount cancels all ice damage to itself, e.g. 4 ice damage is reduced
		// by 4.
		return damage;
	}
	
	public override bool CanBeFrozen()
	{
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			// Freeze immunity holds only while passives are usable.
			return true;
		}	
		
		return false;
	}
}
