/*
 * Artifact item that lets its owner see the enemy hand. CanCast rejects a second copy when any
 * item in play has the same card number and set. CanViewEnemyHand returns true only when asked
 * about the owner's side.
 */
using UnityEngine;

/***********************************
 * Tracking Gear
 * Item Artifact 3
 * Common
 * Hunter
 * You can look at the enemy's hand.
 */

public class TrackingGearCard : SpecificCard
{
	public TrackingGearCard()
	{
	}
	
	/////////////////////////
	
	public override void Init()
	{
		parent.cardName = "Tracking Gear";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
	}
	public override bool CanCast()
	{
    	for (int i = 0; i < GameModel.ItemsCount(); ++i)
		{
			if (GameModel.GetItem(i).cardNumber == parent.cardNumber && GameModel.GetItem(i).cardSet == parent.cardSet)
				return false;
		}
		return true;
	}
	public override void OnCast()
    {
		GameModel.AddItem(parent);
	}
	public override float AI_ActionScore()
	{
		if (CanCast())
			return 100f; // Always a great find
		return -100f;
	}
	public override bool CanViewEnemyHand(int checkSide)
	{
		if (checkSide == parent.ownerSide)
			return true;
		return false;
	}
}
