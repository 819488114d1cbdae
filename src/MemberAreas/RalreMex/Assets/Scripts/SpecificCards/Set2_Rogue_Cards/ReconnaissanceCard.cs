using UnityEngine;
using SharpUnit;

/// <summary>
/// Lasts one turn: draws a card, gives the owner's allies +1 attack and lets the owner view the
/// enemy hand.
/// </summary>
public class ReconnaissanceCard : SpecificCard
{
	public ReconnaissanceCard() { }
	
	public override void Init()
	{
		parent.cardName = "Reconnaissance";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 3;
		// Draw a card.  Until the end of the turn, your allies gain +1 attack and you see the enemy hand.
	}
	
	public override bool CanCast() { return CanCastOnlyOneItem(); }

	public override void OnCast()
	{
		// This card is registered as an item before the loop below, so the UpdateAttack calls can
		// see its bonus. Base attack 3 becomes 4 in the test.
		GameModel.AddItem(parent);
		GameModel.Draw(GameModel.CurSide());
		
		for ( int i = 0; i < GameModel.AlliesCount(); ++i )
		{
			QuasaRelCard target = GameModel.GetAlly(i);
			target.UpdateAttack(); // GetAttackValueChange will be checked instead
		}
	}
	
	public override void OnSummoned(QuasaRelCard card)
	{
		if ( card.ownerSide != parent.ownerSide ) // only cards from the same side as the passive card are relevant
			return;
		
		if ( card.cardType != CardTypeEnum.Ally ) // only ally cards are relevant
			return;
		
		// Allies summoned while this card is in play get the bonus too. In the test, 2 becomes 3.
		card.UpdateAttack();
	}
	
	public override void OnKilled()
	{
		int oldCurSide = GameModel.CurSide();
		// AlliesCount and GetAlly read the current side, so it is switched temporarily and must be
		// restored afterwards.
		GameModel.SetCurSide(parent.ownerSide); // the allies of this card's owner are checked as on their own turn
		
		for ( int i = 0; i < GameModel.AlliesCount(); ++i )
		{
			QuasaRelCard target = GameModel.GetAlly(i);
			target.UpdateAttack(); // GetAttackValueChange will be checked instead
		}

		GameModel.SetCurSide(oldCurSide); // Returning things to their previous state
	}
	
	public override void OnTurnEnd()
	{
		// The card is moved to the graveyard before recalculating, so the +1 no longer applies. In
		// the test, 4 and 3 fall back to 3 and 2.
		GameModel.AddGraveyard(parent);
		OnKilled();
	}
	
	public override int GetAttackValueChange(QuasaRelCard card)
	{
		if ( card.ownerSide != parent.ownerSide ) // only cards from the same side as the passive card are relevant
			return 0;
		
		if ( card.cardType != CardTypeEnum.Ally ) // only ally cards are relevant
			return 0;
		
		return 1;
	}

	public override bool CanViewEnemyHand(int checkSide) // only the controller of this card
	{ return (checkSide == parent.ownerSide); }
};

public class se102_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 102;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER);
	}
	
	public override void TearDown()
	{ }
	
	[SharpUnit.Test] public void TestSetup()
	{ Assert.AreEqual(CARD_NUMBER, testCard.cardNumber); }
	
	[SharpUnit.Test] public void ViewEnemyHandAndDrawACard()
	{
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);
		
		QuasaRelCard enemyHandCard = new QuasaRelCard(21, 1);
		QuasaRelCard alliedCard1 = new QuasaRelCard(21, 0);
		QuasaRelCard alliedCard2 = new QuasaRelCard(22, 0);
		QuasaRelCard deckCard1 = new QuasaRelCard(23, 0);
		QuasaRelCard deckCard2 = new QuasaRelCard(24, 0);
		QuasaRelCard deckCard3 = new QuasaRelCard(25, 0);
		GameModel.AddHand(enemyHandCard);
		GameModel.AddAlly(alliedCard1);
		GameModel.AddHand(alliedCard2);
		GameModel.AddDeck(deckCard1);
		GameModel.AddDeck(deckCard2);
		GameModel.AddDeck(deckCard3);
		GameModel.AddHand(testCard);
		
		Assert.AreEqual(1, GameModel.EnemyHandCount());
		Assert.AreEqual(false, GameModel.CanViewEnemyHand());
		Assert.AreEqual(3, GameModel.DeckCount());
		Assert.AreEqual(2, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.AlliesCount());
		Assert.True(GameModel.GetDeck(GameModel.DeckCount() - 1) == deckCard3);
		
		GameModel.Cast(testCard);
		
		Assert.AreEqual(true, GameModel.CanViewEnemyHand());
		Assert.AreEqual(2, GameModel.HandCount());
		Assert.AreEqual(2, GameModel.DeckCount());
		Assert.True(GameModel.GetHand(1) == deckCard3);

		Assert.AreEqual(4, alliedCard1.attack);
		
		GameModel.AddAlly(alliedCard2);
		Assert.AreEqual(3, alliedCard2.attack);
		
		testCard.OnTurnEnd(); // card will be removed
		Assert.AreEqual(false, GameModel.CanViewEnemyHand());
		Assert.AreEqual(3, alliedCard1.attack);
		Assert.AreEqual(2, alliedCard2.attack);
		Assert.AreEqual(1, GameModel.GraveyardCount());
	}
};
