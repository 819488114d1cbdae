/*
 * Defines a three-cost Rogue ability that exhausts one of the caster's ready allies and then deals
 * 99 damage to one enemy ally, along with its SharpUnit tests. Targeting runs in two phases keyed
 * on the shared targets list. While that list is empty, GetTargets offers the caster's own
 * eligible allies; once one is chosen, it moves the camera and offers enemy allies instead. OnCast
 * reads both picks in order, or returns the card to hand if only one was picked. Each test starts
 * from a new GameModel.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class AssassinationCard : SpecificCard
{
	public AssassinationCard() { }
	
	public override void Init()
	{
		parent.cardName = "Assassination";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
		// Exhaust 1 ready ally you control.  Then, deal 99 damage to 1 enemy ally.
	}

	/// <summary>
	/// Two picks in order: the caster's own ally first, then the enemy ally; GetTargets decides
	/// which phase it is in from targets.Count.
	/// </summary>
	public override int NumberOfTargets() { return 2; }
	
	public override bool CanCast()
	{
		// The second pick needs an enemy ally, so casting is refused when there is none, even if
		// own allies qualify.
		if ( GameModel.EnemyAlliesCount() == 0 )
			return false;
		
		// With targets empty, this counts the caster's eligible allies, so the card is castable
		// only when both phases have a candidate.
		return GetTargets().Count > 0;
	}

	public override void StartTargeting()
	{
		// Emptying targets puts GetTargets back into its first phase, the own-ally list.
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
		// First need to find allies
		if ( targets.Count == 0 )
		{
			List<QuasaRelCard> result = new List<QuasaRelCard>();
			
			// An ally is kept only if this card may target it and it is not effectively exhausted,
			// disabled or frozen, so only a ready ally can pay the exhaust cost.
			for ( int i = 0; i < GameModel.AlliesCount(); ++i )
			{
				QuasaRelCard c = GameModel.GetAlly(i);
				
				if ( c.CanBeTargetedBy(parent) == false )
					continue;

				if ( c.isEffectivelyExhausted() )
					continue;
				
				if ( c.IsDisabled() )
					continue;
				
				if ( c.IsFrozen() )
					continue;
				
				result.Add(c);
			}
			
			return result;
		}
		
		// Reached only after the first pick, so the view shifts to the enemy side for the damage
		// target.
		MoveCameraToEnemy();
		return GetTargets_EnemyAllies();
	}

	public override void OnCast()
	{
		// One target means targeting ended after the own-ally pick: the card goes back to hand,
		// targets is emptied, and resources 0 to castCost minus 1 (0, 1 and 2 for cost 3) each get
		// SetCard(0, current side).
		if ( targets.Count == 1 )
		{
			GameModel.AddHand(parent);
			targets.Clear();
			
			for ( int i = 0; i < parent.castCost; ++i )
				GameModel.GetResource(i).SetCard(0, GameModel.CurSide());
			
			return;
		}
		
		// The below code will only be reached if there are two targets
		// The first target is an ally you control that gets exhausted, the other is any enemy ally
		targets[0].SetFullyExhausted(true);
		// The exhausted ally is passed as the damage source; in DestroyTargetAlly the enemy ally
		// shows 0 health after one second of Update.
		targets[1].Damage(99, 0.1f, targets[0]);
		MoveCastCardToGraveyard();
	}
};

public class se101_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 101;
	
	public override void SetUp()
	{
		// A new model per test keeps allies, heroes and the graveyard from leaking between tests.
		GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER);
	}

	public override void TearDown()
	{ }

	[SharpUnit.Test] public void TestSetup()
	{ Assert.AreEqual(CARD_NUMBER, testCard.cardNumber); }
	
	[SharpUnit.Test] public void DestroyTargetAlly()
	{
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);
		
		QuasaRelCard target = new QuasaRelCard(21, 0);
		GameModel.AddAlly(target);
		target.MakeReadied();
		Assert.AreEqual(true, target.CanAttack());
		
		QuasaRelCard target2 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(target2);
		
		GameModel.AddItem(testCard);
		Assert.AreEqual(true, testCard.CanCast());
		testCard.StartTargeting();
		testCard.SetTarget(target);
		testCard.SetTarget(target2);
		testCard.OnCast();

		target2.Update(1.0f);
		
		Assert.AreEqual(false, target.CanAttack());
		Assert.AreEqual(0, target2.curHealth);
		Assert.AreEqual(1, GameModel.GraveyardCount());
	}
	
	[SharpUnit.Test] public void TestTargets()
	{
		QuasaRelCard vanillaAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(vanillaAlly);
		vanillaAlly.MakeReadied();
		vanillaAlly.attack = 0;
		Assert.AreEqual(1, testCard.GetTargets().Count);
		
		QuasaRelCard exhaustedAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(exhaustedAlly);
		exhaustedAlly.SetFullyExhausted(true);
		Assert.AreEqual(1, testCard.GetTargets().Count);
		
		QuasaRelCard disabledAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(disabledAlly);
		disabledAlly.Disable(2);
		Assert.AreEqual(1, testCard.GetTargets().Count);
		
		QuasaRelCard readiedAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(readiedAlly);
		QuasaRelCard darkMarkCard = new QuasaRelCard(111, 1);
		darkMarkCard.SetTarget(readiedAlly);
		darkMarkCard.OnCast();
		Assert.AreEqual(1, testCard.GetTargets().Count);

		QuasaRelCard frozenAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(frozenAlly);
		frozenAlly.Freeze(2);
		Assert.AreEqual(1, testCard.GetTargets().Count);
		
		GameModel.EndTurn();
		GameModel.EndTurn();
		// After two EndTurn calls one more ally qualifies. After four more turns and the
		// destruction of card 111, all five allies are expected to be targets.
		Assert.AreEqual(2, testCard.GetTargets().Count);
		
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		darkMarkCard.Damage(99);
		darkMarkCard.Update(2.0f);
		Assert.AreEqual(5, testCard.GetTargets().Count);
	}
};
