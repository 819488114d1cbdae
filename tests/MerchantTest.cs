using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

// The merchant: cards bought and sold for gold through its pages, packs opened, crystals never
// bought without payment; against the server stand-in.
public class Merchant_Test : ServerTestCase
{
	private HeaderMenu header;

	// A new player in the Merchant scene, with the parts its code finds there.
	private void OpenMerchant(int portrait)
	{
		NewPlayer(portrait);
		// Marked as viewed, so the merchant's help is not shown over its pages.
		HeaderMenu.Instance.helpViewed.Add(HeaderMenu.HelpID.merchant);
		// The factory outlives the scene, so one is placed only when none is left from an earlier
		// test.
		if (Object.FindObjectOfType<BasicCardObjectFactory>() == null)
		{
			PlayerLoop.PlaceInScene(typeof(BasicCardObjectFactory), "BasicCardObjectFactory");
		}
		PlayerLoop.PlaceInScene(typeof(Merchant), "Merchant");
		header = HeaderMenu.Instance;
		Assert.True(RunUntil(() => GameManager.GetMerchantStore().Count > 0));
		int frames = 0;
		// 30 more frames pass, their result unchecked, so the later list is in before the pages
		// are used.
		RunUntil(() => ++frames > 30); // the list of sleeves and playmats comes in too

	}

	// The card factory is kept through scenes; it goes with the test, and its pool with it.
	public override void TearDown()
	{
		base.TearDown();
		Object.Destroy(GameObject.Find("BasicCardObjectFactory"));
	}

	// Presses the button once it is drawn.
	private static void Press(string label)
	{
		GUI.pendingPress = label;
		Assert.True(RunUntil(() => GUI.pendingPress == null));
	}

	// The card the page shows, clicked as the mouse would once it has come to rest (and a button
	// pressed just before no longer takes the click).
	private static void Click(int card)
	{
		Assert.True(RunUntil(() => GameObject.Find("Card " + card) != null && !sTween.IsMoving(GameObject.Find("Card " + card)) && GameManager.buttonPressCountdown <= 0));
		GameObject.Find("Card " + card).SendMessage("OnMouseUp");
	}

	// A card of the library that the deck does not hold all of.
	internal static int SpareCard()
	{
		foreach (int card in GameManager.GetPlayerLibrary())
		{
			// The library holds more copies than the deck, so one is free to sell. With 3 owned
			// and 2 in the deck it qualifies. 0 is returned when every card is all in the deck.
			if (GameManager.GetLibraryCount(card) > GameManager.GetPlayerDeck().FindAll(c => c == card).Count)
			{
				return card;
			}
		}
		return 0;
	}

	[Test]
	public void TestBoughtCardCostsGoldAndStock()
	{
		OpenMerchant(2);
		Press("buy");
		Assert.True(RunUntil(() => System.Array.Exists(Object.FindObjectsOfType<BasicCard>(), c => c.name.StartsWith("Card "))));
		int card = 0;
		foreach (BasicCard shown in Object.FindObjectsOfType<BasicCard>())
		{
			// The last shown card the player can afford and may buy, holding fewer than 3 of it.
			// card stays 0 if none is shown.
			if (shown.name.StartsWith("Card ") && GameManager.MerchantPrice(shown.cardNumberAndSet) <= GameManager.GetPlayerMoney() && GameManager.CanBuyCard(shown.cardNumberAndSet) && GameManager.GetLibraryCount(shown.cardNumberAndSet) < 3)
			{
				card = shown.cardNumberAndSet;
			}
		}
		// Taken before buying, as the checks below are differences.
		int gold = GameManager.GetPlayerMoney(), stock = GameManager.MerchantInventory(card), owned = GameManager.GetLibraryCount(card);
		Click(card);
		Press("BUY - " + GameManager.MerchantPrice(card) + "g");
		Press("OK");
		Assert.True(RunUntil(() => GameManager.GetLibraryCount(card) == owned + 1));
		Assert.AreEqual(gold - GameManager.MerchantPrice(card), GameManager.GetPlayerMoney());
		Assert.AreEqual(stock - 1, GameManager.MerchantInventory(card));
	}

	[Test]
	public void TestSoldCardGivesHalfItsPrice()
	{
		OpenMerchant(4);
		Press("sell");
		int card = SpareCard(), gold = GameManager.GetPlayerMoney(), owned = GameManager.GetLibraryCount(card);
		Click(card);
		Press("SELL");
		Assert.True(RunUntil(() => GameManager.GetLibraryCount(card) == owned - 1));
		// Integer division, so a price of 25 gives 12.
		Assert.AreEqual(gold + GameManager.MerchantPrice(card) / 2, GameManager.GetPlayerMoney());
	}

	[Test]
	public void TestOpenedPackJoinsLibrary()
	{
		OpenMerchant(6);
		int library = GameManager.GetPlayerLibrary().Count;
		Assert.AreEqual(1, GameManager.unopenedCOTC);
		Press("packs");
		Click(501);
		Press("OPEN");
		Assert.True(RunUntil(() => GameManager.unopenedCOTC == 0));
		Assert.True(RunUntil(() => GUI.drawnLabels.Contains("REVEAL")));
		// One pack gives 15 cards, all added to the library.
		Assert.AreEqual(15, Merchant.openPackCards.Count);
		Assert.AreEqual(library + 15, GameManager.GetPlayerLibrary().Count);
		int heroes = 0;
		foreach (int card in Merchant.openPackCards)
		{
			QuasaRelCard opened = new QuasaRelCard(card, 0);
			Assert.AreEqual(CardSet.Crystals, opened.cardSet);
			heroes += opened.cardType == CardTypeEnum.Hero ? 1 : 0;
		}
		Assert.AreEqual(1, heroes);
	}

	[Test]
	public void TestCrystalsAreNeverGrantedUnpaid()
	{
		OpenMerchant(8);
		List<int> library = GameManager.GetPlayerLibrary();
		GameManager.ValidateUnibillPurchase("com.valnotec.darkprophecies.two", "receipt");
		// The wait ends once the receipt is gone from the prefs.
		Assert.True(RunUntil(() => !GamePrefs.HasKey("IAP_receipt")));
		Assert.AreEqual("Your purchase could not be validated.", header.okPanelText.text);
		Assert.AreEqual(0, GameManager.GetPlayerShadowCrystals());
		header.OnButtonOkPanelOk();

		// A booster that is not owned costs crystals: the screen offers crystals, the server refuses.
		Press("packs");
		Click(502);
		Press("BUY - 100");
		Assert.True(Merchant.showingBuyCrystals);
		// Called past the screen, so the refusal checked is the server's own.
		GameManager.PurchasePack(502, null);
		Assert.True(RunUntil(() => header.okPanelText.text == "You do not have enough Shadow Crystals."));
		// The libraries are compared in order as text, so no card may have been added.
		Assert.AreEqual(string.Join(",", library), string.Join(",", GameManager.GetPlayerLibrary()));
	}

	// A buy order of the auction page, edited after a sell order's form was opened and cancelled,
	// stays a buy order.
	[Test]
	public void TestBuyOrderIsEditedAsABuyOrder()
	{
		OpenMerchant(5);
		PlayerLoop.PlaceInScene(typeof(Bid), "Bid");
		Press("auction");
		Assert.True(RunUntil(() => System.Array.Exists(Object.FindObjectsOfType<BasicCard>(), c => c.name.StartsWith("Card "))));
		List<int> shown = new List<BasicCard>(Object.FindObjectsOfType<BasicCard>()).FindAll(c => c.name.StartsWith("Card ")).ConvertAll(c => c.cardNumberAndSet);
		int card = shown[0], other = shown.Find(c => c != card);
		Click(card);
		Press("Order");
		Order("Your order has been submitted.");
		Click(card); // back to the page
		Click(other);
		Press("Sell Order");
		Press("Cancel");
		Click(other);
		Click(card);
		Press("Order");
		// Editing an existing order asks first, and is answered OK.
		Assert.True(RunUntil(() => header.okCancelPanel.activeSelf));
		header.OnButtonOkCancelPanelOk();
		// The form must show BUY again, not the cancelled sell form's state.
		Assert.True(RunUntil(() => GUI.drawnTexts.Contains("BUY")));
		Order("Your order has been edited.");
	}

	// The order form's quantity, price and hours are typed and submitted; the answer shown.
	private void Order(string answer)
	{
		Type("1", "5", "1");
		// Cleared first, so the wait ends on this submit's answer.
		header.okPanelText.text = string.Empty;
		Press("Submit");
		Assert.True(RunUntil(() => header.okPanelText.text != string.Empty));
		Assert.AreEqual(answer, header.okPanelText.text);
		header.OnButtonOkPanelOk();
	}

	[Test]
	public void TestMerchantRefusesWhatThePlayerCannotPay()
	{
		OpenMerchant(10);
		int gold = GameManager.GetPlayerMoney();
		// Find gives 0 if every card is affordable.
		int costly = GameManager.GetMerchantStore().Find(c => GameManager.MerchantPrice(c) > gold);
		// Bought and sold through the calls directly, so the server's refusals are reached past
		// the screen's own checks.
		CoroutineManager.Start(GameManager.MerchantBuyCard(costly, 1));
		Assert.True(RunUntil(() => header.okPanelText.text == "You do not have enough gold."));
		Assert.AreEqual(0, GameManager.GetLibraryCount(costly));

		// The deck's second card, owned twice and both copies in the deck, as the check below
		// shows.
		int inDeck = GameManager.GetPlayerDeck()[1];
		CoroutineManager.Start(GameManager.MerchantSellCard(inDeck, 1));
		Assert.True(RunUntil(() => header.okPanelText.text == "You do not have this many of this card outside your deck."));
		Assert.AreEqual(gold, GameManager.GetPlayerMoney());
		Assert.AreEqual(2, GameManager.GetLibraryCount(inDeck));

		int spare = SpareCard();
		// Three more of a card already owned, refused by the server's limit per card.
		CoroutineManager.Start(GameManager.MerchantBuyCard(spare, 3));
		Assert.True(RunUntil(() => header.okPanelText.text == "You may not own more than four of a card."));
	}
}
