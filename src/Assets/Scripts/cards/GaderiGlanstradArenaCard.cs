/*
 * A location whose owner, on their own turn, pays 2 to mark one targetable ally with cast cost 5
 * or more. That ally is not exhausted after its first attack that turn, allowing a second attack.
 * The choice is stored in abilityActivated and usedOn and cleared at turn start and turn end.
 * Separately, any ally not on the owner's side with cast cost 5 or more takes 1 less combat
 * damage.
 */
using System.Collections.Generic;
using UnityEngine;

public class GaderiGlanstradArenaCard : SpecificCard
{
	private bool abilityActivated;
	/// <summary>
	/// The ally marked by the ability; it is cleared if that card is reset, so a reset card does
	/// not keep the extra attack.
	/// </summary>
	private QuasaRelCard usedOn;

	public override void Init()
	{
		parent.cardName = "Gaderi: Glanstrad Arena";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Unusable;
		parent.cardType = CardTypeEnum.Location;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 0;
	}

	public override bool CanCast()
	{
		return GameModel.CanCastLocation(3, parent);
	}

	public override void OnCast()
	{
		GameModel.AddLocation(parent);
	}
	
	public override void OnTurnStart()
	{
		abilityActivated = false;
		usedOn = null;
	}

	public override void OnTurnEnd()
	{
		abilityActivated = false;
		usedOn = null;
	}

	public override bool CanUseAbility()
	{
		if (GameModel.CurSide() != parent.ownerSide)
			return false;
		
		return (GetAbilityTargets().Count > 0);
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	public override List<QuasaRelCard> GetAbilityTargets()
	{
		List<QuasaRelCard> retVal = new List<QuasaRelCard>();

		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			QuasaRelCard check = GameModel.GetAlly(i);
			// Only allies with cast cost 5 or more are offered, the same threshold
			// CheckShouldExhaustAfterAttack checks again later.
			if (check.CanBeTargetedBy(parent) && (check.castCost >= 5))
			{
				retVal.Add(check);
			}
		}

		return retVal;
	}

	public override int AbilityCost()
	{
		return 2;
	}

	public override void OnUseAbility()
	{
		abilityActivated = true;
		usedOn = targets[0];
	}
	
	public override void OnCardReset(QuasaRelCard card)
	{
		if (card == usedOn)
		{
			usedOn = null;
		}
	}

	/// <summary>
	/// Any failed check returns true, meaning the card exhausts as normal; only the marked ally on
	/// the owner's turn escapes. Example: after its first attack attackCount is 1, so it stays
	/// ready; after its second, attackCount is 2 and it exhausts.
	/// </summary>
	public override bool CheckShouldExhaustAfterAttack(QuasaRelCard check)
	{
		if (GameModel.CurSide() != parent.ownerSide)
		{
			return true;
		}
		
		if (!abilityActivated)
		{
			return true;
		}
		
		if (usedOn != check)
		{
			return true;
		}
		
		if (check.cardType != CardTypeEnum.Ally)
		{
			return true;
		}
		
		if (check.castCost < 5)
		{
			return true;
		}
		
		if (check.attackCount >= 2)
		{
			return true;
		}
		
		return false;
	}
	
	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		// Cards on the owner's side and non-combat damage get no reduction; only the other side's
		// allies with cast cost 5 or more get 1 off.
		if ((check.ownerSide == parent.ownerSide) || !isCombatDamage)
		{
			return 0;
		}
		
		if (check.cardType != CardTypeEnum.Ally)
		{
			return 0;
		}
		
		if (check.castCost < 5)
		{
			return 0;
		}
		
		return 1;
	}
}
