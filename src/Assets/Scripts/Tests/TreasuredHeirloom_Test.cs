using UnityEngine;
using SharpUnit;

public class TreasuredHeirloom_Test : TestCase {
	private QuasaRelCard testCard;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(109, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestIncreaseAttack()
	{
		QuasaRelCard recruit = new QuasaRelCard(21, 0);
		GameModel.AddAlly(recruit);
		
		int maxAttack = recruit.attack;
		
		GameModel.AddHand(testCard);
		
		GameModel.Cast(testCard);
		
		// Target the attachment to the ally
		testCard.SetTarget(recruit);
		testCard.OnCast();
		
		Assert.AreEqual(maxAttack+1, recruit.attack);
	}
	
	[Test]
	public void TestWhenAllyIsKilled()
	{
		// Three cards in the deck so a draw of two leaves one behind; a hand count of 2 then shows
		// exactly two were drawn.
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		
		QuasaRelCard recruit = new QuasaRelCard(21, 0);
		GameModel.AddAlly(recruit);
		
		GameModel.AddHand(testCard);
		
		GameModel.Cast(testCard);
		
		// Target the attachment to the ally
		testCard.SetTarget(recruit);
		testCard.OnCast();
		
		// 99 damage is meant to destroy the recruit; the attachment should follow it to the
		// graveyard and trigger the draw.
		recruit.Damage(99);
		
		recruit.Update(5); // Simulate the current card animation so that it can be put into the graveyard
		
		testCard.Update(5); // Simulate the current card animation so that it can be put into the graveyard
		
		Assert.True( GameModel.GraveyardContains(recruit));
		Assert.True( GameModel.GraveyardContains(testCard)); // Treasured Heirloom should also go to the graveyard
		
		Assert.AreEqual(2, GameModel.HandCount() ); // Two cards should be drawn into your hand
	}
	
	[Test]
	public void TestWhenAttachmentIsRemoved()
	{
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		
		QuasaRelCard recruit = new QuasaRelCard(21, 0);
		GameModel.AddAlly(recruit);
		
		GameModel.AddHand(testCard);
		
		GameModel.Cast(testCard);
		
		// Target the attachment to the ally
		testCard.SetTarget(recruit);
		testCard.OnCast();
		
		// Removing the attachment without destroying the ally should trigger the same draw of two.
		recruit.RemoveAttachCards(-1);
		
		recruit.Update(5); // Simulate the current card animation so that it can be put into the graveyard
		
		testCard.Update(5); // Simulate the current card animation so that it can be put into the graveyard
		
		Assert.True( GameModel.GraveyardContains(testCard)); // Treasured Heirloom should also go to the graveyard
		
		Assert.AreEqual(2, GameModel.HandCount() ); // Two cards should be drawn into your hand
	}
	
	[Test]
	public void TestWithFullHand()
	{
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		
		// Six cards stay in hand once the heirloom is cast; the asserts expect seven in hand and
		// one card taken from the three-card deck.
		GameModel.AddHand( new QuasaRelCard(21, 0) );
		GameModel.AddHand( new QuasaRelCard(21, 0) );
		GameModel.AddHand( new QuasaRelCard(21, 0) );
		GameModel.AddHand( new QuasaRelCard(21, 0) );
		GameModel.AddHand( new QuasaRelCard(21, 0) );
		GameModel.AddHand( new QuasaRelCard(21, 0) );
		
		QuasaRelCard recruit = new QuasaRelCard(21, 0);
		GameModel.AddAlly(recruit);
		
		GameModel.AddHand(testCard);
		
		GameModel.Cast(testCard);
		
		// Target the attachment to the ally
		testCard.SetTarget(recruit);
		testCard.OnCast();
		
		recruit.RemoveAttachCards(-1);
		
		recruit.Update(5); // Simulate the current card animation so that it can be put into the graveyard
		
		testCard.Update(5); // Simulate the current card animation so that it can be put into the graveyard
		
		Assert.True( GameModel.GraveyardContains(testCard)); // Treasured Heirloom should also go to the graveyard
		
		Assert.AreEqual(7, GameModel.HandCount() ); // Nothing added to your hand since the hand is full
		Assert.AreEqual(2, GameModel.DeckCount() ); // You should draw two cards
	}
	
	[Test]
	public void TestWithReturnToHand()
	{
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		
		QuasaRelCard recruit = new QuasaRelCard(21, 0);
		GameModel.AddAlly(recruit);
		
		testCard.originalOwner = 1; // So that the owner doesn't draw the cards
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		// Target the attachment to the ally
		testCard.SetTarget(recruit);
		testCard.OnCast();
		
		// A second Cast after readying brings the card to where OnUseAbility can return the
		// heirloom to hand.
		QuasaRelCard unstable = new QuasaRelCard(3, CardSet.Prophecies);
		GameModel.AddHand(unstable);
		GameModel.Cast(unstable);
		unstable.MakeReadied();
		
		GameModel.Cast(unstable);
		
		unstable.SetTarget(testCard);
		unstable.OnUseAbility();
		
		Assert.AreEqual(0, recruit.attachedCards.Count); // Should remove all attachments
		Assert.True( GameModel.HandContains(testCard)); // Returned to testCard to the hand
		
		Assert.AreEqual(3, GameModel.DeckCount() ); // Shouldn't cause the owner to draw, since it was returned to the hand
	}
}
