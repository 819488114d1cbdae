/*
 * Removes from the game every frozen ally without steadfast on both sides, then moves the cast
 * card to the graveyard.
 */
using UnityEngine;

public class ShatterIce : SpecificCard
{
	public ShatterIce()
	{
	}

	public override void Init()
	{
		parent.cardName = "Shatter Ice";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}
	
	public override void OnCast()
	{
		MoveToCastPosition();
		
		for(int i = 0; i < GameModel.AlliesCount(); i++)
		{
			QuasaRelCard a = GameModel.GetAlly(i);
			
			if(a.IsFrozen() && !GameModel.CheckHasSteadfast(a))
			{
				GameModel.RemoveFromTheGame(a);
				// Stepping i back re-checks the same slot, which holds the next ally once the
				// removed one has left the list.
				i--;
			}
		}

		for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			QuasaRelCard a = GameModel.GetEnemyAlly(i);
		
			if(a.IsFrozen() && !GameModel.CheckHasSteadfast(a))
			{
				GameModel.RemoveFromTheGame(a);
				i--;
			}
		}

		MoveCastCardToGraveyard();

	}
}
