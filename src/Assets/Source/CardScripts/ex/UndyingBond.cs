/*
 * Support ability that stays in the item area until its owner's next turn start. On cast it
 * returns up to two allies from the graveyard to the current player's hand. While present, it
 * gives +1 attack to its owner's undead allies. At turn start it damages itself, and the dying
 * flag mutes the bonus so the attack refresh drops it.
 */
using UnityEngine;

public class UndyingBond : SpecificCard
{
	/// <summary>
	/// Set true just before self-destruction so GetAttackValueChange returns 0 from then on.
	/// </summary>
	bool dying;
	
	public UndyingBond()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Undying Bond";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 4;
	}
	
	public override bool CanCast()
	{
		return true;
	}
	
	public override void OnCast()
	{
		dying = false;
		
		GameModel.AddItem(parent);
		
		// Two attempts, each taking the last eligible ally in the graveyard if the hand still has
		// room; once the hand is full, later attempts take nothing.
		for(int i = 0; i < 2; i++)
		{
			if(GameModel.HandCount() < GameModel.MaxHandSize())
			{
				for(int j = GameModel.GraveyardCount()-1; j >= 0; j--)
				{
					QuasaRelCard c = GameModel.GetGraveyard(j);
					
					if(c.cardType == CardTypeEnum.Ally && GameModel.CheckCanReturnToHandFromGraveyard(c))
					{
						GameModel.RemoveGraveyard(c);

						// The returned card belongs to whoever's turn it is.
						c.ownerSide = GameModel.CurSide();
						GameModel.AddHand(c);
						break;
					}
				}
			}
		}

		// Refreshes attack so the +1 undead bonus shows at once.
		for(int i = 0; i < GameModel.AlliesCount(); i++)
		{
			GameModel.GetAlly(i).UpdateAttack();
		}
	}

	public override int GetAttackValueChange(QuasaRelCard card)
	{
		if(card.ownerSide != parent.ownerSide)
		{
			return 0;
		}
		
		if(card.cardType != CardTypeEnum.Ally)
		{
			return 0;
		}
		
		if(card.cardSubType != CardSubTypeEnum.Undead)
		{
			return 0;
		}
			
		if(dying)
		{
			return 0;
		}
		
		return 1;
	}
	
	public override void OnTurnStart()
	{
		// Must be set before the refresh below, or the allies would keep the +1.
		dying = true;
		parent.Damage(99);
		for(int i = 0; i < GameModel.AlliesCount(); i++)
		{
			GameModel.GetAlly(i).UpdateAttack();
		}
	}
	
}
