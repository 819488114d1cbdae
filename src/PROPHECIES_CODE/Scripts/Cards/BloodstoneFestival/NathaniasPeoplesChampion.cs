/*
 * Casting this ally draws one card. If the drawn card is an ally it costs nothing to summon for
 * the rest of that turn. The drawnCard field carries the link between OnCast,
 * GetSummoningCostIncrease, OnSummoned and OnTurnEnd.
 */
using UnityEngine;
using GameDataEditor;

public class NathaniasPeoplesChampion : SpecificCard
{
	/// <summary>
	/// Remembers the card drawn by OnCast. It is cleared on that card's first summon or at turn
	/// end.
	/// </summary>
	QuasaRelCard drawnCard;

	public NathaniasPeoplesChampion(){
	}

	public override void Init()
	{
		parent.cardName = "Nathanias, People's Champion";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 7;
		parent.attack = 5;
		parent.maxHealth = 8;
	}

	public override bool CanCast(){
		return CanCastOnlyOneAlly ();
	}

	public override void OnCast(){
		// The ally is added before the passive check, so it enters play even when its draw is
		// blocked.
		GameModel.AddAlly (parent);
		if (!GameModel.CheckCanUsePassiveAbilities (parent))
			return;
		// A hand already holding 7 cards gets no draw.
		if (GameModel.HandCount(parent.ownerSide)==7)
			return;
		if (GameModel.DeckCount () == 0) {
			QuasaRelCard hero = GameModel.GetHero ();
			if(hero!=null)
				hero.Damage (1, 0, null, false, true, AttackTypeEnum.EmptyDeck);
			return;
		}
		// The top card is read before Draw so it can be recognized later when its cost is asked
		// for.
		drawnCard = GameModel.GetDeck (GameModel.DeckCount () - 1);
		GameModel.Draw (parent.ownerSide);
	}

	public override int GetSummoningCostIncrease(QuasaRelCard card){
		if (card != drawnCard)
			return 0;
		if (drawnCard.cardType != CardTypeEnum.Ally)
			return 0;
		if (!GameModel.CheckCanUsePassiveAbilities (parent))
			return 0;
		// -999 is meant to cancel any realistic cost.
		return -999;
	}

	public override void OnSummoned(QuasaRelCard card){
		if (card != drawnCard)
			return;

		// If the card is already marked as summoned, the discount stays in place.
		if (card.summonedAlready)
			return;

		drawnCard = null;
	}

	public override void OnTurnEnd(){
		drawnCard = null;
	}
}
