/*
 * Implements a support ability that sits in the item zone. At each turn end in which a card was
 * discarded from its owner's deck, it mills the top two enemy cards. It destroys itself on the
 * third OnTurnStart after casting, because OnCast resets the counter.
 */
using UnityEngine;

public class Reverberate : SpecificCard {

  private int turnCounter = 0;
  
	public Reverberate() {
	}

	public override void Init () {
	  parent.cardName = "Reverberate";
	  parent.rarity = RarityEnum.Common;
	  parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 3;
	}

	public override bool CanCast () {
		return CanCastOnlyOneItem();
	}

	public override void OnCast () {
	  turnCounter = 0;
	  GameModel.AddItem(parent);
	}
	
	public override void OnTurnStart() {
	  turnCounter++;
	  if (turnCounter == 3) {
	    parent.Damage(99);
	  }
	}

	public override void OnTurnEnd () {


		if (GameModel.gameData.discardedFromMyDeckThisTurn) {
			for (int i = 0; i < 2; i++) {
			QuasaRelCard eTopCard = null;
			if (GameModel.EnemyDeckCount() > 0) {
				eTopCard = GameModel.GetEnemyDeck(GameModel.EnemyDeckCount() - 1);
				GameModel.RemoveDeck(eTopCard); // do via scripting, instead of calling Mill().
				GameModel.AddGraveyard(eTopCard);
			} else {
				// do 1 damage if deck count is 0
				GameModel.GetEnemyHero().Damage(1, 0f, null, false, true, AttackTypeEnum.EmptyDeck);
			}
			// The discard event fires only for a card that was actually moved, and it is reported
			// for the opposing side.
			if (eTopCard != null) {
				GameModel.OnDiscardFromDeck(1 - GameModel.CurSide(), eTopCard);
			}

			GameModel.RefreshStatus();
			}
		}
	}
}
