/*
 * Defines Now You're Mine, an ability that targets one enemy ally with cast cost 3 or less, hits
 * it for 99 damage and then discards itself. GetTargets drives both CanCast and the AI target
 * choice, so the cost and targetability filters decide when the card is playable. The tests check
 * the cost cutoff, that the target leaves play, and that the target list empties once card 40
 * joins the enemy side.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SharpUnit;

public class NowYoureMineCard : SpecificCard
{
	public NowYoureMineCard ()
	{
	}

	public override void Init()
	{
		parent.cardName = "Now You're Mine";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}
	
	public override bool CanCast()
	{
		return GetTargets ().Count > 0;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
		List<QuasaRelCard> list = new List<QuasaRelCard>();

		// Enemy allies are scanned in list order, so targets keep the order they were added, as
		// TargetIsValid expects.
		for (int i = 0; i < GameModel.EnemyAlliesCount(null); i++) {
			QuasaRelCard check = GameModel.GetEnemyAlly (i);

			// Example: allies costing 4, 3 and 2 yield the targets costing 3 and 2; the 4 is
			// skipped.
			if(check.castCost > 3) continue;
			// Drops any card that refuses this card as a targeter. In TestTargetsWithProtector
			// this is the filter that removes the cost-2 ally once card 40 is added.
			if(!check.CanBeTargetedBy(parent)) continue;

			list.Add (check);
		}

		return list;
	}
	
	public override void OnCast ()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		BlockInput(2);

		// Deals 99 damage with GameModel.GetHero() as the source. TargetIsKilled expects no enemy
		// allies to remain once the target updates.
		targets[0].Damage(99, 0, GameModel.GetHero());
		MoveCastCardToGraveyard();
	}
	
	public override float AI_ActionScore ()
	{
		// The AI scores a flat 100 whenever a target exists and -100 otherwise.
		if (!CanCast())
		{
			return -100;
		}
		
		return 100;
	}

	public override QuasaRelCard AI_PickBestTarget()
	{
		return BestTargetForDamage(GetTargets(), 99);
	}
}
public class NowYoureMineCard_Test : TestCase
{
	static int CARD_NUMBER = 113;
	QuasaRelCard testCard;
	
	public NowYoureMineCard_Test ()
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
	public void TargetIsValid()
	{
		QuasaRelCard hero0 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero0);
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero1);
		QuasaRelCard ally0 = new QuasaRelCard(21, 1);
		ally0.castCost = 4;
		GameModel.AddAlly(ally0);
		QuasaRelCard ally1 = new QuasaRelCard(21, 1);
		ally1.castCost = 3;
		GameModel.AddAlly(ally1);
		QuasaRelCard ally2 = new QuasaRelCard(21, 1);
		ally2.castCost = 2;
		GameModel.AddAlly(ally2);

		List<QuasaRelCard> list = testCard.GetTargets();
		Assert.AreEqual(2, list.Count);
		Assert.True(list[0] == ally1);
		Assert.True(list[1] == ally2);
	}

	[Test]
	public void TargetIsKilled()
	{
		QuasaRelCard hero0 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero0);
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero1);
		QuasaRelCard ally = new QuasaRelCard(21, 1);
		ally.castCost = 3;
		GameModel.AddAlly(ally);

		GameModel.AddItem(testCard);
		testCard.SetTarget(ally);
		testCard.OnCast();
		
		ally.Update(10);
		
		Assert.AreEqual(0, GameModel.EnemyAlliesCount(null));
	}

	[Test]
	public void TestTargetsWithProtector()
	{
		Assert.AreEqual(0, testCard.GetTargets ().Count);
		Assert.False(testCard.CanCast ());

		QuasaRelCard ally = new QuasaRelCard(21, 1);
		ally.castCost = 2;
		GameModel.AddAlly(ally);
		
		Assert.AreEqual(1, testCard.GetTargets().Count);
		Assert.True(testCard.CanCast ());

		QuasaRelCard protector = new QuasaRelCard(40, 1);
		GameModel.AddAlly (protector);
		Assert.AreEqual(0, testCard.GetTargets().Count);
		Assert.False(testCard.CanCast ());
	}
}
