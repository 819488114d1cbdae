/*
 * Checks card 129 from the Prophecies set. Once side 0 casts it, the card sits among the items,
 * and from the next turn side 0 has one resource. Each test then acts on the card with a different
 * second card and checks whether the resource stays or goes. SetUp puts a new GameModel in
 * GameModel.model and builds a new card before each test, so both counts start at 0.
 */
using UnityEngine;
using SharpUnit;

public class ex129_Test : TestCase {
	private QuasaRelCard testCard;
	
	public ex129_Test () : base () {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(129, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}

	[Test]
	public void TestDestroyed () {
		GameModel.SetCurSide(0);
		Assert.AreEqual(0, GameModel.ResourcesCount());
		Assert.AreEqual(0, GameModel.ItemsCount());
		GameModel.AddHand(testCard);
		testCard.OnCast();
		Assert.AreEqual(1, GameModel.ItemsCount());
		
		// One EndTurn hands play to the other side. SetCurSide(0) then looks at side 0 again,
		// whose resource count is now 1 though it was 0 right after casting.
		GameModel.EndTurn();
		
		GameModel.SetCurSide(0);
		Assert.AreEqual(1, GameModel.ResourcesCount());

		// Two more EndTurn calls bring a full round back to side 0. The count is still 1, so the
		// resource is not added again each turn.
		GameModel.EndTurn();

		GameModel.EndTurn();
		Assert.AreEqual(1, GameModel.ResourcesCount());
		
		QuasaRelCard ct2 = new QuasaRelCard(159, 0);
		GameModel.AddHand(ct2);
		ct2.SetTarget(testCard);
		ct2.OnCast();
		
		// With card 159 cast on testCard, side 0 is back to no resources.
		Assert.AreEqual(0, GameModel.ResourcesCount());
	}
	
	[Test]
	public void TestBounced () {
		GameModel.SetCurSide(0);
		Assert.AreEqual(0, GameModel.ResourcesCount());
		Assert.AreEqual(0, GameModel.ItemsCount());
		GameModel.AddHand(testCard);
		testCard.OnCast();
		Assert.AreEqual(1, GameModel.ItemsCount());
		
		GameModel.EndTurn();
		
		GameModel.SetCurSide(0);
		Assert.AreEqual(1, GameModel.ResourcesCount());

		GameModel.EndTurn();

		GameModel.EndTurn();
		Assert.AreEqual(1, GameModel.ResourcesCount());
		
		QuasaRelCard ct2 = new QuasaRelCard(138, 0);
		GameModel.AddHand(ct2);
		ct2.SetTarget(testCard);
		ct2.OnCast();
		
		// Card 138 cast on testCard takes the resource away and leaves testCard in the hand rather
		// than among the items.
		Assert.AreEqual(0, GameModel.ResourcesCount());
		Assert.True(GameModel.HandContains(testCard));
		Assert.False(GameModel.ItemsContains(testCard));
	}
	
	[Test]
	public void TestConverted () {
		GameModel.SetCurSide(0);
		Assert.AreEqual(0, GameModel.ResourcesCount());
		Assert.AreEqual(0, GameModel.ItemsCount());
		GameModel.AddHand(testCard);
		testCard.OnCast();
		Assert.AreEqual(1, GameModel.ItemsCount());
		
		GameModel.EndTurn();
		
		GameModel.SetCurSide(0);
		Assert.AreEqual(1, GameModel.ResourcesCount());

		GameModel.EndTurn();

		GameModel.EndTurn();
		Assert.AreEqual(1, GameModel.ResourcesCount());
		
		QuasaRelCard ct2 = new QuasaRelCard(143, CardSet.Prophecies, 0);
		// Card 143 is placed straight among the items and works through OnUseAbility, not OnCast.
		// Afterwards testCard is an ally, yet the count stays at 1.
		GameModel.AddItem(ct2);
		ct2.SetTarget(testCard);
		ct2.OnUseAbility();
		
		Assert.AreEqual(1, GameModel.ResourcesCount());
		Assert.True(GameModel.AlliesContains(testCard));
		Assert.False(GameModel.ItemsContains(testCard));
	}
}
