/*
 * Defines an Elemental ability card costing 5. It targets one friendly ally that can be targeted
 * and damaged, deals 99 damage to that ally and to each enemy ally, deals 5 damage to its own
 * hero, and then goes to the graveyard. The AI picks the friendly ally with the lowest attack plus
 * health, and it scores the action by the total health of the enemy allies, refusing the action
 * when its own hero could not afford the 5 damage. OnCast reads targets[0], so a target must be
 * set before it is called.
 */
using UnityEngine;
using System.Collections.Generic;
using TranslateSystem;

public class EnergyDischargeCard : SpecificCard
{
	public override void Init ()
	{
		parent.cardName = "Energy Discharge";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 5;
	}

	public override bool CanCast ()
	{
		// Castable only when at least one friendly ally passes both target checks in GetTargets.
		if ( GetTargets().Count > 0 )
		{
			return true;
		}
		return false;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	public override List<QuasaRelCard> GetTargets()
	{
		List<QuasaRelCard> targets = new List<QuasaRelCard>();

		for ( int i = 0 ; i < GameModel.AlliesCount() ; i++ )
		{
			QuasaRelCard target = GameModel.GetAlly( i );

			if ( target.CanBeTargetedBy( parent ) && target.CanBeDamaged() )
			{
				targets.Add( target );
			}
		}

		return targets;
	}

	public override void StartTargeting()
	{
		// Clears the inherited targets list, so a target chosen on an earlier cast is not reused.
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}

	public override void OnCast()
	{
		CameraControl.MoveCamera( CameraControl.CameraPosition.All );
		if ( GameModel.CurSide() == 0 )
		{
			DoEffect( "sfx/EnergyDischarge-PlayerHero", null, 8f );
		}
		else
		{
			DoEffect( "sfx/EnergyDischarge-EnemyHero", null, 8f );
		}

		// The chosen ally, all enemy allies and the own hero get 5f, 6f and 7f in that order, each
		// with the own hero as the source.
		targets[ 0 ].Damage( 99, 5f, GameModel.GetHero() );

		for ( int i = 0 ; i < GameModel.EnemyAlliesCount() ; i++ )
		{
			GameModel.GetEnemyAlly( i ).Damage( 99, 6f, GameModel.GetHero() );
		}

		GameModel.GetHero().Damage( 5, 7f, GameModel.GetHero() );

		MoveCastCardToGraveyard();
	}

	public override QuasaRelCard AI_PickBestTarget()
	{
		QuasaRelCard card = null;
		// 999 acts as a ceiling, so null is returned when no ally qualifies, and the strict <
		// keeps the earliest ally on a tie.
		int metric = 999;

		for ( int i = 0 ; i < GameModel.AlliesCount() ; i++ )
		{
			QuasaRelCard allyCard = GameModel.GetAlly( i );

			// For example, an ally with 3 attack and 4 health scores 7 and wins over one with 5
			// and 4, which scores 9.
			int testValue = allyCard.attack + allyCard.curHealth;

			if ( testValue < metric && allyCard.CanBeTargetedBy( parent ) && allyCard.CanBeDamaged() )
			{
				card = allyCard;
				metric = testValue;
			}
		}

		return card;
	}

	public override float AI_ActionScore ()
	{
		// The limit of 5 is the same as the 5 damage OnCast deals to the own hero, so a hero at 5
		// health or below gets -1000.
		if ( GameModel.GetHero().curHealth <= 5 )
		{
			return -1000;
		}

		if ( GameModel.EnemyAlliesCount() == 0 )
		{
			// With no enemy allies, only the self-damage and the lost ally would remain, and the
			// score is -800.
			return -800f;
		}

		float ret = 0;

		for ( int i = 0 ; i < GameModel.EnemyAlliesCount() ; i++ )
		{
			ret += GameModel.GetEnemyAlly( i ).curHealth;
		}

		// The float division keeps fractions, so enemy health of 4 and 3 gives 7 / 5 = 1.4, and
		// subtracting 25 gives -23.6.
		ret /= 5;

		ret -= 25;

		return ret;
	}
}
