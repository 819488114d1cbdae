/*
 * Defines a five-cost shadow ally whose summon effect returns an ally costing 3 or less, friendly
 * or enemy, to its original owner's hand. GetTargets filters allies by cost, room in the hand,
 * targetability and whether they may be returned. OnCast removes the chosen ally, restores its
 * original owner, puts it in that hand and resets it, then adds the wraith.
 */
using UnityEngine;
using System.Collections.Generic;

public class DarkwoodWraithCard : SpecificCard {

public DarkwoodWraithCard() : base() {}

public override void Init()
{
	parent.cardName = "Darkwood Wraith";
	parent.rarity = RarityEnum.Uncommon;
	
	parent.usableBy = UsableBy.Shadow;
	
	parent.cardType = CardTypeEnum.Ally;
	parent.attackType = AttackTypeEnum.Ice;
	
	parent.castCost = 5;
	
	parent.attack = 2;
	parent.maxHealth = 5;
}

public bool OnSummonAbilityActive()
{
	bool condition = true;
	
	return (GetTargets ().Count > 0 && GameModel.CheckCanUsePassiveAbilities (parent) == condition);
}

public override int NumberOfTargets ()
{
	return (OnSummonAbilityActive () ? 1 : 0);
}

public override bool CanCast()
{
	return (true);
}

public override List <QuasaRelCard> GetTargets ()
{
	int[] maxHand = new int[2];
	
	maxHand[0] = GameModel.MaxHandSize(0);
	maxHand[1] = GameModel.MaxHandSize(1);
	
	// The caster's limit is raised by one, so an ally can return to the caster's hand even when
	// that hand is exactly full, while the other hand needs a free slot. Example: with a max hand
	// size of 7 on both sides, the caster may already hold 7 cards, the other side at most 6.
	maxHand[parent.ownerSide]++;
	
	List <QuasaRelCard> targs = new List <QuasaRelCard>();
	
	// Add each friendly ally that can be returned to its owner's hand
	for (int i = 0; i < GameModel.AlliesCount (); i++)
	{
		QuasaRelCard check = GameModel.GetAlly (i);
		
		if (check.castCost <= 3 && GameModel.HandCount (check.originalOwner) < maxHand [check.originalOwner] && check.CanBeTargetedBy (parent) && CanReturnToOwnersHand (check, parent.ownerSide))
			targs.Add (check);
	}
	
	// Add each enemy ally that can be returned to its owner's hand
	for (int i = 0; i < GameModel.EnemyAlliesCount (); i++)
	{
		QuasaRelCard check = GameModel.GetEnemyAlly (i);
		
		if (check.castCost <= 3 && GameModel.HandCount (check.originalOwner) < maxHand [check.originalOwner] && check.CanBeTargetedBy (parent) && CanReturnToOwnersHand (check, parent.ownerSide))
			targs.Add (check);
	}
	
	return (targs);
}

public override void StartTargeting ()
{
	// Clear previous targets
	targets.Clear ();
	
	// Move the card
	MoveToCastPosition ();
	
	// Move the camera
	CameraControl.MoveCamera (CameraControl.CameraPosition.All);
}

public override void OnCast()
{
	if (targets.Count == 1 && targets[0] != null)
	{
		GameModel.RemoveAlly(targets[0]);
		
		// The side the ally was on is saved before ownership is restored, so that ResetCard is
		// told where it came from.
		int originalSide = targets[0].ownerSide;
		
		targets[0].ownerSide = targets[0].originalOwner;
		
		GameModel.AddHand(targets[0]);
		
		targets[0].ResetCard (true, originalSide);
	}
	
	GameModel.AddAlly (parent);
}

}
