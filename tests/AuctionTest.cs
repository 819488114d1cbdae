using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

// The auction house: buy and sell orders placed, edited and matched between two accounts through
// the Orderer, as the auction screen's commands send them, against the server stand-in.
public class Auction_Test : ServerTestCase
{
	private HeaderMenu header;

	public override void SetUp()
	{
		base.SetUp();
		header = HeaderMenu.Instance;
	}

	private static void LogIn(string email)
	{
		LoginReceiver receiver = new GameObject("Receiver").AddComponent<LoginReceiver>();
		GameManager.Login(email, "secret", receiver.gameObject);
		Assert.True(RunUntil(() => receiver.answer != null));
		Assert.AreEqual("OK", receiver.answer);
	}

	// The logged-in player's order, sent as the auction screen's Submit sends it (its Order or Edit
	// command); the answer shown.
	private string Send(int card, int qty, int price, bool isBuy, Orderer edited)
	{
		Orderer o = new Orderer(GameManager.Instance.playerId, GameManager.Instance.playerName, card.ToString());
		o.qty = qty;
		o.price = price;
		o.expire = 1;
		o.isBuy = isBuy;
		// Cleared so the wait below ends on this order's answer rather than the previous one.
		header.okPanelText.text = string.Empty;
		if (edited != null)
		{
			// The edit carries the edited order's transactionID, so that order is changed instead
			// of a second one being placed.
			o.transactionID = edited.transactionID;
			o.Edit();
		}
		else
		{
			o.Send();
		}
		Assert.True(RunUntil(() => header.okPanelText.text != string.Empty));
		return header.okPanelText.text;
	}

	// The open orders of the card in the book Bid has loaded.
	private static List<Orderer> Book(int card)
	{
		List<Orderer> book = Bid.Instance.listBuyer.FindAll(o => o.Card == card.ToString());
		book.AddRange(Bid.Instance.listSeller.FindAll(o => o.Card == card.ToString()));
		return book;
	}

	[Test]
	public void TestEditedBuyOrderMeetsSellOrder()
	{
		string seller = NewPlayer(1);
		PlayerLoop.PlaceInScene(typeof(Bid), "Bid");
		// Read while the seller is logged in, before its order goes out.
		int card = Merchant_Test.SpareCard(), sellerGold = GameManager.GetPlayerMoney(), owned = GameManager.GetLibraryCount(card);
		Assert.AreEqual("Your order has been submitted.", Send(card, 1, 10, false, null));
		Assert.True(RunUntil(() => Book(card).Count == 1));

		// From here Send uses the buyer's account, because it takes the logged-in player's id and
		// name.
		string buyer = NewPlayer(3);
		int buyerGold = GameManager.GetPlayerMoney(), bought = GameManager.GetLibraryCount(card);
		Assert.AreEqual("Your order has been submitted.", Send(card, 1, 8, true, null));
		Assert.True(RunUntil(() => Book(card).Count == 2));
		Orderer mine = Bid.Instance.listBuyer.Find(o => o.Card == card.ToString());
		Assert.AreEqual(GameManager.Instance.playerName, mine.Name);
		Assert.AreEqual(8, mine.price);

		// The bid goes from 8 to 12, above the asked 10, so both orders match and leave the book;
		// the asserts below expect the trade at 12, the buyer's price.
		Assert.AreEqual("Your order has been edited.", Send(card, 1, 12, true, mine));
		Assert.True(RunUntil(() => Book(card).Count == 0));
		// LogIn reloads gold and library from the server, so they show the trade.
		LogIn(buyer);
		Assert.AreEqual(buyerGold - 12, GameManager.GetPlayerMoney());
		Assert.AreEqual(bought + 1, GameManager.GetLibraryCount(card));
		LogIn(seller);
		Assert.AreEqual(sellerGold + 12, GameManager.GetPlayerMoney());
		Assert.AreEqual(owned - 1, GameManager.GetLibraryCount(card));
	}

	[Test]
	public void TestOrdersRefusedBeyondWhatThePlayerHas()
	{
		NewPlayer(5);
		PlayerLoop.PlaceInScene(typeof(Bid), "Bid");
		int gold = GameManager.GetPlayerMoney(), spare = Merchant_Test.SpareCard();
		// Two cards at the player's whole gold each cost twice what they hold.
		Assert.AreEqual("You do not have enough gold to buy this.", Send(spare, 2, gold, true, null));
		// deck[1] is in the deck, and the test expects the player to have no copy of it outside
		// the deck.
		Assert.AreEqual("You do not have this many of this card outside your deck.", Send(GameManager.GetPlayerDeck()[1], 1, 5, false, null));
		Assert.AreEqual("Your order has been submitted.", Send(spare, 1, 5, false, null));
		// A second sell order for the same card is refused, so the book holds one order (checked
		// below).
		Assert.AreEqual("You have an order for this card already.", Send(spare, 1, 6, false, null));
		Assert.True(RunUntil(() => Book(spare).Count == 1));

		// Expired by its player, the order leaves the book; nobody else may expire it before its time.
		Orderer order = Book(spare)[0];
		order.SetExpire();
		Assert.True(RunUntil(() => order.isDone));
		// The book is loaded again so the expired order's removal shows in it.
		CoroutineManager.Start(Bid.Instance.GetOrderCommand());
		Assert.True(RunUntil(() => Book(spare).Count == 0));
	}
}
