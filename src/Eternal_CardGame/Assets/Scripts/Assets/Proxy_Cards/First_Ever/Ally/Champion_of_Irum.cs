/*
 * Defines a 2-cost Human ally whose attack and health each rise by one for every living opposing
 * ally that costs 3 or more, up to a bonus of 2. Both value-change hooks run the same count. Each
 * answers only for this card itself and returns 0 when its passives are blocked.
 */
using UnityEngine;

public class ChampionOfIrum : SpecificCard
{
	public ChampionOfIrum()
	{

	}

	public override void Init()
	{
		parent.cardName = "Champion of Irum";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;

		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 3;
	}

	public override bool CanCast()
	{
		return CanCastOnlyOneAlly();
	}

	public override int GetHealthValueChange(QuasaRelCard card)
	{
		if(GameModel.CheckCanUsePassiveAbilities(parent) == false)
			return 0;
		if(card != parent)
			return 0;
		int allies = 0;
		// 1 - parent.ownerSide picks the opposing side. Dead allies, with curHealth 0 or less,
		// don't count.
		for(int i = 0; i < GameModel.AlliesCount(1 - parent.ownerSide); i++)
		{
			QuasaRelCard ally = GameModel.GetAlly(1 - parent.ownerSide, i);
			if(ally.castCost >= 3 && ally.curHealth > 0)
			{
				allies++;
			}
		}
		// Cap: four qualifying enemy allies still give only +2.
		if(allies > 2)
			allies = 2;
		return allies;
	}
	public override int GetAttackValueChange(QuasaRelCard card)
	{
		if(GameModel.CheckCanUsePassiveAbilities(parent) == false)
			return 0;
		if(card != parent)
			return 0;
		int allies = 0;
		for(int i = 0; i < GameModel.AlliesCount(1 - parent.ownerSide); i++)
		{
			QuasaRelCard ally = GameModel.GetAlly(1 - parent.ownerSide, i);
			if(ally.castCost >= 3 && ally.curHealth > 0)
			{
				allies++;
			}
		}
		if(allies > 2)
			allies = 2;
		return allies;
	}
}
