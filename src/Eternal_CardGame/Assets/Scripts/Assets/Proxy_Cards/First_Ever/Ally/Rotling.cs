/*
 * Defines a 1-cost Shadow Homunculus that, on entering, may exile one ally card from either
 * graveyard to gain 1 base attack and 1 health. The prompt appears only when such a card exists
 * and passives are usable. OnCast takes the picked card out of the graveyard and out of the game
 * before adding Rotling to play.
 */
using System.Collections.Generic;
using UnityEngine;

public class Rotling : SpecificCard
{

	public Rotling()
	{

	}
	public override void Init()
	{
		parent.cardName = "Rotling";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 1;
		parent.attack = 1;
		parent.maxHealth = 1;
	}
	public override bool CanCast()
	{
		return true;
	}
	public bool OnSummonAbilityActive()
	{
		bool isPerm = true;
		return GetTargets().Count > 0 && GameModel.CheckCanUsePassiveAbilities(parent) == isPerm; 
	}
	public override int NumberOfTargets()
	{
		return OnSummonAbilityActive() ? 1 : 0;
	}
	public override List<QuasaRelCard> GetTargets()
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		// Own graveyard is read first, then the enemy's; non-ally cards are skipped.
		for(int i = 0; i < GameModel.GraveyardCount(); i++)
		{
			QuasaRelCard card = GameModel.GetGraveyard(i);
			if(card.cardType == CardTypeEnum.Ally)
				ret.Add(card);
		}
		for(int i = 0; i < GameModel.EnemyGraveyardCount(); i++)
		{
			QuasaRelCard card = GameModel.GetEnemyGraveyard(i);
			if(card.cardType == CardTypeEnum.Ally)
				ret.Add(card);
		}
		return ret;
	}
	public override void StartTargeting()
	{
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToAll();
	}
	public override void OnCast()
	{
		if(targets.Count > 0)
		{
			// The graveyard view is closed before its contents change.
			GraveyardListDisplay.CloseGraveyard();
			//first remove 
			GameModel.RemoveGraveyard(targets[0], true);
			//then add
			GameModel.RemoveFromTheGame(targets[0], true);

			//add bonus
			parent.GainBaseAttack(1);
			parent.GainHealth(1);
		}
		//finish
		GameModel.AddAlly(parent);
		targets.Clear();
	}
}
