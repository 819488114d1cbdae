/*
 * Implements a single-target ability that returns the chosen hero's whole hand to its deck,
 * shuffles, and draws the same number of cards. Targeting offers both heroes. OnCast switches the
 * current side to the target's side so the hand and deck calls act there, and restores it before
 * drawing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeOfPlans : SpecificCard {
	#region implemented abstract members of SpecificCard
	
	public override void Init ()
    {
        parent.cardName = "Change of Plans";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 2;
	}

	public override int NumberOfTargets()
	{
        return 1;
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
        return new List<QuasaRelCard>() { GameModel.GetHero(), GameModel.GetEnemyHero() };
	}

	public override void StartTargeting()
	{
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToAll();
	}

	#endregion
	#region implemented abstract members of SpecificCard
	
	public override void OnCast ()
	{
        int teamOwner = targets[0].ownerSide;
        int origSide = GameModel.CurSide();
        GameModel.SetCurSide(teamOwner);
        // The hand size is read once because removing cards shrinks the hand. Index 0 is taken
        // each pass for the same reason, so with 4 cards, four removals empty the hand and four
        // draws refill it.
        int handCount = GameModel.HandCount();
        for (int i = 0; i < handCount; i++)
        {
            QuasaRelCard card = GameModel.GetHand(0);
            GameModel.RemoveHand(card);
            GameModel.AddDeck(card);
        }
        // The shuffle value sums both deck counts and both heroes' health. For example, decks of
        // 20 and 18 with health 15 and 12 give 65.
        int numCards = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
        GameModel.ShuffleDeck(numCards);
        // The side is restored before drawing because Draw is given the owner explicitly.
        GameModel.SetCurSide(origSide);
        for (int i = 0; i < handCount; i++)
        {
            GameModel.Draw(teamOwner);
        }
        MoveCastCardToGraveyard();
	}

	#endregion
}
