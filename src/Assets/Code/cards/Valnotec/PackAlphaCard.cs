/*
 * Attaches to an allied card of the Valnotec subtype, giving it +2 attack and +3 health through
 * GetAttackValueChange and GetHealthValueChange. Both apply only while this card is in the
 * target's attachedCards. OnCast attaches the card and then refreshes the target's stats so the
 * bonuses take effect. Detatch removes the card, refreshes again so the bonuses fall away, and
 * gives each living ally on the owner's side 1 health.
 */
using UnityEngine;
using System.Collections.Generic;
using TranslateSystem;

public class PackAlphaCard : SpecificCard
{
  public override void Init ()
	{
		parent.cardName = "Pack Alpha";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 4;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	public override bool CanCast()
	{
		return GetTargets().Count > 0;
	}

	public override List<QuasaRelCard> GetTargets()
	{
		List<QuasaRelCard> targets = new List<QuasaRelCard>();
		for ( int i = 0 ; i < GameModel.AlliesCount() ; i++ )
		{
			QuasaRelCard target = GameModel.GetAlly( i );
			if ( target.cardSubType == CardSubTypeEnum.Valnotec )
			{
				bool canAdd = true;

				for( int j = 0; j < target.attachedCards.Count; j++ )
				{
					// Any ally that already carries card 120 from Set0 is left out of the target
					// list.
					if( target.attachedCards[ j ].cardNumber == 120 && target.attachedCards[ j ].cardSet == CardSet.Set0 )
					{
						canAdd = false;
					}
				}

				if ( canAdd )
				{
					targets.Add( target );
				}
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
		targets[ 0 ].AttachCard( parent );
		parent.attachedTo = targets[ 0 ];
		parent.attachedTo.UpdateAttack();
		parent.attachedTo.UpdateHealth();

		DoEffect( "sfx/PriestBuff", targets[ 0 ], 3f );
	}

	public override void Detatch( bool dontKill, bool parentLeftPlay )
	{
		if ( parent.gameObject != null )
		{
			parent.gameObject.transform.parent = null;
		}

		QuasaRelCard attachTarget = parent.attachedTo;
		// This must come before the refresh below, or the bonuses would still be counted.
		attachTarget.attachedCards.Remove( parent );

		// Remove the attack and health adjust
		if ( attachTarget.curHealth > 0 && !GameModel.GraveyardContains ( attachTarget ) )
		{
			attachTarget.UpdateAttack();
			attachTarget.UpdateHealth();
		}

		// Allies are read from the current side, so the side is switched to the owner for the loop
		// and restored afterwards.
		int save = GameModel.CurSide();
		GameModel.SetCurSide( parent.ownerSide );

		for ( int i = 0 ; i < GameModel.AlliesCount() ; i++ )
		{
			QuasaRelCard other = GameModel.GetAlly( i );

			if ( other.curHealth <= 0 )
			{
				continue;
			}

			other.GainHealth( 1 );
		}

		GameModel.SetCurSide( save );

		// With dontKill true, the card is detached but not destroyed.
		if ( dontKill == false )
		{
			parent.DestroyCard();
		}
	}

	public override int GetAttackValueChange( QuasaRelCard card )
	{
		if ( !card.attachedCards.Contains( parent ) )
		{
			return 0;
		}
		return 2;
	}

	public override int GetHealthValueChange( QuasaRelCard card )
	{
		if ( !card.attachedCards.Contains( parent ) )
		{
			return 0;
		}
		return 3;
	}
}
