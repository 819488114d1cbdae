/*
 * A Fire Homunculus ally that counters an enemy's Ability card costing three or less for which
 * IsSummonedAbilityTargeted holds, then destroys itself. OnBeforeCardCast returns early unless
 * passives are usable, no cast is already cancelled and no trap has fired. It also returns early
 * unless the card is a real cast by the enemy rather than an ability use.
 */
using UnityEngine;

public class CinderbornFatebreaker : SpecificCard {
	
    public CinderbornFatebreaker() {}

    override public void Init() {
        parent.cardName = "Cinderborn Fatebreaker";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Homunculus;
        parent.castCost = 2;
        parent.attack = 2;
        parent.maxHealth = 3;
        parent.attackType = AttackTypeEnum.Fire;
    }

    public override void OnBeforeCardCast(QuasaRelCard card, bool isAbility) {
        if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return;
		}
		if (GameModel.gameData.cancelCast)
			return;
	
		if (card.ownerSide == parent.ownerSide) {
            return;
        }
		
		if (card.cardType != CardTypeEnum.Ability || isAbility) {
			return;
		}
		
		if (card.castCost > 3) {
			return;
		}
		
		if (!card.IsSummonedAbilityTargeted()) {
			return;
		}
		
        if (GameModel.gameData.trapTriggered) {
            return;
        }

        // Setting cancelCast makes the other listeners here that check it skip this cast. The card
        // returns to its original owner's graveyard, and an Attachment still counts toward this
        // turn's attachment tally.
        GameModel.gameData.cancelCast = true;
        card.ClearTargets();
        card.ownerSide = card.originalOwner;
        GameModel.AddGraveyard(card);
		
		if (card.cardSubType == CardSubTypeEnum.Attachment) {
			GameModel.gameData.numAttachmentsSummonedThisTurn++;
		}
		
		parent.Damage(99);
    }
}
