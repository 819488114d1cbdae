/*
 * Tests and behaviour for an armor item whose cast effect burns the top resource on each side and
 * then draws a card for the card's owner. OnCast acts at most once per instance, guarded by
 * inPlay. Each resource gets a visual effect and then a 99-damage hit delayed by 3.0.
 */
using UnityEngine;

//Cobraskin Wraps - Draw 1 card, destroy oponent's and your top resource
public class se170_Test : SharpUnit.TestCase 
{
	private QuasaRelCard testCard;
	
	private static int CARD_NUMBER = 170;

    public se170_Test()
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
	
	[SharpUnit.Test]
	public void TestSetup()
	{
		SharpUnit.Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[SharpUnit.Test]
	public void TestOnCast()
	{
        GameModel.AddDeck(new QuasaRelCard(21, 0));

        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.SetCurSide(1);
        GameModel.AddResource(new QuasaRelCard(21, 1));

		// Side 1 is current during the cast, and the asserts are read from side 0. They expect
		// side 0's two resources cut to one, side 1's single resource gone, and the one deck card
		// drawn into side 0's hand.
		testCard.OnCast();
        GameModel.SetCurSide(0);
        SharpUnit.Assert.AreEqual(0, GameModel.EnemyResourcesCount());
        SharpUnit.Assert.AreEqual(1, GameModel.ResourcesCount());
        SharpUnit.Assert.AreEqual(1, GameModel.HandCount());
        SharpUnit.Assert.AreEqual(0, GameModel.DeckCount());
	}
}

public class CobraskinWraps : SpecificCard
{
	/// <summary>
	/// Set on the first OnCast and never cleared in this class, so any later OnCast on the same
	/// instance does nothing.
	/// </summary>
	bool inPlay;
	
	public CobraskinWraps()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Cobraskin Wraps";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Wizard | UsableBy.Cleric;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 4;
		parent.defense = 1;
		parent.durability = 3;
	}

	public override float AI_ActionScore()
	{
        return AI_ActionScoreHeroItem();
	}
	
	public override void OnCast()
	{
		if (inPlay)
		{
			return;
		}
		
		base.OnCast();
		inPlay = true;

		CameraControl.MoveCamera(CameraControl.CameraPosition.All);

		// Each side is checked on its own. An empty resource row on one side still lets the other
		// side lose its top resource, and the draw happens either way.
		if (GameModel.EnemyResourcesCount() > 0)
		{
			DoEffect("sfx/Fireball", GameModel.GetTopEnemyResource(), 3.0f);
			GameModel.GetTopEnemyResource().Damage(99, 3.0f);
		}
		
		if (GameModel.ResourcesCount() > 0)
		{
			DoEffect("sfx/Fireball", GameModel.GetTopResource(), 3.0f);
			GameModel.GetTopResource().Damage(99, 3.0f);
		}
        // Draws for the owner's side, not for whichever side is current.
        GameModel.Draw(parent.ownerSide);
	}
}
