/*
 * Defines a Rogue attachment, with its tests, that goes on a friendly ally and gives that ally
 * stealth and ambush while it stays attached. OnCast attaches the card to targets[0].
 * CheckHasStealth and CheckHasAmbush are asked about any card, but they answer true only for
 * parent.attachedTo. OnTurnStart deals 99 damage to the card itself. The test expects the ally to
 * have no attachments after two turn ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class SilentStrike : SpecificCard
{
	public override void Init ()
	{
		parent.cardName = "Silent Strike";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}

	public override int NumberOfTargets ()
	{
		return 1;
	}

	public override List<QuasaRelCard> GetTargets ()
	{
		return GetTargets_FriendlyAllies_ForAttachment ();
	}

	public override void StartTargeting ()
	{
		MoveToCastPosition ();
		targets.Clear ();
		MoveCameraToPlayer ();
	}

	public override bool CanCast ()
	{
		return GetTargets ().Count > 0;
	}

	public override void OnCast ()
	{
		// The owner draws a card only while parent.summonedAlready is false.
		if (!parent.summonedAlready) {
			GameModel.Draw (parent.ownerSide);
		}
		targets [0].AttachCard (parent);
	}

	public override bool CheckHasStealth (QuasaRelCard check)
	{
		if (check != parent.attachedTo) {
			return false;
		}
		
		// Stealth also depends on GameModel.CheckCanUseStealth, so the attached ally can still
		// lose stealth when that check fails.
		if (!GameModel.CheckCanUseStealth (check)) {
			return false;
		}

		return true;
	}

	public override bool CheckHasAmbush (QuasaRelCard attacker)
	{
		if (attacker != parent.attachedTo) {
			return false;
		}
		
		return true;
	}

	public override void OnTurnStart ()
	{
		parent.Damage (99);
	}
}

public class SilentStrike_Test : SharpUnit.TestCase
{
	QuasaRelCard testCard;

	#region implemented abstract members of TestCase

	public override void SetUp ()
	{
		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (72, CardSet.Prophecies);
	}

	public override void TearDown ()
	{
	}

	#endregion
	[SharpUnit.Test]
	public void TestDrawCard ()
	{
		GameModel.AddDeck (new QuasaRelCard (21));
		QuasaRelCard ally = new QuasaRelCard (21);
		GameModel.AddAlly (ally);
		GameModel.AddHand (testCard);

		GameModel.Cast (testCard);
		testCard.SetTarget (ally);
		testCard.OnCast ();

		SharpUnit.Assert.False (GameModel.HandContains (testCard));
		SharpUnit.Assert.AreEqual (1, GameModel.HandCount ());
	}

	[SharpUnit.Test]
	public void TestTargetHaveStealthAndAmbush ()
	{
		GameModel.AddDeck (new QuasaRelCard (21));
		QuasaRelCard ally = new QuasaRelCard (21);
		GameModel.AddAlly (ally);
		GameModel.AddHand (testCard);

		GameModel.Cast (testCard);
		testCard.SetTarget (ally);
		testCard.OnCast ();

		QuasaRelCard enemyAlly = new QuasaRelCard (21, 1);
		GameModel.AddAlly (enemyAlly);
		GameModel.Attack (ally, enemyAlly);
		// With ambush, the attacking ally is expected to take no damage back, so its health stays
		// at maximum.
		SharpUnit.Assert.AreEqual (ally.maxHealth, ally.curHealth);

		GameModel.EndTurn ();
		// After the turn passes, the enemy ally is expected to have no attack targets, because the
		// only friendly ally now has stealth.
		SharpUnit.Assert.AreEqual (0, GameModel.GetAttackTargets (enemyAlly).Count);

		GameModel.EndTurn ();
		SharpUnit.Assert.AreEqual (0, ally.attachedCards.Count);
	}
}
