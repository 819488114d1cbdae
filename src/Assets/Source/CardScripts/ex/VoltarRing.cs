/*
 * An artifact limited by CanCastOnlyOneItem that changes electric damage by 1 either way. Electric
 * cards deal or take 1 more in fights against the other side's attacker or target. Electric damage
 * to the owner's cards drops by 1. Non-combat electric damage to opposing cards rises by 1.
 */
using UnityEngine;

public class VoltarRing : SpecificCard
{
	public VoltarRing()
	{
	}

	public override void Init()
	{
		parent.cardName = "Voltar's Ring";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 4;
	}
	
	public override bool CanCast()
	{
		return CanCastOnlyOneItem();
	}
	
	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}

	public override int GetDefendDamageIncrease(QuasaRelCard check, int damage)
	{
		// Adds 1 when the checked card is electric and the attacker in gameData is not on the ring
		// owner's side.
		QuasaRelCard attacker = GameModel.gameData.attacker;
		QuasaRelCard target = check;
			
		if(target.attackType != AttackTypeEnum.Electric)
		{
			return 0;
		}
		
		if(attacker.ownerSide == parent.ownerSide)
		{
			return 0;
		}
		
		return 1;
	}

	public override int GetAttackDamageIncrease(QuasaRelCard check, int damage)
	{
		// The same test made against gameData.target: an electric checked card whose target is off
		// the owner's side gets +1.
		QuasaRelCard attacker = GameModel.gameData.target;
		QuasaRelCard target = check;
			
		if(target.attackType != AttackTypeEnum.Electric)
		{
			return 0;
		}
		
		if(attacker.ownerSide == parent.ownerSide)
		{
			return 0;
		}
		
		return 1;
	}

	
	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		// Opposing cards taking combat damage are left unchanged here.
		if(isCombatDamage && check.ownerSide != parent.ownerSide)
		{
			return 0;
		}
			
		if(damageType != AttackTypeEnum.Electric)
		{
			return 0;
		}
			
		if(check.ownerSide == parent.ownerSide)
		{
			// The owner's cards take 1 less electric damage, e.g. 3 becomes 2.
			return 1;	
		}
			
		// The negative reduction raises non-combat electric damage on opposing cards, e.g. a
		// 1-point hit becomes 2.
		return -1;
	}
}
