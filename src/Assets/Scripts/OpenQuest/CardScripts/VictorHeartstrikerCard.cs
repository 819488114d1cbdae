/*
 * Hero card script whose 4-energy ability sets the health of one targetable enemy ally to 1. Then,
 * if the hand has room, it may return one card from the graveyard. The AI aims it with the same
 * damage-based pick it uses for a 99-damage attack.
 */
using System.Collections.Generic;
using UnityEngine;

public class VictorHeartstrikerCard : SpecificCard
{
	public VictorHeartstrikerCard() : base(){}

	public override void Init()
	{
		parent.cardName = "Victor Heartstriker";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.universal;
		parent.cardType = CardTypeEnum.Hero;
		parent.usesShadowEnergy = true;		
		parent.maxHealth = 28;
	}
	
	public override int AbilityCost ()
	{
		return 4;
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	public override bool CanUseAbility()
	{
		if(GetAbilityTargets().Count <= 0)
			return false;

		return true;
	}
	
	public override void OnUseAbility()
	{
		if(!targets[0].cardScript.IsImmuneToShadowAbilities())
			targets[0].GainHealth(1 - targets[0].curHealthNotCapped);

		// Nothing returns when the hand is already at its maximum size.
		if(GameModel.HandCount() < GameModel.MaxHandSize())
		{
			// Scans from the last graveyard index downward and stops at the first card in either
			// number range, whether or not that card may return to hand.
			for(int i = GameModel.GraveyardCount()-1; i >= 0; i--)
			{
				QuasaRelCard temp = GameModel.GetGraveyard(i);
				if((temp.cardSet == CardSet.Core || temp.cardSet == CardSet.Fates) &&
					temp.cardNumber >= 81 && temp.cardNumber <= 90)
				{
					if(GameModel.CheckCanReturnToHandFromGraveyard(temp))
					{
						GameModel.RemoveGraveyard(temp, true);
						GameModel.AddHand(temp);
					}
					break;
				}
				else if(temp.cardSet == CardSet.Prophecies && temp.cardNumber >= 51 && temp.cardNumber <= 60)
				{
					if(GameModel.CheckCanReturnToHandFromGraveyard(temp))
					{
						GameModel.RemoveGraveyard(temp, true);
						GameModel.AddHand(temp);
					}
					break;	
				}
			}
		}
	}

	public override List<QuasaRelCard> GetAbilityTargets ()
	{
		List<QuasaRelCard> t = new List<QuasaRelCard>();

		for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			QuasaRelCard temp = GameModel.GetEnemyAlly(i);
			if(temp.CanBeTargetedBy(parent))
				t.Add(temp);
		}

		return t;
	}

	public override QuasaRelCard AI_PickBestTarget()
	{
		List<QuasaRelCard> t = GetAbilityTargets();
		QuasaRelCard best = BestTargetForDamage(t, 99);

		return best;
	}
}
