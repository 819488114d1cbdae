/*
 * All Hope is Lost is a 1-cost ability that deals 5 damage to the enemy hero if the enemy deck is
 * empty and draws a card for its owner. It then leaves the hand, resets, and goes back into its
 * original owner's deck. The deck is rebuilt by emptying it, adding this card at index 0, and
 * re-adding the removed cards after it in their old order.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllHopeIsLost : SpecificCard
{
	public AllHopeIsLost()
	{
	}

	public override void Init ()
	{
		parent.cardName = "All Hope is Lost";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 1;
	}

	public override void OnCast ()
	{
		if(GameModel.EnemyDeckCount() == 0)
		{
			GameModel.GetEnemyHero().Damage(5, 0.1f, null, false, true, AttackTypeEnum.EmptyDeck);
		}

		GameModel.Draw(parent.ownerSide);

		GameModel.RemoveHand(parent);
		parent.ResetCard(-1);
		parent.ownerSide = parent.originalOwner;

		int curSide = GameModel.CurSide();
		// The active side is switched to the original owner so that the side-less deck calls act
		// on that deck, and it is restored once the rebuild is done.
		GameModel.SetCurSide(parent.ownerSide);

		List<QuasaRelCard> cardsToShuffle = new List<QuasaRelCard>();
		// Cards are always taken from index 0, so the removed cards are collected in their
		// existing order.
		while(GameModel.DeckCount() > 0)
		{
			QuasaRelCard card = GameModel.GetDeck(0);
			cardsToShuffle.Add(card);
			GameModel.RemoveDeck(card);
		}

		GameModel.AddDeck(parent);

		for(int i=0; i<cardsToShuffle.Count; i++)
		{
			GameModel.AddDeck(cardsToShuffle[i]);
		}

		GameModel.SetCurSide(curSide);
	}
}
