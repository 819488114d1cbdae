/*
 * Sacrifices one allied card to heal the hero by that card's current health. CanCast allows the
 * cast only when a damageable, targetable ally exists and the hero is below maximum health, and
 * the AI methods decide when to play the card and which ally to spend.
 */
using UnityEngine;
using System.Collections.Generic;
using TranslateSystem;

public class ConversionCard : SpecificCard
{
	public override void Init ()
	{
		parent.cardName = "Conversion";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}

	public override bool CanCast ()
	{
		if ( GetTargets().Count > 0 && GameModel.GetHero().curHealth < GameModel.GetHero().maxHealth )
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
		MoveToCastPosition();
		targets.Clear();
		MoveCameraToPlayer();
	}

	public override void OnCast()
	{
		// Read before the damage below, because the ally's health at this moment is what the hero
		// gains.
		int healthToGainForHero = targets[ 0 ].curHealth;

		DoEffect( "sfx/Conversion", targets[ 0 ], 4f );

		targets[ 0 ].Damage( 99, 2f, GameModel.GetHero() );
		// Passes the saved health, negated, as the damage amount; this is how the card credits the
		// hero.
		GameModel.GetHero().Damage( -healthToGainForHero, 3f, GameModel.GetHero() );

		MoveCastCardToGraveyard();
	}

	public override float AI_ActionScore ()
	{
		if ( GameModel.GetHero().curHealth < 20 )
		{
			return 100f;
		}

		return -100f;
	}

	public override QuasaRelCard AI_PickBestTarget ()
	{
		// Health the hero is missing, so any of an ally's health beyond this is wasted.
		int delta = GameModel.GetHero().maxHealth - GameModel.GetHero().curHealth;

		List<QuasaRelCard> targets = GetTargets();

		QuasaRelCard target = targets[ 0 ];

		int targetMetric = 0;

		for ( int i = 0 ; i < targets.Count ; i++ )
		{
			int metric = targets[ i ].curHealth;
			if ( metric > delta )
			{
				// Caps metric at delta. With delta 5, an ally at 8 health scores 5, the same as
				// one at exactly 5, and because the comparison below is strict, the first of them
				// found is kept.
				metric -= metric - delta;
			}

			if ( metric > targetMetric )
			{
				target = targets[ i ];
				targetMetric = metric;
			}
		}

		return target;
	}
}
