/*
 * Configures a common, cost-1 ability card marked Unusable; only Init is overridden, leaving
 * everything else to SpecificCard.
 */
using UnityEngine;

public class LostLands080 : SpecificCard {

	public LostLands080()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Lost Lands 080";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Unusable;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.None;
		
		parent.castCost = 1;
	}
}
