/*
 * Runs a shop screen: at construction it fetches a pack catalogue from the server, then lays out
 * purchasable items as card objects according to packFilter and draws paging and buy controls from
 * OnGUI. The GetPackInDB coroutine fills listPack, FilterListPack narrows it into
 * filteredListPack, and DrawCards rebuilds the cards list either from fixed ID ranges or from that
 * filtered list. A mouse-up on a card zooms it toward the camera and sets blockedInput, which
 * hides paging and lets DrawBuyButtons show its description and price; a second mouse-up sends it
 * back. OnPurchasePack and OnOK clear blockedInput, and OnOK also redraws the page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PackManager
{
	/// <summary>
	/// Selects which branch DrawCards and DrawButtons take; boosters and decks use hard-coded card
	/// IDs, while sleeves and playmats come from the downloaded catalogue.
	/// </summary>
	public enum PackFilter
	{
		all = 0,
		boosters,
		decks,
		sleeves,
		playmats
	}
	
	/// <summary>
	/// One catalogue entry parsed from a server record; id, image, description and price feed the
	/// card face and the buy panel, and cardNum is used to hide items the player already owns.
	/// </summary>
	public class PackageDeck
	{
		public int id;
        public int price;
		public string title;
		public string image;
		public string description;
        public int cardNum;
		
		/// <summary>
		/// An empty record leaves every field at its default, so the entry is added but never
		/// matches the sleeve or playmat filters.
		/// </summary>
		public PackageDeck(string data)
        {
            if (data != string.Empty)
            {
                // The split is on each ';' character with empty entries dropped, so a ";;;"
                // separator yields the fields in order: id, description, image, price.
                string[] strData = data.Split(";;;".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // A short record or a non-numeric id or price throws here and is only logged;
                // fields assigned before the failure keep their values.
                try
                {
                    // For example, a raw id of "5" gives an id of 805.
                    this.id = 800 + int.Parse(strData[0]);
                    this.description = separateCharacters(strData[1]);
                    this.image = strData[2];
                    this.price = int.Parse(strData[3]);
                    // The digits after the prefix become cardNum: an image "back12" becomes
                    // "51012" and parses to 51012; if TryParse fails, cardNum becomes 0.
                    if (image.StartsWith("back"))
                    {
                        string temp = image.Replace("back", "510");
                        int.TryParse(temp, out cardNum);
                    }
                    else if (image.StartsWith("playmat"))
                    {
                        string temp = image.Replace("playmat", "540");
                        int.TryParse(temp, out cardNum);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError("ERROR: File PackManager - Class PackageDeck -\n" + e.Message);
                }
            }
		}
        /// <summary>
        /// Turns literal backslash-n pairs from the server text into real line breaks for the
        /// description box.
        /// </summary>
        private string separateCharacters(string strDes)
        {
            return strDes.Replace("\\n", "\n");
        }
	}
	
	public PackFilter packFilter = PackFilter.all;

	/// <summary>
	/// Matches the 3 rows by 4 columns laid out in DrawCards, and is also the page size used to
	/// compute maxPage.
	/// </summary>
	private const int MAX_CARD_PER_PAGE = 12;
	
	private GameObject gameObject;
	
	/// <summary>
	/// Card objects currently shown; they come from BasicCardObjectFactory and go back through
	/// DeleteObject before every redraw.
	/// </summary>
	private List<GameObject> cards = new List<GameObject>();
	private List<int> buttonIndex = new List<int>();

	/// <summary>
	/// The card last zoomed by OnMouseUp; firstPosition is where it sat before zooming, so it can
	/// be tweened back.
	/// </summary>
	private GameObject clickedLastCard;
	private Vector3 firstPosition = new Vector3(0.0f, 0.0f, 0.0f);
	
    public List<PackageDeck> listPack = new List<PackageDeck>();
    public List<PackageDeck> filteredListPack = new List<PackageDeck>();
	
	public int currentPage;
	private int maxPage;
	
	/// <summary>
	/// True while a card is zoomed: page buttons are not drawn and DrawBuyButtons may show the
	/// purchase panel.
	/// </summary>
	private bool blockedInput;
	
	private bool isDrugged = false;

	/// <summary>
	/// The catalogue arrives asynchronously, so until the coroutine finishes, listPack is empty and
	/// sleeve or playmat pages show nothing.
	/// </summary>
	public PackManager(GameObject _gameObject) 
	{
		gameObject = _gameObject;
		currentPage = 0;
		
		CoroutineManager.Start(GetPackInDB());
	}

	/// <summary>
	/// Deletes the current card objects, refilters the catalogue and lays out the page for
	/// packFilter, then clears blockedInput.
	/// </summary>
	public void DrawCards(int indexPage)
	{
		for(int i = 0; i < cards.Count; i++)
		{
			BasicCardObjectFactory.DeleteObject(cards[i]);
		}
		cards.Clear();
		buttonIndex.Clear();
		FilterListPack();

		//booster packs for sale

		if (packFilter == PackFilter.boosters)
		{
            // Draws IDs 501 through 506; endCard is exclusive.
            int startCard = 501;
            int endCard = 507;

            Debug.Log("Packs: " + GameManager.unopenedCOTC + "," + GameManager.unopenedDP + "," + GameManager.unopenedSF + "," + GameManager.unopenedPF + "," + GameManager.unopenedPP + "," + GameManager.unopenedLL);

            float yOffset = 1.2f;
            // y takes 1.2 and 2.2, and x takes 0.5, 1.5 and 2.5, giving two rows of three slots
            // for the six packs.
            for (float y = yOffset; y <= 3f; y++) 
			{
				for(float x = 0.5f; x <= 3f; x++)
				{
					if(startCard < endCard)
					{
						// prize pack is skipped if player owns none
                        if (startCard == 506 && GameManager.unopenedPP == 0)
						{
							continue;
						}
						
						// move the remaining packages over to be in the middle if player owns no prize packs
                        float extraOffset = x;
                        // With no prize packs only 505 is affected, because 506 is skipped: at x
                        // 1.5 it gets offset 2.0, so its x becomes 60 - 80 = -20 instead of 0,
                        // shifting it half a column.
                        if (GameManager.unopenedPP == 0 && startCard >= 505) {
                            extraOffset = x + 0.5f;
                        }

						GameObject bposition = BasicCardObjectFactory.GetObject();
                        bposition.gameObject.transform.position = new Vector3(60f - extraOffset * 40f, 1, -130 + y * 64);
						bposition.gameObject.transform.localScale = new Vector3(1f,1f,1.3f);
						sTween.rotateTo(bposition , 0.0f , 0f , new Vector3(0.0f ,0f,0.0f ));

						BasicCard card = bposition.GetComponent<BasicCard>();
						card.SetCard(startCard);
						card.SetManager(gameObject);
						cards.Add(bposition);

						// show number of player own
						int n = 0;
                        if (startCard == 501) {
                            n = GameManager.unopenedCOTC;
                        } else if (startCard == 502) {
                            n = GameManager.unopenedDP;
                        } else if (startCard == 503) {
                            n = GameManager.unopenedSF;
                        } else if (startCard == 504) {
                            n = GameManager.unopenedLL;
                        } else if (startCard == 505) {
                            n = GameManager.unopenedPF;
                        } else if (startCard == 506) {
                            n = GameManager.unopenedPP;
                        }
						if (n > 0) {
							DeckBuilder.DrawNumberOfCard(bposition, n, true);
						}

                        startCard++;
					}
				}
			}
		}

		//pre-built decks for sale
		
		else if (packFilter == PackFilter.decks)
		{
			int startCard = 601;
			int endCard = 631;
			// Page 0 fills all 12 slots with 601 to 611 and then 621; page 1 shows 622 to 630,
			// nine cards.
			if(indexPage == 1)
			{
				startCard = 622;
				endCard = 631;
			}
			
			for(int y = 1; y <= 3; y++)
			{
				for(int x = 0; x <= 3; x++)
				{
                    // IDs 612 to 620 are never drawn; the loop jumps straight to 621.
                    if (startCard == 612)
                    {
                        startCard = 621;
                    }
                    
                    if(startCard < endCard) 
					{
                        float yOffset = 0;
						GameObject card = BasicCardObjectFactory.GetObject();
						// Drag is turned off so shop cards are only clicked, not dragged.
						card.GetComponent<UIDragCard>().enabled =false;
						BasicCard basicCard = card.GetComponent<BasicCard>();
						// yOffset is 0, so each card sits at column x * 40 and row y * 60 from
						// fixed origins.
						card.gameObject.transform.position = new Vector3(60f - x * 40 - (yOffset * 2), 1 - (yOffset * 1), -130f + y * 60 - (yOffset * 2));
						sTween.rotateTo(card , 0.0f , 0f , new Vector3(0.0f ,0f,0.0f ));
						basicCard = card.GetComponent<BasicCard>();
						basicCard.SetCard(startCard);
						basicCard.SetManager(gameObject);
						cards.Add(card);

						startCard++;
					}
				}
			}
		}
		
		//other done packages
		
		else
		{
			// For example, with 30 filtered entries, page 2 starts at index 24 and endCard becomes
			// 30, so six cards are drawn; the 12 grid slots cap any page at twelve.
			int startCard = indexPage * MAX_CARD_PER_PAGE;
			int endCard = startCard + MAX_CARD_PER_PAGE <= filteredListPack.Count ? startCard + MAX_CARD_PER_PAGE + 1 : filteredListPack.Count;
			
			for(int y = 1; y <= 3; y++)
			{
				for(int x = 0; x <= 3; x++)
				{
				    if(startCard < endCard)
				    {
                        float yOffset = 0;
				        GameObject card = BasicCardObjectFactory.GetObject();
				        card.GetComponent<UIDragCard>().enabled =false;
				        BasicCard basicCard = card.GetComponent<BasicCard>();
                        card.gameObject.transform.position = new Vector3(60f - x * 40 - (yOffset * 2), 1 - (yOffset * 1), -130f + y * 60 - (yOffset * 2));
				        sTween.rotateTo(card , 0.0f , 0f , new Vector3(0.0f ,0f,0.0f ));
				        basicCard = card.GetComponent<BasicCard>();
				        // Catalogue items pass their image name so the card shows that artwork
				        // rather than a built-in face.
				        basicCard.SetCard(filteredListPack[startCard].id, filteredListPack[startCard].image);
				        basicCard.SetManager(gameObject);
				        cards.Add(card);

				        startCard++;
				    }
				}
			}
		}
		// Redrawing always ends any zoom state, so paging buttons reappear.
		blockedInput = false;
	}
	
	/// <summary>
	/// Draws the crystal-purchase button and the previous/next page arrows; boosters have only one
	/// page, so they return before any paging.
	/// </summary>
	private void DrawButtons()
	{
		int Scale = GameManager.GetGUIScale();
		
		Rect preRect = new Rect(45 * Scale, Screen.height/2 - 150 * Scale, 25 * Scale, 300 * Scale);
		Rect nextRect = new Rect(Screen.width - 45 * Scale - 25 * Scale, Screen.height/2 - 150 * Scale, 25 * Scale, 300 * Scale);
		// At these two screen widths the arrow rectangles are resized and vertically centred
		// instead of using the fixed 300-unit height.
		if (Screen.width == 480 || Screen.width == 960) {
			preRect.height = 480 * Scale - Screen.height/2 - 150 * Scale;
			preRect.y = (Screen.height - preRect.height) / 2;
			nextRect.height = preRect.height;
			nextRect.y = preRect.y;
		}
		
		GUIStyle nextBtnStyle = new GUIStyle();
		nextBtnStyle.stretchHeight = true;
		nextBtnStyle.stretchWidth = true;

		//get more crystals button
		if (!Merchant.showingBuyCrystals && currentPage == 0 && packFilter == PackFilter.boosters)
        {
            GameManager.GetNewGUISkin();

			if (GUI.Button(new Rect(Screen.width / 2 - (100 * Scale), Screen.height - (90 * Scale), 200 * Scale, 40 * Scale), "get more crystals")) {
				Merchant.showingBuyCrystals = true;
			} 
		}

		//switch pages

		if (packFilter == PackFilter.boosters)
		{
			return;
		}
		else if (packFilter == PackFilter.decks)
		{
			maxPage = 1;
		}
		else
		{
			// For example, 24 entries give maxPage 1 and 25 give 2; an empty list gives -1, so no
			// arrows are shown.
			maxPage = (filteredListPack.Count % MAX_CARD_PER_PAGE == 0) ? filteredListPack.Count / MAX_CARD_PER_PAGE - 1 : filteredListPack.Count / MAX_CARD_PER_PAGE;
		}
		
		GameManager.GetGUISkin();
		
		// Only the arrows that lead to an existing page are drawn: next on page 0, both in
		// between, previous on the last page.
		if(currentPage == 0 && maxPage >= 1)
		{
            if (GUI.Button(nextRect, ">", "button_box_arial") && !blockedInput)
            {
				currentPage++;
				DrawCards(currentPage);
			}
		}
		else if(currentPage < maxPage && currentPage > 0)
		{
            if (GUI.Button(preRect, "<", "button_box_arial") && !blockedInput)
            {
				currentPage--;
				DrawCards(currentPage);
			}
            if (GUI.Button(nextRect, ">", "button_box_arial") && !blockedInput)
            {
				currentPage++;
				DrawCards(currentPage);
			}
		}
		else if(currentPage == maxPage && currentPage > 0)
		{
            if (GUI.Button(preRect, "<", "button_box_arial") && !blockedInput)
            {
				currentPage--;
				DrawCards(currentPage);
			}
		}
	}
	
	/// <summary>
	/// Shows a description box and a buy or open button to the right of the zoomed card, but only
	/// after its zoom tween has finished and it has left its original position.
	/// </summary>
	void DrawBuyButtons()
	{
		int guiScale = GameManager.GetGUIScale();

		if (blockedInput && clickedLastCard != null && !sTween.IsMoving(clickedLastCard) && clickedLastCard.transform.position != firstPosition)
        {
			// get appropriate x value of clicked card
			float cardWidth = 34f;
			Vector3 clickedLastCardPos = clickedLastCard.transform.position;
			// Steps left by half the 34-unit card width plus 5, so the panel starts just past the
			// card's left edge on screen.
			clickedLastCardPos.x -= (cardWidth / 2f) + 5f;
            Vector3 cardPos = Camera.main.WorldToScreenPoint(clickedLastCardPos);

			Rect btnWindowRect = new Rect(cardPos.x, 0, Screen.width - cardPos.x, Screen.height);

			int myCardId = clickedLastCard.gameObject.GetComponent<BasicCard>().cardNumberAndSet;

			string btnDesc = string.Empty;
			// Any ID not given a price below keeps 100, including the basic decks 601 to 610.
			int price = 100;

			if (myCardId == 501)
            {
				btnDesc = "CALL OF THE CRYSTALS\n15 Card Booster Pack\n\nIncludes:\n1 hero\n10 common cards\n3 uncommon cards\n1 rare or epic card\n\n1 in 5 chance of a premium foil card";
				// Each booster type becomes free to open when the player holds an unopened pack of
				// that type.
				if (GameManager.unopenedCOTC > 0) {
					price = 0;
				}
			}
            else if (myCardId == 502)
            {
                btnDesc = "DARK PROPHECIES\n15 Card Booster Pack\n\nIncludes:\n1 alternate art hero\n10 common cards\n3 uncommon cards\n1 rare or epic card\n\n1 in 5 chance of a premium foil card";
				if (GameManager.unopenedDP > 0) {
					price = 0;
				}
			}
            else if (myCardId == 503)
            {
                btnDesc = "SHATTERED FATES\n15 Card Booster Pack\n\nIncludes:\n1 SF hero\n10 common cards\n3 uncommon cards\n1 rare or epic card\n\n1 in 5 chance of a premium foil card";
				if (GameManager.unopenedSF > 0) {
					price = 0;
				}
			}
            else if (myCardId == 504)
            {
                btnDesc = "LOST LANDS\n15 Card Booster Pack\n\nIncludes:\n1 SF hero\n10 common cards\n3 uncommon cards\n1 rare or epic card\n\n1 in 5 chance of a premium foil card";
				if (GameManager.unopenedLL > 0) {
					price = 0;
				}
                else
                {
                    price = 150;
                }
			}
            else if (myCardId == 505)
            {
                btnDesc = "Premium Pack\n5 Foil Card Booster Pack\n\nThe best value for hunting down premium foil cards to show off your bling! Includes 5 random foils, including new foils not found in regular booster packs!";
				if (GameManager.unopenedPF > 0) {
					price = 0;
				}
                else
                {
                    price = 500;
                }
			}
            else if (myCardId == 506)
            {
                btnDesc = "Prize Pack\nA special prize pack awarded to the top players, including exclusive foils and alternate art cards!";
				if (GameManager.unopenedPP > 0) {
					price = 0;
				}
                else
                {
                    price = 99999;
                }
			}
            else if (packFilter == PackFilter.decks)
            {
				//human
				if (myCardId == 601)
                {
					btnDesc = "Human Warrior Deck\n(Pre-constructed)\n\nIncludes:\n2 Human Warrior Heroes\n40 other cards to create a balanced Human Warrior deck!";
				}
                else if (myCardId == 602)
				{
					btnDesc = "Human Hunter Deck\n(Pre-constructed)\n\nIncludes:\n2 Human Hunter Heroes\n40 other cards to create a balanced Human Hunter deck!";
				}
                else if (myCardId == 603)
				{
					btnDesc = "Human Mage Deck\n(Pre-constructed)\n\nIncludes:\n2 Human Mage Heroes\n40 other cards to create a balanced Human Mage deck!";
				}
				else if (myCardId == 604)
				{
					btnDesc = "Human Priest Deck\n(Pre-constructed)\n\nIncludes:\n2 Human Priest Heroes\n40 other cards to create a balanced Human Priest deck!";
				}
				else if (myCardId == 605)
				{
					btnDesc = "Human Rogue Deck\n(Pre-constructed)\n\nIncludes:\n2 Human Rogue Heroes\n40 other cards to create a balanced Human Rogue deck!";
				}
				
				//shadow
				else if (myCardId == 606)
				{
					btnDesc = "Shadow Warrior Deck\n(Pre-constructed)\n\nIncludes:\n2 Shadow Warrior Heroes\n40 other cards to create a balanced Shadow Warrior deck!";
				}
				else if (myCardId == 607)
				{
					btnDesc = "Shadow Hunter Deck\n(Pre-constructed)\n\nIncludes:\n2 Shadow Hunter Heroes\n40 other cards to create a balanced Shadow Hunter deck!";
				}
				else if (myCardId == 608)
				{
					btnDesc = "Shadow Mage Deck\n(Pre-constructed)\n\nIncludes:\n2 Shadow Mage Heroes\n40 other cards to create a balanced Shadow Mage deck!";
				}
				else if (myCardId == 609)
				{
					btnDesc = "Shadow Valnotec Deck\n(Pre-constructed)\n\nIncludes:\n2 Shadow Valnotec Heroes\n40 other cards to create a balanced Shadow Valnotec deck!";
				}
				else if (myCardId == 610)
				{
					btnDesc = "Shadow Elemental Deck\n(Pre-constructed)\n\nIncludes:\n2 Shadow Elemental Heroes\n40 other cards to create a balanced Shadow Elemental deck!";
				}
                else if (myCardId == 611)
                {
                    btnDesc = "Crystals Anthology\n2 Pre-constructed Decks with cards from Call of the Crystals and Dark Prophecies\n\nIncludes:\n2 Legendary Heroes\n4 exclusive alternate art cards\n14 exclusive foil cards\n80 cards in total";
                    price = 1000;
                }
                else if (myCardId == 621)
                {
                    btnDesc = "PREMIUM Human Warrior Deck\n(Pre-constructed)\n\nThe easiest way to jump into the new set, and the best value! Includes 60 cards from Call of the Crystals, Dark Prophecies and Shattered Fates, to create a powerful tuned deck.";
                    price = 250;
                }
                else if (myCardId == 622)
                {
                    btnDesc = "PREMIUM Human Mage Deck\n(Pre-constructed)\n\nThe easiest way to jump into the new set, and the best value! Includes 60 cards from Call of the Crystals, Dark Prophecies and Shattered Fates, to create a powerful tuned deck.";
                    price = 250;
                }
                else if (myCardId == 623)
                {
                    btnDesc = "PREMIUM Human Hunter Deck\n(Pre-constructed)\n\nThe easiest way to jump into the new set, and the best value! Includes 60 cards from Call of the Crystals, Dark Prophecies and Shattered Fates, to create a powerful tuned deck.";
                    price = 250;
                }
                else if (myCardId == 624)
                {
                    btnDesc = "PREMIUM Human Priest Deck\n(Pre-constructed)\n\nThe easiest way to jump into the new set, and the best value! Includes 60 cards from Call of the Crystals, Dark Prophecies and Shattered Fates, to create a powerful tuned deck.";
                    price = 250;
                }
                else if (myCardId == 625)
                {
                    btnDesc = "PREMIUM Human Rogue Deck\n(Pre-constructed)\n\nThe easiest way to jump into the new set, and the best value! Includes 60 cards from Call of the Crystals, Dark Prophecies and Shattered Fates, to create a powerful tuned deck.";
                    price = 250;
                }
                else if (myCardId == 626)
                {
                    btnDesc = "PREMIUM Shadow Warrior Deck\n(Pre-constructed)\n\nThe easiest way to jump into the new set, and the best value! Includes 60 cards from Call of the Crystals, Dark Prophecies and Shattered Fates, to create a powerful tuned deck.";
                    price = 250;
                }
                else if (myCardId == 627)
                {
                    btnDesc = "PREMIUM Shadow Mage Deck\n(Pre-constructed)\n\nThe easiest way to jump into the new set, and the best value! Includes 60 cards from Call of the Crystals, Dark Prophecies and Shattered Fates, to create a powerful tuned deck.";
                    price = 250;
                }
                else if (myCardId == 628)
                {
                    btnDesc = "PREMIUM Shadow Hunter Deck\n(Pre-constructed)\n\nThe easiest way to jump into the new set, and the best value! Includes 60 cards from Call of the Crystals, Dark Prophecies and Shattered Fates, to create a powerful tuned deck.";
                    price = 250;
                }
                else if (myCardId == 629)
                {
                    btnDesc = "PREMIUM Shadow Valnotec Deck\n(Pre-constructed)\n\nThe easiest way to jump into the new set, and the best value! Includes 60 cards from Call of the Crystals, Dark Prophecies and Shattered Fates, to create a powerful tuned deck.";
                    price = 250;
                }
                else if (myCardId == 630)
                {
                    btnDesc = "PREMIUM Shadow Elemental Deck\n(Pre-constructed)\n\nThe easiest way to jump into the new set, and the best value! Includes 60 cards from Call of the Crystals, Dark Prophecies and Shattered Fates, to create a powerful tuned deck.";
                    price = 250;
                }
			}
            else
            {
				// Sleeves and playmats take their description and price from the downloaded entry
				// with the same id; if none matches, the box is empty and the price stays 100.
				for (int i = 0; i < filteredListPack.Count; i++) {
					if (filteredListPack[i].id == myCardId) {
						btnDesc = filteredListPack[i].description;
		                price = filteredListPack[i].price;
						break;
					}
				}
			}
			
			GUILayout.BeginArea(btnWindowRect);
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			
			// The skin alignment is saved and restored around the box, and again around the
			// button, so other GUI drawing keeps its own alignment.
			TextAnchor anchor = GUI.skin.box.alignment;
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			GUILayout.Box(btnDesc, "window");
			GUI.skin.box.alignment = anchor;
			
			// Pulls the button up so it overlaps the bottom of the description box.
			GUILayout.Space(-25);
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();

			anchor = GUI.skin.button.alignment;
			GUI.skin.button.alignment = TextAnchor.MiddleCenter;

            string priceString = "BUY - " + price.ToString() + "   ";
            if (price == 0)
            {
                priceString = "OPEN";
            }

			// The press is ignored while the crystal screen is open or a server request is in
			// progress; a player short of crystals is sent to the crystal screen instead of
			// buying.
			if (!Merchant.showingBuyCrystals && GUILayout.Button(priceString, "button_red") && !GameManager.isServerProcessing)
            {
				if (GameManager.GetPlayerShadowCrystals() < price) {
                    Merchant.showingBuyCrystals = true;
				} else {
					GameManager.PurchasePack(myCardId, gameObject);
				}
			}

            // The crystal icon is drawn only for priced items and only at GUI scales 1, 2 and 4;
            // any other scale shows no icon.
            if (price > 0)
            {
                // A zero-size layout rect gives the current layout position, which is nudged left
                // and down to sit next to the price text.
                Rect pos = GUILayoutUtility.GetRect(0, 0);
                pos.x -= 45 * guiScale;
                pos.y += 19 * guiScale;
                pos.width = 16 * guiScale;
                pos.height = 16 * guiScale;
                if (guiScale == 1) {
                    GUI.DrawTexture(pos, Merchant.Instance.shadowCrystalTexture16);
                } else if (guiScale == 2) {
                    GUI.DrawTexture(pos, Merchant.Instance.shadowCrystalTexture32);
                } else if (guiScale == 4) {
                    GUI.DrawTexture(pos, Merchant.Instance.shadowCrystalTexture64);
                }
            }

			GUI.skin.button.alignment = anchor;
			
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}
	}
	
	/// <summary>
	/// Called once a purchase finishes, leaving the zoomed card where it is but unblocking input.
	/// </summary>
	public void OnPurchasePack()
	{
		blockedInput = false;
	}
	
    /// <summary>
    /// Redrawing re-runs FilterListPack, so sleeves or playmats now in the player's library drop
    /// out of the page.
    /// </summary>
    public void OnOK()
    {
        blockedInput = false;
		DrawCards(currentPage);
    }
	
	/// <summary>
	/// Paging is hidden while a card is zoomed; the buy panel is drawn every frame and checks its
	/// own conditions.
	/// </summary>
	public void OnGUI()
	{
        GameManager.GetNewGUISkin();

		if(!blockedInput)
			DrawButtons();
	 
		DrawBuyButtons();
	}

    public void OnMouseEnter(GameObject card) 
	{
	}

    public void OnMouseOver(GameObject card) 
	{
	}

    public void OnMouseDown(GameObject card)
    {
	}

    public void OnMouseDrag(GameObject card)
    {
	}
	
    /// <summary>
    /// A click either zooms a resting card, returns the zoomed one, or opens the crystal screen for
    /// card 500; clicks during a tween do nothing.
    /// </summary>
    public void OnMouseUp(GameObject card) 
	{
		Debug.Log("OnMouseUp " + card.name);
		
		if(!blockedInput && !isDrugged && !Merchant.showingBuyCrystals)
        {
			if(!sTween.IsMoving(card))
            {
				int cardNumberAndSet = card.gameObject.GetComponent<BasicCard>().cardNumberAndSet;

				if (cardNumberAndSet == 500)
                {
					Merchant.showingBuyCrystals = true;
				}
                else
                {
					// The start position is saved before zooming so the return tween can bring the
					// card back.
					firstPosition = card.transform.position;
					
					// Parenting to the camera keeps the zoomed card fixed in view; the return path
					// clears the parent before tweening back.
					card.transform.parent = Camera.main.transform;
					
					Vector3 centerPos = CameraControl.GetShowCardPos();
                    centerPos.x = -20f;
                    centerPos.x = -27f;
                    centerPos.z = 59f;
                    sTween.moveTo(card , 0.5f, 0f , centerPos);
					
					blockedInput = true;
					
					clickedLastCard = card;	
				}
			}
		}
        else if(blockedInput)
        {
			// The card is sent back only once its zoom tween has finished, so a quick second click
			// is ignored.
			if(!sTween.IsMoving(clickedLastCard))
            {
				clickedLastCard.transform.parent = null;
				sTween.moveTo(clickedLastCard, 0.5f, 0f , firstPosition);
				
				blockedInput = false;	
			}
		}
        else if(!blockedInput && isDrugged)
        {
			sTween.moveTo(clickedLastCard, 0.5f, 0f , firstPosition);
		}
		
		// The drag flag is cleared after every mouse-up, whichever branch ran.
		isDrugged = false;
	}
	
	public void OnSwipeLeft(float y) 
	{
	}

	public void OnSwipeRight(float y) 
	{
	}

	/// <summary>
	/// Showing rebuilds the current page; hiding deletes the card objects and clears any zoom block
	/// so the screen starts fresh next time.
	/// </summary>
	public void Play(bool isPlay)
	{
		if (isPlay)
        {
			DrawCards(currentPage);
		}
        else if (!isPlay)
        {
			for (int i = 0; i < cards.Count; i++)
			{
				BasicCardObjectFactory.DeleteObject(cards[i]);
			}
			cards.Clear();
			
			blockedInput = false;
		}
	}

    private void SetListPack(string str)
    {
    }

    /// <summary>
    /// Posts the request, waits for the reply, and stops if the owning object has been destroyed in
    /// the meantime, since DrawCards would need it.
    /// </summary>
    private IEnumerator GetPackInDB()
    {
        string formData = "packs=db\n";
		NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
        yield return GameManager.Instance.DoPost("iap.php", formData, false, result);
		if (gameObject == null) yield break;
		string message = WWW.UnEscapeURL(result.response);
        Debug.Log("*** Get All Packs");
        this.listPack.Clear();

		// A reply without ";;;" is treated as having no packs, so listPack stays empty.
		if(message.IndexOf(";;;") != -1)
		{
			// Records are split on each '#' character with empty entries dropped, so a "###"
			// separator yields one string per PackageDeck.
			string[] list = message.Split("###".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			
			for(int i = 0; i < list.Length; i++)
			{
				PackageDeck pack = new PackageDeck(list[i]);
				this.listPack.Add(pack);
			}
		}

        // The first layout after loading always uses page 0.
        FilterListPack();
		DrawCards(0);
    }

    /// <summary>
    /// Only the sleeves and playmats filters add entries, so for all, boosters and decks
    /// filteredListPack ends empty.
    /// </summary>
    private void FilterListPack()
    {
        filteredListPack.Clear();
        for (int i=0; i<listPack.Count; i++)
        {
            if (packFilter == PackFilter.sleeves && listPack[i].image.StartsWith("back"))
            {
                // Items whose cardNum the player already owns are hidden; for example, an image
                // "back3" gives cardNum 5103, which is left out once the library contains 5103.
                if (!GameManager.GetPlayerLibrary().Contains(listPack[i].cardNum))
                {
                    filteredListPack.Add(listPack[i]);
                }
            } else if (packFilter == PackFilter.playmats && listPack[i].image.StartsWith("playmat")) {
				if (!GameManager.GetPlayerLibrary().Contains(listPack[i].cardNum)) {
					filteredListPack.Add(listPack[i]);
				}
			}
        }
    }
}
