/*
 * Hunter ally with Defender (cost 3, 2/5, bow). While it is at full health and passives are
 * usable, it reports its side's other bow allies as not attackable.
 */
using UnityEngine;

public class Sneerkrug : SpecificCard {

	public Sneerkrug()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Sneerkrug";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.None;
		
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 5;
		parent.attackType = AttackTypeEnum.Bow;
		parent.keywords = KeywordAbilities.Defender;
	}
	
	public override bool CanCast()
	{
		return CanCastOnlyOneAlly();
	}
	
	public override bool CanBeAttacked(QuasaRelCard check)
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return true;
		}
		
		if (parent.curHealth < parent.maxHealth)
		{
			return true;
		}
		
		// These unbraced ifs chain as a single AND: only a different ally on Sneerkrug's side with
		// a bow attack type is refused.
		if (check != parent)	
		if (check.cardType == CardTypeEnum.Ally)
		if (check.ownerSide == parent.ownerSide)
		if (check.attackType == AttackTypeEnum.Bow)
		{
			return false;
		}
		
		return true;
	}
}
