/*
 * Defines a four-cost Rogue artifact that draws its owner a card whenever an enemy Ally or Item is
 * destroyed, along with its tests. Once OnCast puts it among the items, the model calls
 * OnDestroyed with each destroyed card, and that method filters by side and card type before
 * calling Draw. The tests cover destruction by damage, by traps, by replacing a weapon and by
 * running out of durability, plus a case where no card is drawn.
 */
using UnityEngine;
using SharpUnit;

public class IllGottenGainsCard : SpecificCard
{
	public IllGottenGainsCard() { }
	
	public override void Init()
	{
		parent.cardName = "Ill-Gotten Gains";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 4;
		// Whenever an enemy item or ally is destroyed, you draw a card.
	}

	public override bool CanCast() { return CanCastOnlyOneItem(); }
	
	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}
	
	/// <summary>
	/// Receives the destroyed card, which may belong to either side.
	/// </summary>
	public override void OnDestroyed(QuasaRelCard card)
	{
		if ( card.ownerSide == parent.ownerSide ) // as in opponent card
			return;

		// Heroes, abilities and any other type are ignored, so only these two types trigger a
		// draw.
		if ( card.cardType != CardTypeEnum.Ally && card.cardType != CardTypeEnum.Item )
			return;
		
		// Draws for the owner's side rather than the side whose turn it is.
		GameModel.Draw(parent.ownerSide);
	}

	/// <summary>
	/// Scores 100 when the card can be cast and -100 otherwise, so the AI picks it whenever the
	/// one-item rule allows.
	/// </summary>
	public override float AI_ActionScore()
	{
		if ( CanCast() )
			return 100.0f;

		return -100.0f;
	}
};

public class se107_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 107;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER);
	}
	
	public override void TearDown()
	{ }

	[SharpUnit.Test] public void TestSetup()
	{ Assert.AreEqual(CARD_NUMBER, testCard.cardNumber); }

	[SharpUnit.Test] public void DrawCard()
	{
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);

		QuasaRelCard deckCard1 = new QuasaRelCard(21, 0);
		QuasaRelCard deckCard2 = new QuasaRelCard(22, 0);
		QuasaRelCard deckCard3 = new QuasaRelCard(23, 0);
		QuasaRelCard deckCard4 = new QuasaRelCard(24, 0);
		GameModel.AddDeck(deckCard1);
		GameModel.AddDeck(deckCard2);
		GameModel.AddDeck(deckCard3);
		GameModel.AddDeck(deckCard4);
		
		QuasaRelCard targetCard = new QuasaRelCard(21, 1);
		GameModel.AddAlly(targetCard);
		
		QuasaRelCard targetCard2 = new QuasaRelCard(161, 1);
		GameModel.AddItem(targetCard2);
		
		GameModel.AddHand(testCard);
		
		// The card is cast from hand so it is on the board before any destruction happens.
		GameModel.Cast(testCard);
		
		targetCard.Damage(10);
		targetCard.Update(5.0f); // ally is destroyed by this point
		// After the 10 damage resolves over 5 seconds of Update, the enemy ally is gone and the
		// hand holds one drawn card.
		Assert.AreEqual(1, GameModel.HandCount());
		
		targetCard2.Damage(99); // item is destroyed by this point
		Assert.AreEqual(2, GameModel.HandCount());
		
		// Cards are drawn from the end of the deck: deckCard4 first, then deckCard3, which leaves
		// 2 in the deck.
		Assert.True(GameModel.GetHand(0) == deckCard4);
		Assert.True(GameModel.GetHand(1) == deckCard3);
		Assert.AreEqual(2, GameModel.DeckCount());
	}
	
	[SharpUnit.Test] public void TestWithSupportAbility()
	{
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);

		QuasaRelCard deckCard1 = new QuasaRelCard(21, 0);
		QuasaRelCard deckCard2 = new QuasaRelCard(22, 0);
		QuasaRelCard deckCard3 = new QuasaRelCard(23, 0);
		QuasaRelCard deckCard4 = new QuasaRelCard(24, 0);
		GameModel.AddDeck(deckCard1);
		GameModel.AddDeck(deckCard2);
		GameModel.AddDeck(deckCard3);
		GameModel.AddDeck(deckCard4);
		
		QuasaRelCard targetCard = new QuasaRelCard(108, 1); // Assist card
		GameModel.AddItem(targetCard);
		
		GameModel.AddHand(testCard);
		
		GameModel.Cast(testCard);
		
		targetCard.Damage(99); // item is destroyed by this point
		// The test expects no draw when enemy card 108 is destroyed.
		Assert.AreEqual(0, GameModel.HandCount());
	}
	
	[SharpUnit.Test] public void TestWithDeathTrap()
	{
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(1, GameModel.ItemsCount());
		
		QuasaRelCard enemyTrap = new QuasaRelCard(85, 1); // DeathTrap
		GameModel.AddItem(enemyTrap);
		Assert.AreEqual(1, GameModel.EnemyItemsCount());
		
		QuasaRelCard attackingAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(attackingAlly);
		// The ally's Update runs long enough to trigger the enemy trap, and the test expects both
		// the ally and the trap in the graveyard.
		attackingAlly.Update(20.0f);
		
		Assert.AreEqual(0, GameModel.AlliesCount());
		Assert.AreEqual(0, GameModel.EnemyItemsCount());
		Assert.True(GameModel.GraveyardContains(attackingAlly));
		Assert.True(GameModel.GraveyardContains(enemyTrap));
		// The trap belongs to the enemy and is drawn for, but the caster's own destroyed ally is
		// not, so the hand holds one card.
		Assert.AreEqual(1, GameModel.HandCount());
	}
	
	[SharpUnit.Test] public void TestWithNetTrap()
	{
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(1, GameModel.ItemsCount());
		
		QuasaRelCard enemyTrap = new QuasaRelCard(89, 1); // NetTrap
		GameModel.AddItem(enemyTrap);
		Assert.AreEqual(1, GameModel.EnemyItemsCount());
		
		QuasaRelCard attackingAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(attackingAlly);
		attackingAlly.Update(20.0f);
		
		// With the net trap, one draw is still expected.
		Assert.AreEqual(1, GameModel.HandCount());
	}
	
	[SharpUnit.Test] public void TestWithReplacedWeapon()
	{
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(1, GameModel.ItemsCount());
		
		QuasaRelCard enemyWeapon = new QuasaRelCard(185, 1); // GoldenDagger
		GameModel.AddItem(enemyWeapon);
		
		QuasaRelCard messWithGoldenDagger = new QuasaRelCard(185, 1);
		GameModel.AddItem(messWithGoldenDagger);
		
		Assert.True(GameModel.GraveyardContains(enemyWeapon));
		// Adding a second copy of card 185 puts the first one into the graveyard, which counts as
		// a destruction and draws one card.
		Assert.AreEqual(1, GameModel.HandCount());
	}
	
	[SharpUnit.Test] public void TestWithUsedWeapon()
	{
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(1, GameModel.ItemsCount());
		
		QuasaRelCard enemyWeapon = new QuasaRelCard(185, 1); // GoldenDagger
		GameModel.AddItem(enemyWeapon);
		
		// With durability set to 1, a single decrease destroys the weapon and triggers the draw.
		enemyWeapon.durability = 1;
		enemyWeapon.DecreaseDurability();
		
		Assert.True(GameModel.GraveyardContains(enemyWeapon));
		Assert.AreEqual(1, GameModel.HandCount());
	}
};
