/*
 * Defines an Item artifact card that costs 5 and is placed into play as an item. Its ability
 * reports itself unavailable in every state. When targeting runs, the only candidate is the enemy
 * hero, and only if the player's hero can target it.
 */
using System.Collections.Generic;
using SharpUnit;

public class DarklightLantern: SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Darklight Lantern";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Unusable;

		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;

		parent.castCost = 5;

		parent.usesShadowEnergy = true;
	}
	public override bool CanCast()
	{
		return CanCastOnlyOneItem();
	}
	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}
	public override int AbilityCost()
	{
		return 1;
	}
	public override bool CanUseAbility()
	{
		return false;
	}
	public override void StartTargeting()
	{
		targets.Clear();
		// Old targets are cleared before the camera moves, so each pick starts from an empty list.
		MoveCameraToEnemy();
	}
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	public override List<QuasaRelCard> GetAbilityTargets()
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		QuasaRelCard hero = GameModel.GetEnemyHero();
		if(hero != null && hero.CanBeTargetedBy(GameModel.GetHero()))
			ret.Add(hero);
		return ret;
	}
	public override void OnUseAbility()
	{
		targets.Clear();
	}
}

public class DarklightLantern_Test: TestCase
{
	private QuasaRelCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(150, CardSet.Lands, 0);
	}
	public override void TearDown()
	{}
	[Test]
	public void TestAbility()
	{}
}
