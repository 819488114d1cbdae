/*
 * Shriek of Revulsion is a 4-cost ability that deals 99 damage to one chosen target and then moves
 * itself to the graveyard. Its targets are the attachments from GetTargets_AllAttachments plus
 * every Support-subtype item on either side. It can be cast only when that combined list is
 * non-empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShriekOfRevulsion : SpecificCard
{
	public ShriekOfRevulsion()
	{
	}
	
	public override void Init ()
	{
		parent.cardName = "Shriek of Revulsion";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}

	public override int NumberOfTargets ()
	{
		return 1;
	}

	public override List<QuasaRelCard> GetTargets()
	{
		List<QuasaRelCard> retVal = GetTargets_AllAttachments(parent);
		// Support items from both sides are appended after the attachments without a
		// CanBeTargetedBy check; enemy items come before the caster's own.
		for(int i=0 ; i<GameModel.EnemyItemsCount(null) ; i++)
		{
			QuasaRelCard item = GameModel.GetEnemyItem(i);
			if(item.cardSubType == CardSubTypeEnum.Support)
			{
				retVal.Add(item);
			}
		}
		for(int i=0 ; i<GameModel.ItemsCount(null) ; i++)
		{
			QuasaRelCard item = GameModel.GetItem(i);
			if(item.cardSubType == CardSubTypeEnum.Support)
			{
				retVal.Add(item);
			}
		}
		return retVal;
	}

	public override void StartTargeting ()
	{
		MoveToCastPosition();
		targets.Clear();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}

	public override bool CanCast ()
	{
		return GetTargets().Count > 0;
	}

	public override void OnCast ()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);

		targets[0].Damage(99);
		// This ability is neither attached nor added as an item, so it is sent to the graveyard
		// explicitly once it resolves.
		MoveCastCardToGraveyard();
	}
	


}
