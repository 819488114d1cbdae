/*
 * Defines Captured Prey, an attachment cast onto one enemy ally. At each turn start it flags that
 * ally as disabled, unless the ally is immune to enemy attachments or cannot be incapacitated.
 * OnCast links both ends of the attachment, and Detatch undoes the link and destroys the card
 * unless told not to. The AI picks its target through BestTargetToDisable, and the tests check the
 * target list and that the attached ally can neither attack nor defend.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SharpUnit;

public class CapturedPreyCard: SpecificCard
{
	public CapturedPreyCard ()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Captured Prey";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}

	public override int NumberOfTargets ()
	{
		return 1;
	}

	public override List<QuasaRelCard> GetTargets ()
	{
		return GetTargets_EnemyAllies_ForAttachment ();
	}

	public override void Detatch (bool dontKill, bool parentLeftPlay)
	{
		// Unity's object truth test skips the reparenting step when no live game object exists.
		if (parent.gameObject) {
			parent.gameObject.transform.parent = null;
		}

		QuasaRelCard oldTarget = parent.attachedTo;
		// Relies on attachedTo having been set by OnCast.
		oldTarget.attachedCards.Remove (parent);

		// With dontKill set the card is only unhooked; otherwise DestroyCard runs.
		if (!dontKill) {
			parent.DestroyCard ();
		}
	}
	
	public override void OnCast()
	{
		QuasaRelCard target = targets[0];
		target.AttachCard (parent);
		// OnTurnStart and Detatch both read attachedTo, so it must be set here.
		parent.attachedTo = targets[0];
	}
	
	public override void OnTurnStart()
	{
		if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo)) return;
		if(!parent.attachedTo.CanBeIncapacitated()) return;

		// Both guards return early, so an immune or non-incapacitatable ally is never flagged.
		parent.attachedTo.wasDisabled = true;
	}
	
	public override QuasaRelCard AI_PickBestTarget()
	{
		return BestTargetToDisable (GetTargets ());
	}
}
public class CapturedPreyCard_Test : TestCase
{
	static int CARD_NUMBER = 111;
	QuasaRelCard testCard;
	
	public CapturedPreyCard_Test ()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestSetup ()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void TargetIsValid ()
	{
		QuasaRelCard hero0 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero0);
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero1);
		QuasaRelCard ally0 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally0);
		ally0.MakeReadied();
		QuasaRelCard ally1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally1);
		ally1.MakeReadied();
		
		List<QuasaRelCard> list = testCard.GetTargets();
		Assert.AreEqual(2, list.Count);
		Assert.True(list[0] == ally0);
		Assert.True(list[1] == ally1);
	}
	
	[Test]
	public void TargetIsDisabled()
	{
		QuasaRelCard hero0 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero0);
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero1);
		QuasaRelCard ally0 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(ally0);
		QuasaRelCard ally1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally1);
		ally1.MakeReadied();
		
		GameModel.AddItem (testCard);
		testCard.SetTarget (ally1);
		testCard.OnCast ();
		
		Assert.False (ally1.CanAttack ());
		Assert.False (ally1.CanDefend ());
		
		GameModel.Attack (ally0, ally1);
		Assert.AreEqual (1, ally1.curHealth);
		Assert.AreEqual (4, ally0.curHealth);
	}
}
