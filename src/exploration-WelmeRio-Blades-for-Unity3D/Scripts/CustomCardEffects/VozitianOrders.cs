/*
 * Defines a Rogue artifact item, with its tests, whose free ability returns one friendly ally to
 * its owner's hand. The ability works only in a turn when an ally was summoned. CanUseAbility
 * reads the per-turn summon record in GameModel.gameData and calls GetAbilityTargets. OnUseAbility
 * then acts on targets[0], which is chosen from that same list.
 */
using UnityEngine;
using System.Collections.Generic;

public class VozitianOrders : SpecificCard
{
	public override void Init ()
	{
		parent.cardName = "Vozitian Orders";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
	}

	public override bool CanCast ()
	{
		return CanCastOnlyOneItem ();
	}

	public override void OnCast ()
	{
		GameModel.AddItem (parent);
	}

	public override int AbilityCost ()
	{
		return 0;
	}

	public override bool CanUseAbility ()
	{
		// If no ally was summoned this turn, the ability cannot be used at all.
		if (GameModel.gameData.alliesSummonedThisTurn.Count == 0) {
			return false;
		}

		if (GetAbilityTargets ().Count == 0) {
			return false;
		}

		// A full hand blocks use, because the chosen ally is put back into the hand.
		if (GameModel.HandCount () == GameModel.MaxHandSize ()) {
			return false;
		}

		return true;
	}

	public override int NumberOfAbilityTargets ()
	{
		return 1;
	}

	public override List<QuasaRelCard> GetAbilityTargets ()
	{
		List<QuasaRelCard> returnList = new List<QuasaRelCard> ();
		for (int i = 0; i < GameModel.AlliesCount (); i++) {
			QuasaRelCard ally = GameModel.GetAlly (i);
			// The ally summoned last this turn is left out unless two or more allies were summoned
			// this turn. With one summon, that newcomer is skipped; with two summons, both are
			// eligible. Allies for which CheckHasSteadfast is true are never offered.
			if (ally != GameModel.gameData.lastAllySummonedThisTurn || GameModel.gameData.alliesSummonedThisTurn.Count > 1) {
				if (!GameModel.CheckHasSteadfast (ally))
					returnList.Add (ally);
			}
		}
		return returnList;
	}

	public override void OnUseAbility ()
	{
		GameModel.RemoveAlly (targets [0]);
		GameModel.AddHand (targets [0]);
		// ResetCard runs only after the card has left the allies and entered the hand.
		targets [0].ResetCard ();
	}
}

public class VozitianOrders_Test : SharpUnit.TestCase
{
	QuasaRelCard testCard;

	#region implemented abstract members of TestCase

	public override void SetUp ()
	{
		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (75, CardSet.Prophecies);
	}

	public override void TearDown ()
	{
	}

	#endregion
	[SharpUnit.Test]
	public void TestBothSummonedAfterVozitianOrders ()
	{
		QuasaRelCard hero = new QuasaRelCard (1);
		GameModel.SetHero (hero);
		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);

		GameModel.AddHand (new QuasaRelCard (21));
		GameModel.AddHand (new QuasaRelCard (21));

		GameModel.Cast (GameModel.GetHand (0));
		// After one summon, the only candidate is that ally, and it is excluded, so the ability
		// cannot be used yet.
		SharpUnit.Assert.False (testCard.CanUseAbility ());
		GameModel.Cast (GameModel.GetHand (0));
		SharpUnit.Assert.True (testCard.CanUseAbility ());

		GameModel.Cast (testCard);
		// With two summons, neither ally is excluded, so both are targets. Returning one leaves
		// one ally on the board and one card in hand.
		SharpUnit.Assert.AreEqual (2, testCard.GetAbilityTargets ().Count);
		testCard.SetTarget (testCard.GetAbilityTargets () [0]);

		testCard.OnUseAbility ();
		SharpUnit.Assert.AreEqual (1, GameModel.HandCount ());
		SharpUnit.Assert.AreEqual (1, GameModel.AlliesCount ());
	}

	[SharpUnit.Test]
	public void TestOneSummonedBeforeVozitianOrders1 ()
	{
		QuasaRelCard hero = new QuasaRelCard (1);
		GameModel.SetHero (hero);

		GameModel.AddHand (new QuasaRelCard (21));
		GameModel.AddHand (new QuasaRelCard (21));

		GameModel.Cast (GameModel.GetHand (0));
		GameModel.Cast (testCard);
		
		SharpUnit.Assert.False (testCard.CanUseAbility ());
		GameModel.Cast (GameModel.GetHand (0));
		SharpUnit.Assert.True (testCard.CanUseAbility ());

		GameModel.Cast (testCard);
		SharpUnit.Assert.AreEqual (2, testCard.GetAbilityTargets ().Count);
		testCard.SetTarget (testCard.GetAbilityTargets () [0]);
		
		testCard.OnUseAbility ();
		SharpUnit.Assert.AreEqual (1, GameModel.HandCount ());
		SharpUnit.Assert.AreEqual (1, GameModel.AlliesCount ());
	}

	[SharpUnit.Test]
	public void TestOneSummonedBeforeVozitianOrders2 ()
	{
		QuasaRelCard hero = new QuasaRelCard (1);
		GameModel.SetHero (hero);

		GameModel.AddHand (new QuasaRelCard (21));
		QuasaRelCard card2 = new QuasaRelCard (22);
		GameModel.AddHand (card2);

		GameModel.Cast (GameModel.GetHand (0));
		GameModel.Cast (testCard);
		
		SharpUnit.Assert.False (testCard.CanUseAbility ());
		// AddAllyWithoutSummoning leaves the summon record at one. So only card2 becomes a target,
		// and the summoned ally stays excluded.
		GameModel.AddAllyWithoutSummoning (GameModel.GetHand (0));
		SharpUnit.Assert.True (testCard.CanUseAbility ());

		GameModel.Cast (testCard);
		SharpUnit.Assert.AreEqual (1, testCard.GetAbilityTargets ().Count);
		SharpUnit.Assert.True (testCard.GetAbilityTargets ().Contains (card2));
		testCard.SetTarget (testCard.GetAbilityTargets () [0]);
		
		testCard.OnUseAbility ();
		SharpUnit.Assert.AreEqual (1, GameModel.HandCount ());
		SharpUnit.Assert.AreEqual (1, GameModel.AlliesCount ());
	}
}
