/*
 * Hero card script whose 4-energy ability does one of two things. It destroys an attached card, or
 * it strips the parent's hero or an ally of attachments from the other side and of negative
 * effects. GetAbilityTargets builds the candidate list from every zone. The AI uses the private
 * score helper both to rate the ability and to pick the target with the highest score.
 */
using System.Collections.Generic;
using UnityEngine;

public class JerichoSpellbaneCard : SpecificCard
{
	public JerichoSpellbaneCard() : base(){}

	public override void Init()
	{
		parent.cardName = "Jericho Spellbane";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.light | UsableBy.neutral;
		parent.cardType = CardTypeEnum.Hero;		
		parent.usesShadowEnergy = true;	
		parent.maxHealth = 26;
	}

	public override int AbilityCost ()
	{
		return 4;
	}

	public override void OnUseAbility ()
	{
		UpdateHand();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		// A target that is attached to another card takes 99 damage, and any other target is
		// cleansed instead.
		if(targets[0].attachedTo != null)
		{
			targets[0].Damage(99, 0.0f);
		}
		else
		{
			if(targets[0].cardScript.IsImmuneToShadowAbilities())
				return;

			for(int i = 0; i < targets[0].attachedCards.Count; i++)
			{
				if(targets[0].attachedCards[i].ownerSide != parent.ownerSide)
				{
					targets[0].RemoveAttachedCard(targets[0].attachedCards[i], false);
					// Steps back one index so that the next entry is not skipped if the removal
					// shortens attachedCards.
					i--;
				}
			}
			targets[0].RemoveNegativeEffects();
		}
	}

	public override bool CanUseAbility ()
	{
		if(GetAbilityTargets().Count > 0)
			return true;
		return false;
	}

	public override int NumberOfAbilityTargets ()
	{
		return 1;
	}

	public override List<QuasaRelCard> GetAbilityTargets ()
	{
		List<QuasaRelCard> t = new List<QuasaRelCard>();

		QuasaRelCard card = GameModel.GetHero();
		bool added = false;
		if(card != null)
		{
			added = false;
			for(int i = 0; i < card.attachedCards.Count; i++)
			{
				// Each foreign attachment adds the host card again, so the same hero or ally can
				// appear several times in the list.
				if(card.attachedCards[i].CanBeTargetedBy(parent))
					t.Add(card.attachedCards[i]);
				if(card.attachedCards[i].ownerSide != parent.ownerSide)
				{
					t.Add(card);
					added = true;	
				}
			}
			// A hero or ally with no foreign attachment still qualifies when it has negative
			// effects.
			if(!added && card.HasNegativeEffects())
				t.Add(card);
		}
		for(int j = 0; j < GameModel.AlliesCount(); j++)
		{
			added = false;
			card = GameModel.GetAlly(j);
			for(int i = 0; i < card.attachedCards.Count; i++)
			{
				if(card.attachedCards[i].CanBeTargetedBy(parent))
					t.Add(card.attachedCards[i]);
				if(card.attachedCards[i].ownerSide != parent.ownerSide)
				{
					t.Add(card);
					added = true;	
				}
			}
			if(!added && card.HasNegativeEffects())
				t.Add(card);
		}
		for(int j = 0; j < GameModel.ItemsCount(); j++)
		{
			card = GameModel.GetItem(j);
			for(int i = 0; i < card.attachedCards.Count; i++)
			{
				if(card.attachedCards[i].CanBeTargetedBy(parent))
					t.Add(card.attachedCards[i]);
			}
		}

		card = GameModel.GetEnemyHero();
		// On the enemy side, attachments count only when their host can itself be targeted by the
		// parent, and the hosts themselves are never added.
		if(card != null && card.CanBeTargetedBy(parent))
		{
			for(int i = 0; i < card.attachedCards.Count; i++)
			{
				if(card.attachedCards[i].CanBeTargetedBy(parent))
					t.Add(card.attachedCards[i]);
			}
		}
		for(int j = 0; j < GameModel.EnemyAlliesCount(); j++)
		{
			card = GameModel.GetEnemyAlly(j);
			if(card.CanBeTargetedBy(parent))
			{
				for(int i = 0; i < card.attachedCards.Count; i++)
				{
					if(card.attachedCards[i].CanBeTargetedBy(parent))
						t.Add(card.attachedCards[i]);
				}
			}
		}
		for(int j = 0; j < GameModel.EnemyItemsCount(); j++)
		{
			card = GameModel.GetEnemyItem(j);
			if(card.CanBeTargetedBy(parent))
			{
				for(int i = 0; i < card.attachedCards.Count; i++)
				{
					if(card.attachedCards[i].CanBeTargetedBy(parent))
						t.Add(card.attachedCards[i]);
				}
			}
		}

		return t;
	}

	public override void StartTargeting ()
	{
		targets.Clear();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}

	public override float AI_ActionScore ()
	{
		List<QuasaRelCard> t = GetAbilityTargets();
		// With no targets, the score stays at -999.
		float val = -999;

		for(int i = 0; i < t.Count; i++)
		{
			if(score(t[i]) > val)
				val = score(t[i]);
		}

		return val;
	}

	public override QuasaRelCard AI_PickBestTarget ()
	{
		List<QuasaRelCard> t = GetAbilityTargets();
		float val = -999;
		int best = 0;

		for(int i = 0; i < t.Count; i++)
		{
			if(score(t[i]) > val)
			{
				best = i;
				val = score(t[i]);
			}
		}

		return t[best];
	}

	/// <summary>
	/// Scores a candidate as 20 for negative effects, minus 10 for card numbers in items, plus 10
	/// for those in creatures, and negates the result for the other side. Example: an enemy card
	/// with no negative effects whose number is in items gives (0 - 10) * -1 = 10.
	/// </summary>
	private float score(QuasaRelCard card)
	{
		float mod;
		if(card.ownerSide == parent.ownerSide)
			mod = 1.0f;
		else
			mod = -1.0f;

		int[] items = {92, 97, 133, 154};
		int[] creatures = {67, 72, 73, 75, 80, 82, 83, 89, 100};

		List<int> itemsList = new List<int>(items);
		List<int> creaturesList = new List<int>(creatures);

		float val = 0;
		if(card.HasNegativeEffects())
			val = 20;

		if(itemsList.Contains(card.cardNumber))
		{
			val -= 10;
		}
		else if(creaturesList.Contains(card.cardNumber))
		{
			val += 10;
		}

		val *= mod;
		return val;
	}
}
