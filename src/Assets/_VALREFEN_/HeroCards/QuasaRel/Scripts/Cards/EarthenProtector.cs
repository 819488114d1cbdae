/*
 * Defines an ally that brings back the first other friendly ally destroyed while it is alive, then
 * deals 99 damage to itself. OnDamage tracks the first friendly ally hit by end-of-turn damage and
 * sets that damage's type to None. OnDestroyed records the destroyed ally in allyToRevive. When
 * that same card enters the graveyard, OnEnterGraveyard returns it to play, provided this card is
 * still alive and able to use passives. OnTurnStart clears the end-of-turn tracking.
 */
using UnityEngine;

public class EarthenProtector : SpecificCard
{
	/// <summary>
	/// Set only while allyToRevive is null, so later deaths are ignored. It is cleared here only
	/// when the revival conditions fail.
	/// </summary>
	private QuasaRelCard allyToRevive;
	private bool allyWasKilledAtEndOfTurn;
	private QuasaRelCard firstKilledAllyAtEndOfTurn;

	public override void Init()
	{
		parent.cardName = "Earthen Protector";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 5;
		parent.attack = 4;	
		parent.curHealth = 5;
		parent.maxHealth = 5;
		parent.attackType = AttackTypeEnum.Claw;
	}

	public override bool CanCast()
	{
		return CanCastOnlyOneAlly();
	}

	public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
	{
		if (damagedCard.cardType != CardTypeEnum.Ally) return;
		
		if (damagedCard.ownerSide != parent.ownerSide) return;
		
		if (damagedCard == parent) return;

		if (di.damageType == AttackTypeEnum.EndOfTurn)
		{
			if (firstKilledAllyAtEndOfTurn == null)
			{
				firstKilledAllyAtEndOfTurn = damagedCard;
				di.damageType = AttackTypeEnum.None;
			}
		}
		else
		{
			// Any other kind of damage to a friendly ally clears the record. So the end-of-turn
			// marker only holds if that hit was the latest damage to a friendly ally before the
			// death.
			firstKilledAllyAtEndOfTurn = null;
		}
	}

	public override void OnDestroyed(QuasaRelCard card)
	{
		if (card.ownerSide != parent.ownerSide) return;
		
		if (card.cardType != CardTypeEnum.Ally) return;
		
		if (card == parent) return;
		
		// Earthen died, cannot revive
		if (parent.curHealth == 0 || GameModel.GraveyardContains(parent) || !parent.CanBeDamaged(true)) return;
		
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) return;
		
		if (allyToRevive == null)
		{
			allyToRevive = card;

			// Marks that the ally was destroyed by end-of-turn damage. This later sets
			// revivedAtEndOfTurnBeforeReadying on the revived card.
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
			// belongs, and earthen protector is still in play
			if (GameModel.GraveyardContains(check) && GameModel.StillInPlayAndAlive(parent) && GameModel.CheckCanUsePassiveAbilities(parent))
			{
				check.RemoveAttachCards();
				// If the card's original type is not Ally, nothing is revived, but this card still
				// takes the 99 damage below.
				if (check.originalCardType == CardTypeEnum.Ally)
				{
					GameModel.RemoveGraveyard(check, true);
					// The flag is set before the card re-enters play. Priest of the Light, for
					// one, skips its summon effect when this flag is true.
					check.summonedAlready = true;
					GameModel.AddAllyWithoutSummoning(check);

					check.revived = true;
					check.revivedBy = parent;

					check.revivedAtEndOfTurnBeforeReadying = allyWasKilledAtEndOfTurn && firstKilledAllyAtEndOfTurn == check;
				}

				// The 99 damage is far above this card's maximum health of 5.
				parent.Damage(99);
				
			}
			else
			{
				allyToRevive = null;
			}
		}
	}

	/// <summary>
	/// Only the end-of-turn tracking is reset each turn; allyToRevive is left unchanged.
	/// </summary>
	public override void OnTurnStart()
	{
		allyWasKilledAtEndOfTurn = false;
		firstKilledAllyAtEndOfTurn = null;
	}
}
