/*
 * Loom of Fate is a 1-cost neutral artifact limited by CanCastOnlyOneItem. Its 1-cost ability is
 * always usable and draws one card for its owner and then one card for the other side, 1 -
 * ownerSide.
 */
using UnityEngine;

public class LoomOfFate : SpecificCard
{
	public LoomOfFate()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Loom of Fate";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 1;
	}

	public override bool CanCast ()
	{
		return CanCastOnlyOneItem();
	}

	public override void OnCast ()
	{
		GameModel.AddItem(parent);
	}

	public override int AbilityCost ()
	{
		return 1;
	}
	
	public override bool CanUseAbility ()
	{
		return true;
	}
	
	public override void OnUseAbility ()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		GameModel.Draw(parent.ownerSide);
		GameModel.Draw(1 - parent.ownerSide);
	}
	


}
