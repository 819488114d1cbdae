/// <summary>
/// Retreat! returns one ally from play to the hand of its original owner, whichever side it sits
/// on. GetTargets builds the candidate list from allies on both sides, keeping only those the card
/// can target and whose original owner has hand room; it skips enemy allies with Steadfast. CanCast
/// and the AI methods all reuse that list. OnCast acts on targets[0], which must have been set
/// before the call. A Steadfast target stays in play, but the Retreat card still goes to the
/// graveyard. Targets ranked highest by AI_PickBestTarget are scored only when they cost more than
/// 2.
/// </summary>
public class Retreat : SpecificCard
{
	public Retreat ()
	{
		
	}
	
	public override void Init ()
	{
		
		parent.cardName = "Retreat!";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		
		parent.cardType = CardTypeEnum.Ability;
		
		parent.castCost = 2;
	}
	
	public override int NumberOfTargets ()
	{
		return 1;
	}
	
	public override bool CanCast ()
	{
		if (GetTargets().Count > 0)
		{
			return true;
		}
		return false;
	}
	
	public override System.Collections.Generic.List<QuasaRelCard> GetTargets ()
	{
		var targets = new System.Collections.Generic.List<QuasaRelCard> ();
		
		for (int i = 0; i < GameModel.AlliesCount(); i ++)
		{
			var ally = GameModel.GetAlly(i);
			if (!ally.CanBeTargetedBy (parent))
			{
				continue;
			}
			if (ally.originalOwner == parent.ownerSide)
			{
				// The caster's own hand count is reduced by one here, so a hand already at the
				// limit still qualifies. For example, with a limit of 7, a hand of 7 gives 6 < 7
				// and passes.
				if (GameModel.HandCount()-1 < GameModel.MaxHandSize())
				{
					targets.Add(ally);
				}
			}
			else
			{
				// A hand other than the caster's gets no one-card allowance, so it must be
				// strictly below its own limit.
				if (GameModel.HandCount(ally.originalOwner) < GameModel.MaxHandSize(ally.originalOwner))
				{
					targets.Add (ally);
				}
			}
		}
		
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i ++)
		{
			var ally = GameModel.GetEnemyAlly(i);
			// Enemy allies with Steadfast are dropped before any other check. Friendly allies are
			// not screened here; OnCast screens them instead.
			if (GameModel.CheckHasSteadfast(ally))
			{
				continue;
			}
			
			if (ally.originalOwner == parent.ownerSide)
			{
				if (ally.CanBeTargetedBy (parent) && GameModel.HandCount(ally.originalOwner)-1 < GameModel.MaxHandSize(ally.originalOwner))
				{
					targets.Add(ally);
				}
			}

			else if (ally.CanBeTargetedBy (parent) && GameModel.HandCount(ally.originalOwner)< GameModel.MaxHandSize(ally.originalOwner))
			{
				targets.Add(ally);
			}
		}
		return targets;
	}
	
	public override void StartTargeting ()
	{
		targets.Clear();
		MoveToCastPosition();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}
	
	public override void OnCast ()
	{
		BlockInput (1.0f);
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		
		if (!GameModel.CheckHasSteadfast(targets[0]))
		{
			GameModel.RemoveAlly (targets[0]);

			// The in-play owner is captured before ownerSide is overwritten, because ResetCard
			// needs the side that controlled the card.
			var inPlayOwner = targets[0].ownerSide;
			targets[0].ownerSide = targets[0].originalOwner;
			GameModel.AddHand (targets[0]);
			targets[0].ResetCard(true, inPlayOwner);
		}
		
		MoveCastCardToGraveyard();
		
		BlockInput (1.0f);
	}
	
	public override float AI_ActionScore ()
	{
		if (!CanCast())
		{
			return -100;
		}
		
		if (GameModel.EnemyAlliesCount () == 0)
		{
			return -100;
		}
		
		var target = AI_PickBestTarget ();
		
		// A null target is refused, and so is a cheap target: anything costing 2 or less is not
		// worth the card's own cost of 2.
		if (target == null || target.castCost <= 2)
		{
			return -100;
		}
		
		return 50;
	}

	public override QuasaRelCard AI_PickBestTarget ()
	{
		var targets = GetTargets ();
		
		QuasaRelCard best = null;
		int value = -999;
		
		for (int i = 0; i < targets.Count; i ++)
		{
			int v = 0;
			if (GameModel.CheckHasSteadfast(targets[i]))
			{
				continue;
			}
			
			// Opposing targets score attack plus curHealth only while they can attack. Own-side
			// targets score that sum only while they cannot attack. Every other target scores 0,
			// which still beats the starting value of -999.
			if (targets[i].ownerSide != parent.ownerSide)
			{
				if (targets[i].isCanAttack)
				{
					v = targets[i].attack + targets[i].curHealth;
				}
			}
			
			else
			{
				if (!targets[i].isCanAttack)
				{
					v = targets[i].attack + targets[i].curHealth;
				}
			}
			
			if (v > value)
			{
				value = v;
				best = targets[i];
			}
		}
		
		return best;
	}
}
