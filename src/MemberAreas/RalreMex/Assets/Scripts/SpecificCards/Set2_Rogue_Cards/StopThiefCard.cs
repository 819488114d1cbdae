/*
 * Defines a four-cost Rogue ability that destroys one enemy item and then permanently creates one
 * resource for its owner, along with its tests. Targets come from the shared list of all enemy
 * items, and OnCast works on the single pick.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class StopThiefCard : SpecificCard
{
	public StopThiefCard() { }
	
	public override void Init()
	{
		parent.cardName = "Stop, Thief!";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
		// Destroy 1 target enemy item.  Then, generate 1 mana permanently.
	}

	public override int NumberOfTargets() { return 1; }
	
	public override List<QuasaRelCard> GetTargets()
	{
		return GetTargets_AllEnemyItemsOnly();
	}

	public override void StartTargeting()
	{
		targets.Clear();
		MoveToCastPosition();
		// The view moves to the enemy side, where the item targets are.
		MoveCameraToEnemy();
	}
	
	public override void OnCast()
	{
		BlockInput(1.0f);
		MoveCameraToEnemy();
		
		// The item takes 99 damage only if the model allows it to be destroyed; otherwise it is
		// left alone.
		if ( GameModel.CheckCanItemBeDestroyed(targets[0]) )
			targets[0].Damage(99);

		GameModel.CreateResource(parent.ownerSide); // do this regardless of if the item was certified weak enough
		
		// The card leaves play whether or not the item was destroyed.
		MoveCastCardToGraveyard();
		BlockInput(1.0f);
	}
	
	public override bool CanCast()
	{
		// Castable only when at least one enemy item exists.
		if ( GetTargets().Count > 0 )
			return true;
		
		return false;
	}
};

public class se105_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 105;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER);
	}
	
	public override void TearDown()
	{ }
	
	[SharpUnit.Test] public void TestSetup()
	{ Assert.AreEqual(CARD_NUMBER, testCard.cardNumber); }
	
	[SharpUnit.Test] public void TargetIsValid()
	{
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);
		
		QuasaRelCard targetCard = new QuasaRelCard(106, 1);
		GameModel.AddItem(targetCard);
		
		QuasaRelCard notTargetCardAlly = new QuasaRelCard(21, 1);
		GameModel.AddAlly(notTargetCardAlly);
		
		List<QuasaRelCard> targets = testCard.GetTargets();
		Assert.AreEqual(1, targets.Count);
		Assert.True(targets[0] == targetCard);
	}
	
	[SharpUnit.Test] public void TargetIsDestroyed()
	{
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);

		QuasaRelCard targetCard = new QuasaRelCard(106, 1);
		GameModel.AddItem(targetCard);
	
		Assert.AreEqual(0, GameModel.ResourcesCount());
		Assert.AreEqual(1, GameModel.EnemyItemsCount());
		GameModel.AddItem(testCard);
		testCard.SetTarget(targetCard);
		testCard.OnCast();
		Assert.AreEqual(0, GameModel.EnemyItemsCount());
		// The enemy item is gone and the resource count goes from 0 to 1.
		Assert.AreEqual(1, GameModel.ResourcesCount());
	}
};
