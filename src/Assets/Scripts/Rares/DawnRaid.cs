/*
 * Defines a common 5-cost ability that destroys up to two items costing 4 or less, one per cast
 * step, when CheckCanItemBeDestroyed allows it. The first OnCast stores its pick in
 * firstItemPicked, which GetTargets then excludes. It also stores this card in
 * GameController.queuedClickedCard, or in prevClickedCard if a card is already queued. The second
 * OnCast clears the stored pick and sends the card to the graveyard. Cancelling, shown as Done,
 * also clears the stored pick and moves the card to the graveyard.
 */
using System.Collections.Generic;

public class DawnRaid : SpecificCard {

	private QuasaRelCard firstItemPicked = null;

	public DawnRaid() : base() {
	}

	public override void Init() {
		parent.cardName = "Dawn Raid";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 5;
	}

	public override int NumberOfTargets() {
		return 1;
	}

	public override List<QuasaRelCard> GetTargets() {
		List<QuasaRelCard> targets = new List<QuasaRelCard>();
		for( int i = 0; i < GameModel.ItemsCount(); i++ ) {
			QuasaRelCard card = GameModel.GetItem(i);
			if ( card.castCost <= 4 && card.cardType == CardTypeEnum.Item && card != firstItemPicked ) {
				targets.Add(card);
			}
		}
		for( int i = 0; i < GameModel.EnemyItemsCount(); i++ ) {
			QuasaRelCard card = GameModel.GetEnemyItem(i);
			// Enemy items must pass CanBeTargetedBy, but the player's own items are listed without
			// that check.
			if ( card.CanBeTargetedBy(parent) && card.castCost <= 4 && card.cardType == CardTypeEnum.Item && card != firstItemPicked ) {
				targets.Add(card);
			}
		}
		return targets;
	}
	
	public override bool OnCanceled() {
		firstItemPicked = null;
		MoveCastCardToGraveyard();
		return false;
	}
	
	public override bool ShowDoneInsteadOfCancel() {
		return true;
	}
	
	public override void OnCast() {
		if ( firstItemPicked == null ) {
			firstItemPicked = targets[0];
			if ( GameController.queuedClickedCard != null ) {
				GameController.prevClickedCard = parent;
			} else {
				GameController.queuedClickedCard = parent;
			}
			if ( GameModel.CheckCanItemBeDestroyed(targets[0]) ) targets[0].DestroyCard();
		} else {
			firstItemPicked = null;
			if ( GameModel.CheckCanItemBeDestroyed(targets[0]) ) targets[0].DestroyCard();
			MoveCastCardToGraveyard();
		}
	}

	public override void StartTargeting() {
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToAll();
	}
}
