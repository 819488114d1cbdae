/*
 * Shows the distinct sellable cards of the player's library in a 3-by-5 grid, one page of 15 at a
 * time. A coroutine rebuilds each page: it first waits for any earlier draw to finish and deletes
 * the old card objects. Clicking a card moves it to the camera's show position and blocks paging
 * and other clicks until the same card is clicked back. While it is shown, OnGUI offers a SELL
 * button for one copy, and OnSellCard lifts the block and redraws the current page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// The Merchant's SELL screen: the cards of the player's library, a page at a time; a clicked
// card is shown with a SELL button.
public class SellManager
{
	private const int MAX_CARD_PER_PAGE = 15;

	private List<GameObject> cards = new List<GameObject>();
	private List<int> sellable = new List<int>();
	/// <summary>
	/// The card now shown at the camera; null when none is.
	/// </summary>
	private GameObject clickedLastCard;
	/// <summary>
	/// The grid position the shown card returns to when it is clicked again.
	/// </summary>
	private Vector3 firstPosition = new Vector3(0f, 0.0f, 0f);
	private GameObject gameObject;
	/// <summary>
	/// True while a card is shown; it stops paging, swipes, the page buttons and clicks on other
	/// cards.
	/// </summary>
	private bool blockedInput = false;
	/// <summary>
	/// Set for the whole of _DrawCards so that DeleteCards waits for the page to be complete before
	/// removing it.
	/// </summary>
	private bool drawingCards;
	private int currentPage;
	/// <summary>
	/// Index of the last page; -1 when nothing is sellable.
	/// </summary>
	private int maxPage;

	public SellManager(GameObject _gameObject)
	{
		gameObject = _gameObject;
		currentPage = 0;
	}

	IEnumerator DeleteCards()
	{
		// A draw still placing cards finishes first, so every card it adds is in the list when the
		// list is deleted.
		while (drawingCards)
			yield return 1;

		for (int i = 0; i < cards.Count; ++i)
			BasicCardObjectFactory.DeleteObject(cards[i]);

		cards.Clear();
	}

	public void DrawCards(int indexPage)
	{
		CoroutineManager.Start(_DrawCards(indexPage));
	}

	private IEnumerator _DrawCards(int indexPage)
	{
		yield return DeleteCards();

		drawingCards = true;

		// Each card once; sleeves and playmats are not sold.
		sellable.Clear();
		foreach (int card in GameManager.GetPlayerLibrary())
		{
			// Card numbers of 510000 and above are left out, and each number is listed once
			// however many copies are owned; the copy count is drawn on the card from
			// GetLibraryCount.
			if (card < 510000 && !sellable.Contains(card))
				sellable.Add(card);
		}
		sellable.Sort();

		// 30 cards give 30 % 15 == 0, so 30 / 15 - 1 = 1 (pages 0 and 1); 31 cards give 2; 0 cards
		// give -1.
		maxPage = sellable.Count % MAX_CARD_PER_PAGE == 0 ? sellable.Count / MAX_CARD_PER_PAGE - 1 : sellable.Count / MAX_CARD_PER_PAGE;
		// A page past the end, such as after selling the only card on the last page, falls back to
		// the last page, or to 0 when nothing is left.
		if (indexPage > maxPage)
			indexPage = Mathf.Max(maxPage, 0);
		currentPage = indexPage;

		// Page 1 covers list entries 15 to 29, and next is capped at the count, so a short last
		// page stops early.
		int current = indexPage * MAX_CARD_PER_PAGE;
		int next = Mathf.Min(current + MAX_CARD_PER_PAGE, sellable.Count);

		// Rows i = 1..3 put z at -70, -10 and 50; columns j = 0..4 put x at 80, 40, 0, -40 and
		// -80.
		for (int i = 1; i <= 3; i++)
		{
			for (int j = 0; j <= 4; j++)
			{
				if (current < next)
				{
					GameObject card = BasicCardObjectFactory.GetObject();

					card.transform.position = new Vector3(80f - j * 40, 1, -130 + i * 60);
					card.GetComponent<UIDragCard>().enabled = false;
					sTween.rotateTo(card, 0, 0, new Vector3(0, 0, 0));

					BasicCard script = card.GetComponent<BasicCard>();
					script.SetCard(sellable[current]);
					script.SetManager(gameObject);

					cards.Add(card);
					DeckBuilder.DrawNumberOfCard(card, GameManager.GetLibraryCount(sellable[current]), true);

					// One card is placed per yield, so a page fills in over several frames, and
					// drawingCards stays true throughout.
					yield return Utility.TargetFrameRate();

					current++;
				}
			}
		}
		Utility.FreeMemory();

		drawingCards = false;
	}

	// The server took the card: the library is shown again.
	public void OnSellCard()
	{
		blockedInput = false;
		clickedLastCard = null;
		DrawCards(currentPage);
	}

	public void OnGUI()
	{
		GameManager.GetNewGUISkin();

		DrawButtons();
		DrawSellButton();
	}

	public void OnMouseDown(GameObject card)
	{
	}

	public void OnMouseDrag(GameObject card)
	{
	}

	public void OnMouseEnter(GameObject card)
	{
	}

	public void OnMouseOver(GameObject card)
	{
	}

	public void OnMouseUp(GameObject card)
	{
		// Clicks on a card that is still moving are ignored, so firstPosition and the block stay
		// in step with where the card is.
		if (sTween.IsMoving(card))
			return;

		if (!blockedInput)
		{
			// The card is parented to the camera before it moves, so it stays at the show position
			// relative to the camera.
			firstPosition = card.transform.position;
			card.transform.parent = Camera.main.transform;
			sTween.moveTo(card, .5f, 0, CameraControl.GetShowCardPos());

			blockedInput = true;
			clickedLastCard = card;
		}
		else if (clickedLastCard == card && !GameManager.isServerProcessing)
		{
			// Only the shown card can be sent back, and only while no server request is running;
			// other clicks do nothing while input is blocked.
			card.transform.parent = null;
			sTween.moveTo(card, .5f, 0, firstPosition);

			blockedInput = false;
			clickedLastCard = null;
		}
	}

	public void OnSwipeLeft(float y)
	{
		if (!blockedInput && currentPage < maxPage)
		{
			currentPage++;
			DrawCards(currentPage);
		}
	}

	public void OnSwipeRight(float y)
	{
		if (!blockedInput && currentPage > 0)
		{
			currentPage--;
			DrawCards(currentPage);
		}
	}

	public void Play(bool isPlay)
	{
		if (isPlay)
			DrawCards(currentPage);
		else
		{
			CoroutineManager.Start(DeleteCards());
			blockedInput = false;
			clickedLastCard = null;
		}
	}

	#region GUI
	private void DrawButtons()
	{
		int GUIScale = GameManager.GetGUIScale();

		Rect rectLeft = new Rect(45 * GUIScale, Screen.height / 2 - 125 * GUIScale, 25 * GUIScale, 250 * GUIScale);
		Rect rectRight = new Rect(Screen.width - 45 * GUIScale - 25 * GUIScale, Screen.height / 2 - 125 * GUIScale, 25 * GUIScale, 250 * GUIScale);

		// Nothing is drawn while a card is shown or a header message is up.
		if (blockedInput || HeaderMenu.IsShowingMessage())
			return;

		GameManager.GetGUISkin();
		if (currentPage > 0 && GUI.Button(rectLeft, "<", "button_box_arial"))
		{
			currentPage--;
			DrawCards(currentPage);
		}
		if (currentPage < maxPage && GUI.Button(rectRight, ">", "button_box_arial"))
		{
			currentPage++;
			DrawCards(currentPage);
		}
		GameManager.GetNewGUISkin();
	}

	private void DrawSellButton()
	{
		// The SELL button appears only after the shown card has finished moving to the camera.
		if (!blockedInput || clickedLastCard == null || sTween.IsMoving(clickedLastCard))
			return;

		int card = clickedLastCard.GetComponent<BasicCard>().cardNumberAndSet;

		GameManager.GUILayoutBottomRight();
		GUILayout.BeginVertical();
		GUILayout.Label("owned: " + GameManager.GetLibraryCount(card));
		if (!GameManager.isServerProcessing && !HeaderMenu.IsShowingMessage() && GUILayout.Button("SELL", "button_red"))
		{
			GameManager.PressedGUIButton();
			// Each press sells one copy; the button is not drawn while
			// GameManager.isServerProcessing is true.
			CoroutineManager.Start(GameManager.MerchantSellCard(card, 1));
		}
		GUILayout.Space(40 * GameManager.GetGUIScale());
		GUILayout.EndVertical();
		GameManager.GUILayoutBottomRightEnd();
	}
	#endregion
}
