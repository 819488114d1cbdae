/*
 * Hunter ally (cost 2, 1/4, bow) that gives haste to its owner's Hunter allies once the opposing
 * player has drawn a card this turn.
 */
using UnityEngine;

public class KrugalLookout : SpecificCard {

	public KrugalLookout()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Krugal Lookout";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.None;

		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Bow;
	}
	
	public override bool CheckHasHaste(QuasaRelCard ally)
	{
		if (GameModel.CheckCanUsePassiveAbilities(parent))
		{
			if (GameModel.gameData.opposingPlayerHasDrawnACardThisTurn)
			{
				// Applies to any Hunter ally found by AlliesContains, which includes the Lookout
				// itself.
				if (GameModel.AlliesContains(ally) && ally.usableBy == UsableBy.Hunter)
				{
					return true;
				}
			}
		}
		return false;
	}
}
