using UnityEngine;

/***********************************
 * Net Trap
 * Item Trap 2
 * Common
 * Hunter
 * When an enemy ally is summoned, that ally cannot exhaust or attack for 3 turns
 */

public class NetTrapCard : SpecificCard
{
	int turnCountdown = 0;
	public NetTrapCard()
	{
	}
	
	/////////////////////////
	
	public override void Init()
	{
		parent.cardName = "Net Trap";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Trap;
		parent.castCost = 2;
		parent.isPlayedFaceDown = true;
	}
    
	public override void OnCast()
    {
        GameModel.AddItem(parent);
    }
    public override void OnSummoned(QuasaRelCard card)
    {
		if (card.summonedAlready)
			return;
		if (GameModel.CurSide() == parent.ownerSide) // Our turn not theirs
			return;
		if (GameModel.gameData.trapTriggered)
			return;

        if (card.ownerSide != parent.ownerSide && card.cardType == CardTypeEnum.Ally && card.curHealth > 0)
        {
            card.Disable(3);
			parent.Damage(99);
			GameModel.TriggerTrap(parent);
        }
    }
}
