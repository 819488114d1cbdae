/*
 * Defines a three-cost shadow undead ally with a two-cost ability. The ability removes one ally
 * card in either graveyard from the game, and in exchange this card gains +1 base attack and +1
 * health.
 */
using UnityEngine;
using System.Collections.Generic;

public class DeathCollectorCard : SpecificCard {

public DeathCollectorCard() : base() {}

public override void Init()
{
	parent.cardName = "Death Collector";
	parent.rarity = RarityEnum.Rare;
	
	parent.usableBy = UsableBy.Shadow;
	
	parent.cardType = CardTypeEnum.Ally;
	parent.cardSubType = CardSubTypeEnum.Undead;
	parent.attackType = AttackTypeEnum.Electric;
	
	parent.castCost = 3;
	
	parent.attack = 3;
	parent.maxHealth = 4;
}

public override int AbilityCost ()
{
	return (2);
}

public override bool CanUseAbility ()
{
	// The ability is usable whenever at least one ally card lies in the friendly or the enemy
	// graveyard.
	return (GetAbilityTargets ().Count > 0);
}

public override List <QuasaRelCard> GetAbilityTargets ()
{
	List <QuasaRelCard> returned = new List<QuasaRelCard>();
	
	for (int i = 0; i < GameModel.GraveyardCount (); i++)
	{
		QuasaRelCard check = GameModel.GetGraveyard(i);
		
		if (check.cardType == CardTypeEnum.Ally)
			returned.Add (check);
	}
	
	for (int i = 0; i < GameModel.EnemyGraveyardCount (); i++)
	{
		QuasaRelCard check = GameModel.GetEnemyGraveyard(i);
		
		if (check.cardType == CardTypeEnum.Ally)
			returned.Add (check);
	}
	
	return (returned);
}

public override int NumberOfAbilityTargets ()
{
	return (1);
}

public override void OnUseAbility ()
{
	// Closes the graveyard list in case the target was picked from it.
	GraveyardListDisplay.CloseGraveyard();
	
	// The target is first taken out of the graveyard and then removed from the game.
	GameModel.RemoveGraveyard(targets[0], true);
	GameModel.RemoveFromTheGame(targets[0], true);
	
	parent.GainBaseAttack (1);
	parent.GainHealth (1);
}

}
