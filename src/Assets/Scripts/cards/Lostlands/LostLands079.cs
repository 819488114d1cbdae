/*
 * Configures a common, cost-1 ability card marked Unusable; only Init is overridden, leaving
 * everything else to SpecificCard.
 */
using UnityEngine;

public class LostLands079 : SpecificCard {

	public LostLands079()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Lost Lands 079";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Unusable;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.None;
		
		parent.castCost = 1;
	}
}
