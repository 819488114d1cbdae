/*
 * Configures a common, cost-1 ability card marked Unusable; only Init is overridden, leaving
 * everything else to SpecificCard.
 */
using UnityEngine;

public class LostLands077 : SpecificCard {

	public LostLands077()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Lost Lands 077";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Unusable;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.None;
		
		parent.castCost = 1;
	}
}
