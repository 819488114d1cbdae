/*
 * Defines an attachment ability that takes no target and attaches itself to the hero. At each turn
 * start it heals the hero by 1 if at least one ally is present and the hero is below max health.
 * It cannot be cast while the hero already carries a card with this number from the Fates set.
 */
using UnityEngine;

public class LiveTogetherDieAloneCard : SpecificCard {

	public int turnCount = 0;

	public LiveTogetherDieAloneCard () {


	}

	public override void Init () {



		parent.cardName = "Live Together, Die Alone";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 4;



	}

	public override int NumberOfTargets () {
		return 0;
	}
		
	public override bool CanCast () {

		QuasaRelCard c = GameModel.GetHero ();

		for (int i = 0; i < c.attachedCards.Count; i++) {
			if (c.attachedCards [i].cardNumber == parent.cardNumber && c.attachedCards [i].cardSet == CardSet.Fates) {
				return false; //restrict to one at a time to avoid exploit
			}

		}

		return true;
	}


	public override void OnCast () {

		QuasaRelCard c = GameModel.GetHero ();
		c.AttachCard (parent);


	}

	public override void OnTurnStart () {
		if (GameModel.AlliesCount () > 0 && GameModel.GetHero().curHealth < GameModel.GetHero().maxHealth) {
			// The heal is done by passing -1 as damage, with the hero as the source. The
			// max-health check above stops it from acting when the hero is already at full health.
			GameModel.GetHero ().Damage (-1, 0.2f, GameModel.GetHero());
		}
	}



}
