/*
 * Despair is a 2-cost attachment placed on one enemy ally. On cast it moves the top card of the
 * enemy deck into the graveyard, or deals 1 damage to the enemy hero if that deck is empty. The
 * attached ally then can neither attack nor use abilities unless it is immune to enemy
 * attachments. At the end of any turn that is not its owner's, Despair deals 99 damage to itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class Despair : SpecificCard
{
	public Despair()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Despair";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}

	public override bool CanCast ()
	{
		return GetTargets().Count > 0;
	}

	public override List<QuasaRelCard> GetTargets ()
	{
		return GetTargets_EnemyAllies_ForAttachment();
	}

	public override int NumberOfTargets ()
	{
		return 1;
	}

	public override void StartTargeting ()
	{
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToEnemy();
	}

	public override void OnCast ()
	{
		// The card is attached before the immunity check, so an immune ally still carries it; only
		// the mill or the hero damage is skipped.
		targets[0].AttachCard(parent);
		parent.attachedTo = targets[0];

		if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
		{
			return;
		}

		QuasaRelCard card = null;
		if(GameModel.EnemyDeckCount() > 0)
		{
			// The top of the deck is the last index, DeckCount() - 1.
			card = GameModel.GetEnemyDeck(GameModel.EnemyDeckCount() - 1);
			GameModel.RemoveDeck(card);
			GameModel.AddGraveyard(card);
		}
		else
		{
			GameModel.GetEnemyHero().Damage(1, 0.0f, null, false, true, AttackTypeEnum.EmptyDeck);	
		}

		if(card != null)
		{
			// The discard event fires only when a card was actually moved, and it names the
			// non-current side, 1 - CurSide().
			GameModel.OnDiscardFromDeck(1 - GameModel.CurSide(), card);
		}
	}

	public override bool CanAttack (QuasaRelCard card)
	{
		if(card != parent.attachedTo)
		{
			return true;
		}

		if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
		{
			return true;
		}

		return false;
	}

	public override bool CheckCanUseAbilities (QuasaRelCard card)
	{
		if(card != parent.attachedTo)
		{
			return true;
		}

		if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
		{
			return true;
		}

		return false;
	}

	public override void OnTurnEnd ()
	{
		if(GameModel.CurSide() == parent.ownerSide)
		{
			return;
		}

		parent.Damage(99, 0.0f, (QuasaRelCard)null);
	}

}
