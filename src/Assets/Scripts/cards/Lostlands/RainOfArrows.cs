/*
 * Hunter ability costing 1 that damages every enemy ally by the caster's Hunter-ally count, then
 * exhausts all friendly allies. It needs at least one enemy ally and no friendly ally having
 * attacked this turn.
 */
using UnityEngine;

public class RainOfArrows : SpecificCard {

	public RainOfArrows()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Rain of Arrows";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.None;
		
		parent.castCost = 1;
	}
	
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
	
	public override void OnCast()
	{

		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		MoveToCastPosition();
		
		for (int i = 0 ; i < GameModel.EnemyAlliesCount() ; i++)
		{
			QuasaRelCard target = GameModel.GetEnemyAlly(i);
			// The count is recomputed for each enemy, and the hero is passed as the damage source.
			// With 2 Hunter allies each enemy ally takes 2 damage; with none, it takes 0.
			target.Damage(NumberOfHunterAlliesControlled() , 0.0f , GameModel.GetHero());
		}
		
		for (int i = 0 ; i < GameModel.AlliesCount() ; i++)
		{
			QuasaRelCard target = GameModel.GetAlly(i);
			target.SetFullyExhausted(true);
		}
		
		MoveCastCardToGraveyard();
		
	}
	
	public override bool CanCast()
	{
		if (GameModel.EnemyAlliesCount() == 0) return false;
		if (GameModel.gameData.friendlyAllyHasAttackedThisTurn) return false;
		return true;
	}
}
