using System;
using System.Collections.Generic;
using UnityEngine;

public class WymerTheLionheart : SpecificCard
{
	List<QuasaRelCard> alliesKilledByThisAlly = new List<QuasaRelCard>();
	public WymerTheLionheart()
	{

	}

	public override void Init()
	{
		parent.cardName = "Wymer the Lionheart";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;

		parent.castCost = 4;
		parent.attack = 3;
		parent.maxHealth = 5;
	}
	public override bool CanCast()
	{
		return CanCastOnlyOneAlly();
	}
	/// <summary>
	/// Called when a QuasaRelCard is damaged
	/// </summary>
	/// <param name="damagedCard">the QuasaRelCard who is damaged</param>
	/// <param name="di">information about the damage to 'damagedCard'</param>
	public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
	{
		if(GameModel.CheckCanUsePassiveAbilities(parent) == false)
			return;
		//only the enemyes who take damage
		if(damagedCard.ownerSide == parent.ownerSide)
			return;
		if(damagedCard.cardType != CardTypeEnum.Ally)
			return;
		if(di.damage < damagedCard.curHealth)
			return;
		if(di.source == null)
			return;
		
		//Only enemy allies that are killed by our Wymer the Lionheart
		if(di.source == parent)
		{
			//keep track of it
			alliesKilledByThisAlly.Add(damagedCard);
		}
	}
	public override void OnDestroyed(QuasaRelCard card)
	{
		if(GameModel.CheckCanUsePassiveAbilities(parent) == false)
			return;
		//only the enemyes who take damage
		if(card.ownerSide == parent.ownerSide)
			return;
		if(card.cardType != CardTypeEnum.Ally)
			return;
		if(alliesKilledByThisAlly.Contains(card))
		{
			for(int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
			{
				QuasaRelCard ally = GameModel.GetAlly(parent.ownerSide, i);
				if(ally.curHealth > 0)
					ally.GainHealth(1);
			}
			alliesKilledByThisAlly.Remove(card);
		}
	}
	public override void OnTurnStart()
	{
		//cleanup data
		alliesKilledByThisAlly.Clear();
	}
	public override void OnTurnEnd()
	{
		//cleanup data
		alliesKilledByThisAlly.Clear();
	}
}
