/*
 * Attaches to an enemy ally, forces it to attack one of its other attack targets, and then
 * disables it. OnCast attaches the card, starts the attack and sets a delay that matches the
 * attack animation. OnUpdate counts that delay down each frame. Once the delay runs out, it
 * disables the target for one turn and kills this card with 99 damage.
 */
using UnityEngine;
using System.Collections.Generic;
using TranslateSystem;

public class RabidBiteCard : SpecificCard
{
	private float delay;

	public override void Init ()
	{
		parent.cardName = "Rabid Bite";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;

		delay = 0;
	}

	public override bool CanCast ()
	{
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

		for ( int i = 0 ; i < GameModel.EnemyAlliesCount() ; i++ )
		{
			bool addToList = false;
			QuasaRelCard enemyCard = GameModel.GetEnemyAlly( i );

			for( int j = 0; j < enemyCard.attachedCards.Count; j++ )
      {
				// Enemies that already carry a card with this one's number and set are excluded.
				if( enemyCard.attachedCards[ j ].cardNumber == parent.cardNumber && enemyCard.attachedCards[ j ].cardSet == parent.cardSet )
        {
					addToList = true;
				}
			}

			if ( !addToList && enemyCard.CanBeTargetedBy( parent ) )
			{
				targets.Add( enemyCard  );
			}
		}

		return targets;
	}

	public override void OnCast()
	{
		parent.attachedTo = targets[ 0 ];
		parent.attachedTo.AttachCard( parent );

		List<QuasaRelCard> attackTargets = GameModel.GetAttackTargets( parent.attachedTo, false );
		// The bitten card is taken out of its own list of attack targets.
		attackTargets.Remove( parent.attachedTo );

		if ( attackTargets.Count > 0 && parent.attachedTo.CanAttack() )
		{
			int targetIndex = 0;
			// The index mixes an id with the deck size. For example, with mid 0, qid 5, a deck of
			// 10 and 4 targets, (5 + 613 + 10) % 4 = 0, which picks the first target.
			if ( GameManager.mid != 0 )
			{
				targetIndex = ( GameManager.mid + 613 + GameModel.DeckCount() ) % attackTargets.Count;
			}
			else
			{
				targetIndex = ( GameManager.qid + 613 + GameModel.DeckCount() ) % attackTargets.Count;
			}

			QuasaRelCard target = attackTargets[ targetIndex ];
			GameModel.Attack( parent.attachedTo, target );

			// delay defined by the attack anim in QuasaRelCard.cs
			delay = 10f / GameManager.Instance.gameSpeed;
			if ( targetIndex == 0 && GameModel.GetWeapon( GameModel.GetEnemyHero() ) != null )
			{
				delay = 6f / GameManager.Instance.gameSpeed;
			}
			BlockInput( delay );

			// incapacitated if able
			if ( parent.attachedTo.CanBeDisabled() && parent.attachedTo.CanBeIncapacitated() )
			{
				parent.attachedTo.disabledCountdown++;
			}
		}
	}

	public override void OnUpdate( float deltaTime )
	{
		if ( parent.attachedTo == null )
		{
			return;
		}

		// When no attack was made, delay is still 0 here, so the target is disabled and this card
		// dies on the first update.
		delay -= deltaTime;
		if ( delay <= 0 )
		{
			// enemy is forced to sit out next turn
			parent.attachedTo.Disable( 1 );

			// die
			parent.Damage( 99 );
		}
	}

	public override float AI_ActionScore ()
	{
		if ( GameModel.EnemyAlliesCount() > 1 )
		{
			return 100f;
		}

		return 0f;
	}

	public override QuasaRelCard AI_PickBestTarget ()
	{
		List<QuasaRelCard> enemyAllies = GetTargets();

		QuasaRelCard ret = null;

		// Each target is scored by attack plus current health, and the highest wins; the result is
		// null when there are no targets.
		int best = -99;

		for ( int i = 0 ; i < enemyAllies.Count ; i++ )
		{
			int metric = enemyAllies[ i ].attack + enemyAllies[ i ].curHealth;
			if ( metric > best )
			{
				best = metric;
				ret = enemyAllies[ i ];
			}
		}

		return ret;
	}
}
