/*
 * Tombstone Beacon is a 3-cost artifact with 3 durability whose 1-cost ability is usable only in a
 * turn in which an Undead ally was summoned. Each use renews 1 resource, draws a card for the
 * owner and decreases durability by 1.
 */
using UnityEngine;

public class TombstoneBeacon : SpecificCard
{
	public TombstoneBeacon()
	{
	}
	
	public override void Init ()
	{
		parent.cardName = "Tombstone Beacon";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
		parent.usesDurability = true;
		parent.durability = 3;
	}

	public override bool CanCast ()
	{
		return CanCastOnlyOneItem();
	}

	public override int AbilityCost ()
	{
		return 1;
	}

	public override bool CanUseAbility ()
	{
		return GameModel.gameData.undeadAllyWasSummonedThisTurn;
	}

	public override void OnUseAbility ()
	{
		GameModel.RenewResources(1);
		GameModel.Draw(parent.ownerSide);
		parent.DecreaseDurability();
	}


}
