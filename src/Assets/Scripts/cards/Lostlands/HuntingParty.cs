/*
 * Hunter ability costing 2 that draws its owner one card per Hunter-usable ally they control. It
 * can be cast only after an opposing ally died this turn.
 */
using UnityEngine;

public class HuntingParty : SpecificCard {

	public HuntingParty()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Hunting Party";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.None;
		
		parent.castCost = 2;
	}
	
	/// <summary>
	/// Counts allies whose usableBy is Hunter and ignores all others, so with no Hunter allies it
	/// returns 0 and CanCast fails.
	/// </summary>
	private int NumberOfHunterAlliesControlled()
	{
		int numberOfHunterAllies = 0;
		for (int i = 0 ; i < GameModel.AlliesCount() ; i++)
		{
			QuasaRelCard ally = GameModel.GetAlly(i);
			if (ally.usableBy == UsableBy.Hunter)
			{
				numberOfHunterAllies++;
			}
		}
		return numberOfHunterAllies;
	}
	
	public override bool CanCast()
	{
		if (GameModel.gameData.opposingAllyWasKilledThisTurn)
		{
			if (NumberOfHunterAlliesControlled() > 0)
			{
				return true;
			}
		}
		return false;
	}
	
	public override void OnCast()
	{
		MoveToCastPosition();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		
		// The count is taken once, before any draw; with 3 Hunter allies the owner draws 3 cards.
		int numberOfHunterAllies = NumberOfHunterAlliesControlled();		
		for (int i = 0 ; i < numberOfHunterAllies ; i++)
		{
			GameModel.Draw(parent.ownerSide);
		}
		BlockInput(1.0f);
		MoveCastCardToGraveyard();
	}
}
