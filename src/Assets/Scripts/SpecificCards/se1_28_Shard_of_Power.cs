/*
 * An Item artifact. While it is in play, each living Ally on its owner's side gets +2 attack, and
 * the max health of eligible own-side Allies is set to 1. OnCast sets the owner's flag in gameData
 * and adds the item. OnKilled, and OnDestroyed for this card, clear that flag.
 */
using UnityEngine;

public class ShardOfPowerCard : SpecificCard
{
    private bool dying;
    public override void Init ()
    {
        parent.cardName = "Shard of Power";
        parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;

        parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 3;
    }
    
    public override int GetMaxHealth (QuasaRelCard card)
    {
		// Returns 999 for enemy cards, non-Allies, and Allies whose script refuses shard damage.
		// Only eligible own-side Allies get 1.
		if (card.ownerSide != parent.ownerSide)
			return 999;

		if (card.cardType != CardTypeEnum.Ally)
			return 999;

        if (!card.cardScript.CanBeDamagedByShard())
        {
            return 999;
        }

        return 1;
    }

    
    public override bool CanCast ()
    {
        return CanCastOnlyOneItem();
    }
    
    public override int GetAttackValueChange (QuasaRelCard card)
    {
		if (card.cardType != CardTypeEnum.Ally)
			return 0;

		if (card.ownerSide != parent.ownerSide)
			return 0;

		// Allies with 0 health get no attack bonus.
		if (card.curHealth == 0)
			return 0;

        if (dying)
            return 0;

        return 2;
    }

    public override void OnCast ()
    {
		if (parent.ownerSide == 0)
		{
			GameModel.gameData.shardOfPowerForPlayer0 = true;
		}
		else
		{
			GameModel.gameData.shardOfPowerForPlayer1 = true;
		}

		GameModel.AddItem(parent);
    }

    public override void OnKilled ()
    {
		if (parent.ownerSide == 0)
		{
			GameModel.gameData.shardOfPowerForPlayer0 = false;
		}
		else
		{
			GameModel.gameData.shardOfPowerForPlayer1 = false;
		}
    }
    
    public override void OnDestroyed (QuasaRelCard card)
    {
        // OnDestroyed also runs for other cards, and those are ignored.
        if (card != parent)
            return;

		if (parent.ownerSide == 0)
		{
			GameModel.gameData.shardOfPowerForPlayer0 = false;
		}
		else
		{
			GameModel.gameData.shardOfPowerForPlayer1 = false;
		}
    }

	public override float AI_ActionScore()
	{
		// A fixed score of 30, whatever the board state.
		return 30;
	}
}
