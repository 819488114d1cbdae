/*
 * Defines a four-cost warrior ally whose summon ability returns one warrior attachment from the
 * graveyard to hand as the ally enters play. NumberOfTargets switches between 1 and 0 depending on
 * whether such an attachment exists and passive abilities are allowed. OnCast returns the chosen
 * card, if there is one, before adding the ally.
 */
using UnityEngine;
using System.Collections.Generic;

public class BraxnorianVeteranCard : SpecificCard {

public BraxnorianVeteranCard() : base() {}

public override void Init()
{
	parent.cardName = "Braxnorian Veteran";
	parent.rarity = RarityEnum.Common;
	
	parent.usableBy = UsableBy.Warrior;
	
	parent.cardType = CardTypeEnum.Ally;
	
	parent.castCost = 4;
	
	parent.attack = 3;
	parent.maxHealth = 4;
}

public override bool CanCast ()
{
	return (true);
}

public bool OnSummonAbilityActive ()
{
	bool condition = true;
	
	// Both a legal graveyard target and permission to use passive abilities are needed; if either
	// is missing, the ally is cast with no target.
	return (GetTargets ().Count > 0 && GameModel.CheckCanUsePassiveAbilities (parent) == condition);
}

public override int NumberOfTargets ()
{
	return (OnSummonAbilityActive () ? 1 : 0);
}

public override void StartTargeting ()
{
	// Clear previous targets
	targets.Clear ();
	
	// Move the card
	MoveToCastPosition ();
	
	// Move the camera
	MoveCameraToPlayer ();
}

public override List <QuasaRelCard> GetTargets()
{
	List <QuasaRelCard> targs = new List <QuasaRelCard>();
	
	for (int i = 0; i < GameModel.GraveyardCount (); i++)
	{
		QuasaRelCard check = GameModel.GetGraveyard (i);
		
		if (check.usableBy == UsableBy.Warrior && check.cardSubType == CardSubTypeEnum.Attachment)
			targs.Add (check);
	}
	
	return (targs);
}

public override void OnCast ()
{
	GraveyardListDisplay.CloseGraveyard ();// if card is cast from graveyard extension, close the GY

	// Targets can be empty when the ability is inactive, and the ally is still summoned without
	// returning anything.
	if (targets.Count > 0) {
		GameModel.RemoveGraveyard (targets [0], true);
		GameModel.AddHand (targets [0]);   // return action card to hand
	}

	GameModel.AddAlly (parent);

	// Cleared so the returned card does not linger as a target afterwards.
	targets.Clear ();
}

}
