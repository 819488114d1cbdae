/*
 * Defines an uncommon 3-cost attachment ability that gives one of its owner's allies haste until
 * turn end. GetTargets keeps only targetable allies and skips any ally already carrying a card
 * with this card's number and set, so copies cannot stack on one ally. CheckHasHaste returns true
 * only for the card this is attached to, and OnTurnEnd detaches it.
 */
using System.Collections.Generic;

public class WillToFight : SpecificCard {

	public WillToFight() : base() {
	}

	public override void Init() {
		parent.cardName = "Will to Fight";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}
	
	public override bool CanCast() {
		return ( GetTargets().Count > 0 );
	}

	public override List<QuasaRelCard> GetTargets() {
		List<QuasaRelCard> targets = new List<QuasaRelCard>();
		for( int i = 0; i < GameModel.AlliesCount(); i++ ) {
			bool found = false;
			QuasaRelCard ally = GameModel.GetAlly(i);
			// The loop checks every attachment without stopping early, since a single match is
			// enough to set found.
			for( int j = 0; j < ally.attachedCards.Count; j++ ) {
				if ( ally.attachedCards[j].cardNumber == parent.cardNumber && ally.attachedCards[j].cardSet == parent.cardSet ) {
					found = true;
				}
			}
			if ( !found && ally.CanBeTargetedBy() ) {
				targets.Add(ally);
			}
		}
		return targets;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}

	public override void StartTargeting() {
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}

	public override bool CheckHasHaste(QuasaRelCard ally) {
		return ( parent.attachedTo == ally );
	}
						
	public override void OnCast() {
		targets[0].AttachCard(parent);
	}
	
	public override void OnTurnEnd() {
		parent.attachedTo.RemoveAttachedCard(parent, false);
	}
}
