/*
 * A location whose ability gives the owner's cheap new allies haste and ambush on the owner's
 * turn, but stops them from attacking allies. An ally qualifies when its cast cost is 2 or less,
 * justSummoned is set and summonedAlready is not. On the opponent's turn the opponent may use the
 * free ability to set abilityActivated. The next ally of the owner destroyed after that damages
 * its own hero by 1 and is flagged for exile. The flag fires at most once and is cleared on cast,
 * at turn start and at turn end.
 */
using UnityEngine;

public class ArthylesPassDeadMansBreachCard : SpecificCard
{
	/// <summary>
	/// Set only by OnUseAbility, which CanUseAbility allows only on the opponent's turn; consumed
	/// by the first qualifying OnDestroyed.
	/// </summary>
	private bool abilityActivated;

	public override void Init()
	{
		parent.cardName = "Arthyle's Pass: Dead Man's Breach";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Location;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 0;
		parent.usesShadowEnergy = true;
	}
	
	public override bool CanCast()
	{
		return GameModel.CanCastLocation(4, parent);
	}

	public override void OnCast()
	{
		GameModel.AddLocation(parent);
		abilityActivated = false;
	}
	
	public override int AbilityCost()
	{
		return 0;
	}
	
	public override bool CanUseAbility()
	{
		return (GameModel.CurSide() != parent.ownerSide);
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 0;
	}

	public override void OnUseAbility()
	{
		abilityActivated = true;
	}

	public override bool CheckHasHaste(QuasaRelCard ally)
	{
		if (GameModel.CurSide() != parent.ownerSide)
		{
			return false;
		}
		
		// The same four ally conditions appear in CheckHasAmbush and CanBeAttackedBy; a change to
		// one should be mirrored in the others.
		if ((ally.ownerSide == parent.ownerSide) && (ally.castCost <= 2) && ally.justSummoned && !ally.summonedAlready)
		{
			return true;
		}
		
		return false;
	}
	
	public override bool CheckHasAmbush(QuasaRelCard ally)
	{
		if (GameModel.CurSide() != parent.ownerSide)
		{
			return false;
		}
		
		if ((ally.ownerSide == parent.ownerSide) && (ally.castCost <= 2) && ally.justSummoned && !ally.summonedAlready)
		{
			return true;
		}
		
		return false;
	}
	
	public override bool CanBeAttackedBy(QuasaRelCard check, QuasaRelCard attacker)
	{
		// An attacker that cannot use passive abilities ignores this restriction entirely and may
		// attack as normal.
		if (!GameModel.CheckCanUsePassiveAbilities(attacker))
		{
			return true;
		}
		
		if (GameModel.CurSide() != parent.ownerSide)
		{
			return true;
		}
		
		// Returning false forbids the attack only when the defender is an ally, so qualifying
		// attackers can still attack non-ally cards.
		if ((attacker.ownerSide == parent.ownerSide) && (attacker.castCost <= 2) && attacker.justSummoned && !attacker.summonedAlready && (check.cardType == CardTypeEnum.Ally))
		{
			return false;
		}
		
		return true;
	}
	
	public override void OnDestroyed(QuasaRelCard card)
	{
		if (!abilityActivated)
		{
			return;
		}
		
		if (card.ownerSide != parent.ownerSide)
		{
			return;
		}
		
		if (card.cardType != CardTypeEnum.Ally)
		{
			return;
		}
		
		// The damaged hero is the destroyed ally's own hero, while the damage is credited to the
		// current side's hero.
		GameModel.GetHero(card).Damage(1, 0.0f, GameModel.GetHero(GameModel.CurSide()));
		card.exileWhenMovedToGraveyard = true;
		// Clearing here limits each activation to a single destroyed ally.
		abilityActivated = false;
	}

	public override void OnTurnEnd()
	{
		abilityActivated = false;
	}

	public override void OnTurnStart()
	{
		abilityActivated = false;
	}
}
