/*
 * Makes a hasty Undead ally that gets cheaper to summon while the opponent has more allies on the
 * field than its owner.
 */
using UnityEngine;
using GameDataEditor;

public class Frostmare : SpecificCard
{

	public Frostmare(){
	}

	public override void Init()
	{
		parent.cardName = "Frostmare";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Undead;
		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 1;
		parent.attackType = AttackTypeEnum.Ice;
		parent.keywords |= KeywordAbilities.Haste;
	}

	public override int GetSummoningCostIncrease(QuasaRelCard card){
		if (!GameModel.CheckCanUsePassiveAbilities (parent))
			return 0;
		
		if (card != parent)
			return 0;
		
		// A tie does not count. With 3 enemy allies and 3 friendly ones it returns 0; with 4
		// against 3 it returns -2, a negative increase.
		if (GameModel.EnemyAlliesCount () <= GameModel.AlliesCount ())
			return 0;
		
		return -2;
	}
}
