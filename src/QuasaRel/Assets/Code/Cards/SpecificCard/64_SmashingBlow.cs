/*
 * Smashing Blow is a 3-cost Warrior ability that deals 99 damage to one enemy armor or weapon
 * item, then goes to the graveyard.
 */
using UnityEngine;
using System.Collections.Generic;

public class SmashingBlow: SpecificCard
{

	public SmashingBlow ()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Smashing Blow";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}

	public override void OnCast ()
	{
		CameraControl.MoveCamera (CameraControl.CameraPosition.All);
		DoEffect ("sfx/FireBall", targets[0], 3);
		targets[0].Damage (99, 3);
		MoveCastCardToGraveyard ();
	}

	public override int NumberOfTargets ()
	{
		return 1;
	}

	public override List<QuasaRelCard> GetTargets ()
	{
		List<QuasaRelCard> result = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.EnemyItemsCount (); i++) {
			QuasaRelCard card = GameModel.GetEnemyItem (i);
			if (card.cardSubType == CardSubTypeEnum.Armor ||
				card.cardSubType == CardSubTypeEnum.Weapon) {
				result.Add (card);
			}
		}
		return result;
	}

	public override bool CanCast ()
	{
		// Castable only when at least one enemy armor or weapon exists; the AI scores it 100 then
		// and -100 otherwise.
		return GetTargets().Count > 0;
	}

	public override float AI_ActionScore ()
	{
		if (CanCast ()) {
			return 100;
		}
		return -100;
	}
}
