/*
 * Attaches to an enemy hero or enemy ally that doesn't already carry a copy of this card and that
 * the caster's hero can target. While attached, the card it sits on can't use protector or stealth
 * unless GameModel reports it immune to enemy attachments. CheckCanUseHidden works differently: it
 * ignores attachedTo and returns false for every ally not owned by this card's side.
 */
using UnityEngine;
using System.Collections.Generic;

public class NowhereToHide : SpecificCard {
	public NowhereToHide()
	{
		
	}
	
	// Override this method to initialize this card
	public override void Init()
	{
		// Card info
		parent.cardName = "Nowhere To hide";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		
		// Card type
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override void StartTargeting()
	{
		targets.Clear();
		
		MoveToCastPosition();
		MoveCameraToEnemy();
	}
	
	
	public override bool CanCast()
	{
		if( GetTargets().Count > 0 )
			return true;
		
		return false;
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
		List<QuasaRelCard> validTargets = new List<QuasaRelCard>();
		
		// canTargetHero turns true when a copy with the same card number and set is already on the
		// enemy hero, and in that case the hero is left out of the targets.
		bool canTargetHero = false;
		
		QuasaRelCard enemyHero = GameModel.GetEnemyHero();
		for( int i = 0; i < enemyHero.attachedCards.Count; i++ )
		{
			if( enemyHero.attachedCards[i].cardNumber == parent.cardNumber && enemyHero.attachedCards[i].cardSet == parent.cardSet )
				canTargetHero = true;
		}
		
		if( canTargetHero == false && enemyHero.CanBeTargetedBy(GameModel.GetHero()) )
			validTargets.Add (enemyHero);
		
		for( int i = 0; i < GameModel.EnemyAlliesCount(); i++ )
		{
			// Same duplicate check for each enemy ally; attachedSame starts false again for every
			// ally.
			bool attachedSame = false;
			QuasaRelCard enemyAlly = GameModel.GetEnemyAlly(i);
			for( int j = 0; j < enemyAlly.attachedCards.Count; j++ )
			{
				if( enemyAlly.attachedCards[j].cardNumber == parent.cardNumber && enemyAlly.attachedCards[j].cardSet == parent.cardSet )
					attachedSame = true;
			}
			if( attachedSame == false && enemyAlly.CanBeTargetedBy(GameModel.GetHero()) )
				validTargets.Add ( enemyAlly );
		}
		
		return validTargets;
	}
	
	public override void OnCast()
	{
		targets[0].AttachCard(parent);
		
	}
	
	public override bool CheckCanUseProtector( QuasaRelCard check )
	{
		// Cards other than the one this is attached to keep their normal answer of true.
		if( check != parent.attachedTo ) // Is a different card, don't effect it
			return true;
		
		if( GameModel.CheckImmuneToEnemyAttachments(check) )
			return true;
		
		return false;
	}
	
	public override bool CheckCanUseStealth( QuasaRelCard check )
	{
		if( check != parent.attachedTo ) // Is a different card, don't effect it
			return true;
		
		if( GameModel.CheckImmuneToEnemyAttachments(check) )
			return true;
		
		return false;
	}
	
	public override bool CheckCanUseHidden( QuasaRelCard check )
	{
		if( check.ownerSide == parent.ownerSide ) // Card owned by the attacher
			return true;
		
		if( check.cardType != CardTypeEnum.Ally ) // Not an ally, doesn't attack
			return true;
		
		return false;
	}
}
