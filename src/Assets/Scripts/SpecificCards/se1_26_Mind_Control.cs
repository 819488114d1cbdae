/*
 * Attaches to one enemy ally and, when the cast effect's callback runs, makes that ally attack
 * GameModel.GetEnemyHero(). After a delay, the ally and this card each take 99 damage. If the
 * target can't attack, or its hero can't be attacked by it, the target takes 99 damage at once and
 * no attack happens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MindControlCard : SpecificCard {
	public override void Init ()
	{
		parent.cardName = "Mind Control";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Elemental;

		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 5;
	}

	public override bool CanCast ()
	{
		if(GetTargets().Count > 0)
		{
			return true;
		}
		
		return false;
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override List<QuasaRelCard> GetTargets ()
	{
		return GetTargets_EnemyAllies();
	}
	
	public override void OnCast ()
	{
        QuasaRelCard enemyHero = GameModel.GetHero(targets [0]);
        if (!targets [0].CanAttack (false) || !enemyHero.CanBeAttackedBy (targets [0], false))
        {
            targets [0].Damage (99, 0, GameModel.GetHero());
            MoveCastCardToGraveyard ();
            return;
        }

        bool doSoundLocal = true;
        if(GameModel.CurSide() != 0)
        {
            doSoundLocal = false;
        }

		// attachedTo is set before the effect runs, because AnimationDone and DelayedDamage read
		// it later.
		parent.attachedTo = targets [0];
		parent.attachedTo.AttachCard (parent);
		DoEffect ("sfx/MindControl", targets [0], 2, new Gameplay.CallbackFunction(AnimationDone), doSoundLocal);
	}
	
	public void AnimationDone ()
	{
		GameModel.Attack (parent.attachedTo, GameModel.GetEnemyHero());
		
		// Without a game object, the delay goes to Damage as an argument. Otherwise the
		// DelayedDamage coroutine waits before applying the damage.
		if (parent.gameObject == null)
		{
			// The delay is 6, or 11 when the enemy hero has a weapon, and input is blocked for
			// that long.
			float delay = 6;
			if (GameModel.GetWeapon (GameModel.GetEnemyHero ()) != null)
			{
				delay = 11;
			}
			BlockInput (delay);
			
			// The ally is killed only while still in play, not back in the enemy hand or in the
			// graveyard.
			if (parent.attachedTo != null && GameModel.EnemyHandContains (parent.attachedTo) == false && GameModel.GraveyardContains(parent.attachedTo) == false)
			{
				parent.attachedTo.Damage(99, delay, GameModel.GetHero());
				parent.Damage(99);
			}
		}
		else
		{
			CoroutineManager.Start (DelayedDamage ());
		}
	}
	
	public IEnumerator DelayedDamage ()
	{
		float delay = 6;
		if (GameModel.GetWeapon (GameModel.GetEnemyHero ()) != null)
		{
			delay = 11;
		}
		BlockInput (delay);
		
		yield return delay;
		
		if (parent.attachedTo != null && GameModel.EnemyHandContains (parent.attachedTo) ==false && GameModel.GraveyardContains(parent.attachedTo) == false)
		{
			parent.attachedTo.Damage(99, 0, GameModel.GetHero());
			parent.Damage(99);
		}
	}
	
	public override float AI_ActionScore()
	{
		if (CanCast () == false)
		{
			return -100;
		}
		
		QuasaRelCard target = AI_PickBestTarget ();
		// The AI casts only when the best target costs at least 3 and has at least 3 health.
		if (target.castCost >= 3 && target.curHealth >= 3)
		{
			return 100;
		}
		else
		{
			return -100;
		}
	}

	public override QuasaRelCard AI_PickBestTarget()
	{
		List<QuasaRelCard> targets = GetTargets ();
		QuasaRelCard bestTarget = targets [0];
		int bestValue = -99;
		
		for (int i = 0; i < targets.Count; i++)
		{
			// Example: 4 health, 3 attack and cost 5 gives 12 and beats 2+2+2=6. Strict > keeps
			// the earlier target on a tie.
			int value = targets[i].curHealth + targets[i].attack + targets[i].castCost;
			if (value > bestValue)
			{
				bestTarget = targets[i];
				bestValue = value;
			}
		}
		return bestTarget;
	}
}
