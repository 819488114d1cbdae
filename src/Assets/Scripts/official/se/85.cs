/*
 * Face-down trap item. When an enemy ally is first summoned on the opponent's turn and no trap has
 * triggered yet, it deals 99 damage to that ally, deals 99 to itself and records the trigger
 * through GameModel.TriggerTrap.
 */
using UnityEngine;

/***********************************
 * Death Trap
 * Item Trap 3
 * Uncommon
 * Hunter
 * When an enemy ally is summoned, they take 99 Damage.
 */

public class DeathTrapCard : SpecificCard
{
	public DeathTrapCard()
	{
	}
	
	/////////////////////////
	
	public override void Init()
	{
		parent.cardName = "Death Trap";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Trap;
		parent.castCost = 3;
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

        // The curHealth check skips allies that are already at zero health when the summon is
        // reported.
        if (card.ownerSide != parent.ownerSide && card.cardType == CardTypeEnum.Ally && card.curHealth > 0)
        {
            card.Damage(99, 0f, GameModel.GetEnemyHero());
			parent.Damage(99);
			GameModel.TriggerTrap(parent);
        }
    }
}
