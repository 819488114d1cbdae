/*
 * Defines an artifact that revives the first TwilightTribe ally of its owner to be destroyed, then
 * takes 99 damage itself. OnDamage tracks the first such ally hit by end-of-turn damage.
 * OnDestroyed picks the ally to revive, and OnEnterGraveyard brings it back if it is in the
 * graveyard and the artifact is still among the items. The zero-cost ability draws a card while at
 * least two TwilightTribe allies are present, and OnTurnStart clears the end-of-turn tracking.
 */
using UnityEngine;


public class TwilightEidolonCard : SpecificCard {

    /// <summary>
    /// allyToRevive is set in OnDestroyed and cleared only when a revive cannot go ahead.
    /// firstKilledAllyAtEndOfTurn and allyWasKilledAtEndOfTurn are cleared at each turn start.
    /// </summary>
    QuasaRelCard allyToRevive;
    bool allyWasKilledAtEndOfTurn;
    QuasaRelCard firstKilledAllyAtEndOfTurn;

	public TwilightEidolonCard () {


	}

	public override void Init () {


		parent.cardName = "Twilight Eidolon";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 2;
    }

	public override bool CanCast () {

		return CanCastOnlyOneItem ();
	}
		


    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
    {
        if (damagedCard.cardType != CardTypeEnum.Ally) {
			return;
		}

		if (damagedCard.ownerSide != parent.ownerSide) {
			return;
		}
		if (damagedCard.cardSubType != CardSubTypeEnum.TwilightTribe) {
			return;
		}

        if (di.damageType == AttackTypeEnum.EndOfTurn)
        {
            if (firstKilledAllyAtEndOfTurn == null)
            {
                firstKilledAllyAtEndOfTurn = damagedCard;
                // Only the first end-of-turn hit gets its damage type changed to None on the
                // shared DamageInfo. Later end-of-turn hits that turn keep their type.
                di.damageType = AttackTypeEnum.None;
            }

        }
        else
        {
            // Any other kind of damage to such an ally clears the record. An end-of-turn hit
            // therefore counts only if no other damage to such an ally followed it.
            firstKilledAllyAtEndOfTurn = null;
        }
    }

    public override void OnDestroyed(QuasaRelCard card)
    {
        if (card.ownerSide != parent.ownerSide) { //only allies of the player of eidolon
			return;
		}
		if (card.cardType != CardTypeEnum.Ally) {
			return;
		}
		if (card.cardSubType != CardSubTypeEnum.TwilightTribe) {
			return;
		}

        if (allyToRevive == null)  //revive the first ally that dies
        {
            allyToRevive = card;

            // The revive is marked as tied to end-of-turn damage when the destroyed ally is the
            // one recorded in OnDamage.
            if (allyToRevive == firstKilledAllyAtEndOfTurn)
            {
                allyWasKilledAtEndOfTurn = true;
            }
        }
    }

    public override void OnEnterGraveyard(QuasaRelCard check)
    {
        if (check == allyToRevive)
        {
			if (GameModel.GraveyardContains (check) &&
				GameModel.ItemsContains (parent)) { //need to still have eidolon in play

				check.RemoveAttachCards (-1);  //remove all cards before reviving

				GameModel.RemoveGraveyard (check);
				// summonedAlready is set and AddAllyWithoutSummoning is used so the ally returns
				// to play without a fresh summon.
				check.summonedAlready = true;
				GameModel.AddAllyWithoutSummoning (check);
				check.revived = true;

                check.revivedBy = parent;
                // This is true only if the death was tracked as end-of-turn and this ally is still
                // the recorded one.
                check.revivedAtEndOfTurnBeforeReadying = allyWasKilledAtEndOfTurn && firstKilledAllyAtEndOfTurn == check;

				// After a revive, allyToRevive stays set, so this instance never picks another
				// ally to revive.
				parent.Damage(99);
			}
			else {
				// If the ally has already left the graveyard or the artifact is gone, the pick is
				// cleared so a later TwilightTribe death can be chosen instead.
				allyToRevive = null;
			}
        }
    }

	public override int AbilityCost () {
		return 0;
	}

	public override bool CanUseAbility () {
		int cardsUsed = 0;
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			QuasaRelCard c = GameModel.GetAlly (i);
			if (c.cardSubType == CardSubTypeEnum.TwilightTribe) {
				cardsUsed++;
			}
		}

		// Counts TwilightTribe allies returned by GetAlly. For example, one such ally gives false,
		// while two or more give true.
		if (cardsUsed < 2) {
			return false;
		}


		return true;
	}

	public override void OnUseAbility () {
		GameModel.Draw (parent.ownerSide);
	}

    public override void OnTurnStart()
    {
        // Only the end-of-turn tracking is reset here; allyToRevive carries over between turns.
        allyWasKilledAtEndOfTurn = false;
        firstKilledAllyAtEndOfTurn = null;
    }

}
