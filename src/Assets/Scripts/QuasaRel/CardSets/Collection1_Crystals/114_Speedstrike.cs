/*
 * Defines Speedstrike, an ability that attaches itself to the caster's hero without choosing a
 * target and plays a buff effect there. Only one copy may be attached at a time. The test shows
 * that a hero with a weapon is exhausted after a single attack normally, but with Speedstrike
 * attached can attack twice before becoming exhausted.
 */
using UnityEngine;
using SharpUnit;
public class SpeedstrikeCard: SpecificCard
{
	public SpeedstrikeCard ()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Speedstrike";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}
	
	public override int NumberOfTargets ()
	{
		return 0;
	}

	public override bool CanCast ()
	{
		QuasaRelCard hero = GameModel.GetHero();

		for (int i = 0; i < hero.attachedCards.Count; i++) {
			// A copy counts as the same card only when both cardNumber and cardSet match, and
			// finding one blocks the cast.
			if(hero.attachedCards[i].cardNumber == parent.cardNumber && hero.attachedCards[i].cardSet == parent.cardSet)
			{
				return false;
			}
		}

		return true;
	}
	
	public override void OnCast()
	{
		QuasaRelCard hero = GameModel.GetHero ();

		// Both attachedTo and the hero's attachment list are set, so the link can be followed from
		// either end.
		parent.attachedTo = GameModel.GetHero();
		hero.AttachCard (parent);

		DoEffect ("sfx/PriestBuff", parent.attachedTo, 3);
	}
}
public class SpeedstrikeCard_Test : TestCase
{
	static int CARD_NUMBER = 114;
	QuasaRelCard testCard;
	
	public SpeedstrikeCard_Test ()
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
	public void HeroAttackTwice ()
	{
		QuasaRelCard hero0 = new QuasaRelCard (1, 0);
		GameModel.SetHero (hero0);
		QuasaRelCard hero1 = new QuasaRelCard (1, 1);
		GameModel.SetHero (hero1);
		
		QuasaRelCard weapon = new QuasaRelCard(184, 0);
		GameModel.AddItem(weapon);
		
		GameModel.Attack (hero0, hero1);
		Assert.AreEqual (29, hero1.curHealth);
		Assert.False (hero0.CanAttack ());
		
		GameModel.AddDeck (new QuasaRelCard(1, 0));
		GameModel.AddDeck (new QuasaRelCard(1, 1));
		
		GameModel.EndTurn ();
		GameModel.EndTurn ();
		
		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);
		
		// Across the two attacks, the enemy hero's health goes from 29 to 28 to 27.
		GameModel.Attack (hero0, hero1);
		Assert.AreEqual (28, hero1.curHealth);
		Assert.False (hero0.isEffectivelyExhausted ());

		GameModel.Attack (hero0, hero1);
		Assert.AreEqual (27, hero1.curHealth);
		Assert.True (hero0.isEffectivelyExhausted ());
	}
}
