/*
 * Renews resources through RenewResources(999), moves itself to the graveyard and activates the
 * action game state. The AI uses it only when the refill is large and some card in hand becomes
 * affordable.
 */
using UnityEngine;

public class FeedbackCard : SpecificCard
{
    public override void Init ()
    {
        parent.cardName = "Feedback";
        parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;

        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }

    public override bool CanCast ()
    {
        return true;
    }

    public override void OnCast ()
    {
        GameModel.RenewResources(999);
        MoveCastCardToGraveyard();
		GameModel.GameStateActivate (GameState.GameStateType.action);
    }
	
	public override float AI_ActionScore()
	{
		// dont use if it does nothing
		int thisManyResources = GameModel.ResourcesCount ();
		// Example: 7 resources with 5 available is a gain of 2, so the score is -100.
		if (thisManyResources - GameModel.availableMana <= 3)
		{
			return -100;
		}
		
		// if cool cards are just out of reach: use it
		for (int i = 0; i < GameModel.HandCount(); i++)
		{
            int cost = GameModel.GetHand(i).castCost;
			// The cost must be above the current mana and below the resource count. Cost 5 with 3
			// available and 7 resources scores 100.
			if (cost < thisManyResources && cost > GameModel.availableMana)
			{
				return 100;
			}
		}
		
		// no use!
		return -100;
	}
}
