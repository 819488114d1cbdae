/*
 * Runs a Unity IMGUI card-market screen with three parts: a paged grid of 3D card objects, the buy
 * and sell order book for a chosen card, and a draggable form for placing or editing orders.
 * DrawCards lays out one page from store, and a card click (OnMouseUp, then MoveCard) flies that
 * card to the camera, destroys the rest and records it in clickedLastCard. _OnGUI runs on each GUI
 * pass and picks what to draw from stt: the order lists, the page arrows, or ViewOrder's form,
 * which validates the text fields and runs an OrderCommand or EditCommand through an Invoker.
 * blockedInput is set while the form opens, and it hides the order buttons and ignores card clicks
 * and paging until Submit, Cancel, DrawCards or DestroyCards clears it.
 */
using System;
using ArabicSupport;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// BaseAuction the caller.
/// </summary>
class BaseAuction
{
    /// <summary>
    /// A page holds up to 15 store entries, matching the 3 by 5 grid filled in DrawCards(int).
    /// </summary>
    private const int MAX_CARD_PER_PAGE = 15;
    /// <summary>
    /// Of these states, _OnGUI draws only for ViewCard, BuyWithCard, SellWithCard and EditCommand;
    /// the others draw nothing.
    /// </summary>
    private enum State { ViewBestPrices, Buy, Sell, ViewCard, BuyWithCard, SellWithCard, EditCommand }
    /// <summary>
    /// Every pixel size below is multiplied by this factor, and nothing shown here changes it from
    /// 1.
    /// </summary>
    private int guiScale = 1;
    /// <summary>
    /// Text buffers for the form's fields; they must live in fields because IMGUI text fields
    /// return the edited string each pass.
    /// </summary>
    private string strQty = string.Empty, strPrice = string.Empty, strExpTime = string.Empty;
    private State stt = State.ViewBestPrices;
    /// <summary>
    /// World position of the shown card before it flew to the camera, so MoveCard can send it back
    /// there.
    /// </summary>
    private UnityEngine.Vector3 firstPosition = new UnityEngine.Vector3(0, 0, 0);
    private Vector2 scrollPosition = new Vector2();
    private bool isBuy = false;

    #region Drag GUI

    /// <summary>
    /// Top-left corner of the order form, moved by Drag.
    /// </summary>
    private Vector2 m_Position;
    /// <summary>
    /// Cursor offset from m_Position at mouse-down, so the panel keeps its grip point while
    /// dragged.
    /// </summary>
    private Vector2 m_DragStart;
    private bool m_Dragging = false;
    #endregion
    /// <summary>
    /// The click last card.
    /// </summary>
    public GameObject clickedLastCard;
    public MonoBehaviour behaviour;
    /// <summary>
    /// True while a buy or sell form is open; it suppresses the order buttons, card clicks and page
    /// arrows.
    /// </summary>
    private bool blockedInput = false;
    /// <summary>
    /// True while a card is displayed at the camera's show position.
    /// </summary>
    private bool isShowCard = false;
    private int currentPage;
    /// <summary>
    /// Zero-based index of the last page, recomputed by DrawCards(int).
    /// </summary>
    private int maxPage;
    /// <summary>
    /// Card numbers to page through; if still null at the first draw it is filled with 1 to 200.
    /// </summary>
    public List<int> store;
    /// <summary>
    /// The cards.
    /// </summary>
    private List<UnityEngine.GameObject> cards = new List<UnityEngine.GameObject>();
    /// <summary>
    /// Starts the form at (100, 200) scaled by guiScale and in the ViewBestPrices state.
    /// </summary>
    public BaseAuction(GameObject _gameObject, MonoBehaviour behav)
    {
        gameObject = _gameObject;
        behaviour = behav;

        m_Position = new Vector2(100*guiScale, 200*guiScale);
        stt = BaseAuction.State.ViewBestPrices;
    }

    /// <summary>
    /// Passed to each spawned card through SetManager.
    /// </summary>
    private GameObject gameObject;
    
    /// <summary>
    /// Draws the auction GUI.
    /// </summary>
    public void _OnGUI()
    {
        // The form states draw the order book beside the form; in ViewCard the order book replaces
        // the page arrows once a card is shown.
        if (stt == State.BuyWithCard || stt == State.SellWithCard || stt == State.EditCommand) {
            if (clickedLastCard != null) {
                DrawOrderCommand();
            }
            ViewOrder();
        } else if (stt == State.ViewCard) {
            if (clickedLastCard != null && isShowCard)
                DrawOrderCommand();
            else
                DrawButtons();
        }
    }
    /// <summary>
    /// Mouse-down inside draggingRect starts a drag and mouse-up ends it; while dragging,
    /// m_Position follows the cursor at the stored offset.
    /// </summary>
    private void Drag(Rect draggingRect)
    {
        if (Event.current.type == EventType.MouseUp) {
            m_Dragging = false;
        } else if (Event.current.type == EventType.MouseDown && draggingRect.Contains(Event.current.mousePosition)) {
            m_Dragging = true;
            m_DragStart = Event.current.mousePosition - m_Position;
            
            // Consumes the mouse-down so later GUI code in this pass does not also react to it.
            Event.current.Use();
        }
        if (m_Dragging) {
            m_Position = Event.current.mousePosition - m_DragStart;
        }
    }

    private void ViewOrder()
    {
        Rect area = new Rect(0f, 0f, Screen.width, Screen.height);

        // The same panel rectangle is the drag handle, so the whole form can be grabbed.
        Rect draggingRect = new Rect(m_Position.x, m_Position.y, Screen.width - 200*guiScale, Screen.height - 470*guiScale);
        area = new Rect(m_Position.x, m_Position.y, Screen.width - 200*guiScale, Screen.height - 470*guiScale);
        GUI.Box(area, string.Empty);
        // Centres a 400-wide header over the panel, labelled by the isBuy flag.
        GUI.Box(new Rect(area.x + area.width / 2 - 200, area.y - 4, 400, 80), isBuy ? "BUY" : "SELL", "headerOrder");


        // Fields run left to right on one row: each label is followed by a shifted x and a new
        // width for its text field.
        area.height = 30*guiScale;
        area.x += 20;
        area.y += 30;
        GUI.Label(area, "Qty");
        area.x += 40;
        area.width = 70;
        strQty = GUI.TextField(area, strQty);

        area.x += 90;
        GUI.Label(area, "Price");
        area.x += 50;
        area.width = 120;
        strPrice = GUI.TextField(area, strPrice);

        area.x += 130;
        GUI.Label(area, "Exp Time");
        area.x += 70;
        area.width = 70;
        strExpTime = GUI.TextField(area, strExpTime);
        area.x += 80;
        GUI.Label(area, "(hour)");
        area.y += 50 * guiScale;

        area.width = 150;

        // Centres the 150-wide button on one third of the panel width; with Screen.width 1200,
        // (1000 / 3) - 75 gives 258 before m_Position.x is added.
        area.x = ((Screen.width - 200 * guiScale) / 3 - 75) + m_Position.x;
        if (GUI.Button(area, new GUIContent("Submit"))) {
            int n = 0;
            // Assumes a card was chosen, since the form only opens from buttons drawn in
            // DrawOrderCommand.
            int cardNumber = clickedLastCard.GetComponent<BasicCard>().cardNumberAndSet;
            // Checks run in field order and stop at the first failure with a message, so no order
            // is built from partial input.
            if (strQty.Trim() == string.Empty) {
                HeaderMenu.ShowMessageOK("The quantity field can not be empty.");
                return;
            } else if (!int.TryParse(strQty, out n) || n < 0) {
                HeaderMenu.ShowMessageOK("Please enter a valid quantity.");
                return;
            }

            // For a sell, n counts down first by copies in the deck and then by copies in the
            // library; with qty 5, two in the deck and two in the library, 1 is left and the sale
            // is refused.
            if (!isBuy) {
                List<int> cs = GameManager.GetPlayerDeck().FindAll(
                    delegate(int o) { return o == cardNumber; }
                );
                // The library is only checked if the deck alone does not cover the quantity.
                n -= cs.Count;
                if (n > 0) {
                    cs = GameManager.GetPlayerLibrary().FindAll(
                        delegate(int o) { return o == cardNumber; }
                    );
                    n -= cs.Count;
                }

                if (n > 0) {
                    HeaderMenu.ShowMessageOK("The qty is greater than number of cards you have.");
                    return;
                }
            }

            // n is reused here for the price parse; the quantity is parsed again later from
            // strQty.
            if (strPrice.Trim() == string.Empty) {
                HeaderMenu.ShowMessageOK("The price field can not be empty.");
                return;
            } else if (!int.TryParse(strPrice, out n) || n < 0) {
                HeaderMenu.ShowMessageOK("Please enter a valid price.");
                return;
            }

            // A buy needs price times quantity gold, e.g. 5 at price 40 needs 200.
            if (isBuy && int.Parse(strPrice) * int.Parse(strQty) > GameManager.Instance.playerMoney) {
                HeaderMenu.ShowMessageOK("You do not have enough gold to buy this.");
                return;
            }

            // Expire time is parsed as decimal, so fractional hours are accepted.
            if (strExpTime.Trim() == string.Empty) {
                HeaderMenu.ShowMessageOK("The expire time field can not be empty.");
                return;
            } else {
                decimal d;
                if (!decimal.TryParse(strExpTime, out d)) {
                    HeaderMenu.ShowMessageOK("Please enter a valid expire time.");
                    return;
                }
            }
            // The card is identified by its number as a string, the same form the order lists
            // compare in DrawOrderCommand.
            Orderer o = new Orderer(GameManager.Instance.playerId, GameManager.Instance.playerName, cardNumber.ToString());
            o.qty = int.Parse(strQty);
            o.price = int.Parse(strPrice);
            o.expire = decimal.Parse(strExpTime);
            o.isBuy = isBuy;
            ICommand cmd = new OrderCommand(o);
            // Editing reuses the existing order's transactionID, so EditCommand replaces that
            // order instead of adding one.
            if (stt == State.EditCommand && currentPlayer != null) {
                o.transactionID = currentPlayer.transactionID;
                cmd = new EditCommand(o);
            }
            Invoker inv = new Invoker();
            inv.SetCommand(cmd);
            inv.Execute();
            // Clears the block before AfterOrder so the order buttons show again.
            blockedInput = false;
            AfterOrder();
        }

        // Places Cancel on two thirds of the panel width, using float division unlike Submit.
        area.x = ((Screen.width - 200 * guiScale) * 2f / 3f - 75f) + m_Position.x;
        if (GUI.Button(area, new GUIContent("Cancel"))) {
            stt = State.ViewCard;
            blockedInput = false;
        }

        // Drag runs after the fields and buttons, so those controls get a click before the panel
        // treats it as a drag start.
        Drag(draggingRect);
    }

    /// <summary>
    /// Starts Bid.Instance.GetOrderCommand as a coroutine, empties the form and returns to the card
    /// view, or to ViewBestPrices from the Buy and Sell states.
    /// </summary>
    private void AfterOrder()
    {
        CoroutineManager.Start(Bid.Instance.GetOrderCommand());
        strQty = string.Empty; strPrice = string.Empty; strExpTime = string.Empty;
        if (stt == State.Buy || stt == State.Sell)
            stt = State.ViewBestPrices;
        else
            stt = State.ViewCard;
    }
    /// <summary>
    /// Draws the order command.
    /// </summary>
    public void DrawOrderCommand()
    {
        // Only open orders (isDone false) for the shown card are listed.
        List<Orderer> buyers = Bid.Instance.listBuyer.FindAll(delegate(Orderer o) {
            return o.Card == clickedLastCard.GetComponent<BasicCard>().cardNumberAndSet.ToString() && !o.isDone;
        });

        GUILayout.BeginArea(new Rect(10*guiScale, 100*guiScale, Screen.width / 3, Screen.height - 100*guiScale));
        GUILayout.BeginVertical();
        // Both lists read and write scrollPosition, so scrolling one moves the other.
        scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();
        GUILayout.Label("Qty");
        foreach(Orderer o in buyers) {
            GUILayout.Label(o.qty.ToString(), GUILayout.Height(22*guiScale));
        }
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();
        GUILayout.Label("Price");
        foreach (Orderer o in buyers) {
            GUILayout.Label(o.price.ToString(), GUILayout.Height(22*guiScale));
        }
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndScrollView();
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();

        GUILayout.FlexibleSpace();
        GUILayout.EndArea();


        List<Orderer> sellers = Bid.Instance.listSeller.FindAll(delegate(Orderer o) {
            return o.Card == clickedLastCard.GetComponent<BasicCard>().cardNumberAndSet.ToString() && !o.isDone;
        });
        // The seller list sits at two thirds of the screen width, mirroring the buyer list on the
        // left third.
        GUILayout.BeginArea(new Rect(2*Screen.width / 3 + 30*guiScale, 100*guiScale, Screen.width / 3, Screen.height - 100*guiScale));
        GUILayout.BeginVertical();
        scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();
        GUILayout.Label("Qty");
        foreach (Orderer o in sellers) {
            GUILayout.Label(o.qty.ToString(), GUILayout.Height(22*guiScale));
        }
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();
        GUILayout.Label("Price");
        foreach (Orderer o in sellers) {
            GUILayout.Label(o.price.ToString(), GUILayout.Height(22*guiScale));
        }
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndScrollView();
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();

        GUILayout.FlexibleSpace();
        GUILayout.EndArea();
        // While a form is open, only the two lists are drawn.
        if (blockedInput)
            return;
        if (GUI.Button(new Rect(30*guiScale, Screen.height - 109*guiScale, 100, 50), new GUIContent("Order"))) {
            if (clickedLastCard != null) {
                // A player with a live sell order on this card may not place a buy order; a live
                // buy order leads to an offer to edit it instead.
                currentPlayer = Bid.Instance.listSeller.Find(delegate(Orderer o) {
                    return o.qty > 0 && o.Name == GameManager.Instance.playerName && o.Card == clickedLastCard.GetComponent<BasicCard>().cardNumberAndSet.ToString() && !o.isDone;
                });
                if (currentPlayer != null) {
                    HeaderMenu.ShowMessageOK("You are selling this card. You can not buy it now.");
                    return;
                }

                // currentPlayer keeps the matched order so the EditCommand callback can load it.
                currentPlayer = Bid.Instance.listBuyer.Find(delegate(Orderer o) {
                    return o.qty > 0 && o.Name == GameManager.Instance.playerName && o.Card == clickedLastCard.GetComponent<BasicCard>().cardNumberAndSet.ToString() && !o.isDone;
                });
                if (currentPlayer != null) {
                    HeaderMenu.ShowMessageOKCancel("You are buying this card. Do you want to edit the order?",EditCommand);
                    return;
                }
            }
            // No conflicting order was found: open the buy form.
            stt = State.BuyWithCard;
            isBuy = true;
            blockedInput = true;
        }

        // Mirrors the Order button with the buyer and seller checks swapped.
        if (GUI.Button(new Rect(Screen.width - 190*guiScale, Screen.height - 109*guiScale, 100, 50), new GUIContent("Sell Order"))) {
            if (clickedLastCard != null) {
                currentPlayer = Bid.Instance.listBuyer.Find(delegate(Orderer o) {
                    return o.qty > 0 && o.Name == GameManager.Instance.playerName && o.Card == clickedLastCard.GetComponent<BasicCard>().cardNumberAndSet.ToString() && !o.isDone;
                });
                if (currentPlayer != null) {
                    HeaderMenu.ShowMessageOK("You are buying this card. You can not sell it now.");
                    return;
                }

                currentPlayer = Bid.Instance.listSeller.Find(delegate(Orderer o) {
                    return o.qty > 0 && o.Name == GameManager.Instance.playerName && o.Card == clickedLastCard.GetComponent<BasicCard>().cardNumberAndSet.ToString() && !o.isDone;
                });
                if (currentPlayer != null) {
                    HeaderMenu.ShowMessageOKCancel("You are selling this card. Do you want edit the order?",EditCommand);
                    return;
                }
            }
            stt = State.SellWithCard;
            isBuy = false;
            blockedInput = true;
        }
    }
    /// <summary>
    /// The player's own order found by the last Order or Sell Order click, or null.
    /// </summary>
    private Orderer currentPlayer;
    /// <summary>
    /// Runs when the edit prompt is confirmed, filling the form from the existing order.
    /// </summary>
    private void EditCommand()
    {
        if (currentPlayer != null) {
            strQty = currentPlayer.qty.ToString();
            strPrice = currentPlayer.price.ToString();
            strExpTime = currentPlayer.expire.ToString();
            // The side is chosen by which list holds the order.
            isBuy = Bid.Instance.listBuyer.Contains(currentPlayer);
            stt = State.EditCommand;
        }
    }

    /// <summary>
    /// Redraws the current page, enters ViewCard and unblocks input.
    /// </summary>
    public void DrawCards()
    {
        DrawCards(currentPage);
        stt = State.ViewCard;
        blockedInput = false;
    }
    /// <summary>
    /// Destroys every spawned card and empties the list without changing the page or state.
    /// </summary>
    public void DestroyCards()
    {
        for(int i=0; i<cards.Count; ++i) {
            UnityEngine.Object.Destroy(cards[i]);
        }
        cards.Clear();
        blockedInput = false;
    }
    /// <summary>
    /// Draws the cards.
    /// </summary>
    /// <param name="indexPage">Index page.</param>
    private void DrawCards(int indexPage)
    {
        // Hands the previous page's objects to BasicCardObjectFactory.DeleteObject before building
        // the new page.
        for (int i = 0; i < cards.Count;++i) {
            BasicCardObjectFactory.DeleteObject(cards[i]);
        }
        cards.Clear();
        currentPage = indexPage;
        // After the first fill, later calls only add card numbers from open orders that parse as
        // integers and are not yet in store.
        if (store == null) {
            store = new List<int>();
            for (int i = 1; i <= 200; ++i) {
                store.Add(i);
            }
        } else {
            foreach (Orderer o in Bid.Instance.listBuyer) {
                int n = 0;
                if (int.TryParse(o.Card, out n) && !store.Contains(n))
                    store.Add(n);
            }
            foreach (Orderer o in Bid.Instance.listSeller) {
                int n = 0;
                if (int.TryParse(o.Card, out n) && !store.Contains(n))
                    store.Add(n);
            }
        }
        // Gives the last zero-based page index: 200 entries yield 200 / 15 = 13, and 15 entries
        // yield 0 because the count divides evenly.
        maxPage = store.Count%MAX_CARD_PER_PAGE==0?store.Count / MAX_CARD_PER_PAGE-1:store.Count/ MAX_CARD_PER_PAGE;
        int min = indexPage * MAX_CARD_PER_PAGE;
        // The 3 by 5 loop below places at most 15 entries; on page 13 of 200, min is 195 and max
        // is 200, so 5 cards appear.
        int max = min + MAX_CARD_PER_PAGE <= store.Count ? min + MAX_CARD_PER_PAGE + 1 : store.Count;

        // Rows i = 1 to 3 give z of -70, -10 and 50; columns j = 0 to 4 give x from 80 down to
        // -80.
        for (int i = 1; i <= 3; ++i) {
            for (int j = 0; j <= 4; ++j){
                if (min < max) {
                    GameObject card;
                    // A card with more than one copy in MerchantInventory gets a second object,
                    // offset slightly to look like a stack.
                    int k = 1;
                    if (GameManager.MerchantInventory(store[min]) > 1)
                        k = 2;

                    for (int h = 0; h < k; ++h) {

                        card = BasicCardObjectFactory.GetObject();
                        card.GetComponent<UIDragCard>().enabled = false;
                        // Each extra copy (h = 1) is shifted 2 on x and z and 1 lower on y.
                        card.gameObject.transform.position =
                                new Vector3(80 - j * 40 - h*2, 1f-h*1f, -130 + (i * 60) - h*2);

                        
                        BasicCard c = card.GetComponent<BasicCard>();
                        c.SetCard(store[min]);
                        c.SetManager(gameObject);
                        cards.Add(card);
                    }

                    min++;
                }
            }
        }
    }
    
    /// <summary>
    /// Draws the buttons.
    /// </summary>
    private void DrawButtons()
    {
        // Arrow strips 25 wide and 250 tall, vertically centred at each screen edge.
        Rect rectLeft = new Rect(45*guiScale, Screen.height / 2 - 125*guiScale, 25*guiScale, 250*guiScale);
        Rect rectRight = new Rect(Screen.width - 45*guiScale - 25*guiScale, Screen.height / 2 - 125*guiScale, 25*guiScale, 250*guiScale);
        // On these screen sizes the strip height is derived from the screen height and the strips
        // are re-centred.
        if (Screen.width == 480 || Screen.width == 960 || (guiScale == 2 && Screen.height < 768)) {
            rectLeft.height = 480*guiScale - Screen.height / 2 - 150*guiScale;
            rectLeft.y = (Screen.height - rectLeft.height) / 2;
            rectRight.height = rectLeft.height;
            rectRight.y = rectLeft.y;
        }
        GUIStyle stretch = new GUIStyle();
        stretch.stretchHeight = true;
        stretch.stretchWidth = true;
        // Setting GUI.skin to null makes IMGUI use its default skin for the arrows.
        GUI.skin = null;

        // The first page shows only ">", middle pages show both arrows, and the last page shows
        // only "<"; with maxPage 0 none appear.
        if (currentPage == 0 && maxPage >= 1) {
            if (GUI.Button(rectRight, ">","button_box_arial") && !blockedInput) {
                currentPage++;
                DrawCards(currentPage);
            }
        } else if (currentPage < maxPage&&currentPage>0) {
            if (GUI.Button(rectLeft, "<", "button_box_arial") && !blockedInput) {
                currentPage--;
                DrawCards(currentPage);
            }

            if (GUI.Button(rectRight, ">", "button_box_arial") && !blockedInput) {

                currentPage++;
                DrawCards(currentPage);
            }
        } else if (currentPage == maxPage&&currentPage>0) {
            if (GUI.Button(rectLeft, "<", "button_box_arial") && !blockedInput) {
                currentPage--;
                DrawCards(currentPage);
            } 
        }
    }

    /// <summary>
    /// Raises the mouse up event.
    /// </summary>
    /// <param name="card">Card.</param>
    public void OnMouseUp(GameObject card)
    {
        // Card clicks are ignored while a form is open.
        if (blockedInput)
            return;
        CoroutineManager.Start(MoveCard(card));
    }
    /// <summary>
    /// The first click shows a card; clicking the shown card again sends it back and rebuilds the
    /// page.
    /// </summary>
    private System.Collections.IEnumerator MoveCard(GameObject card)
    {
        if (isShowCard == false) {
            // A click while the card is still tweening does not move it, but isShowCard is still
            // set.
            if (!sTween.IsMoving(card)) {
                firstPosition = card.transform.position;
                card.transform.parent = Camera.main.transform;
                sTween.moveTo(card, 0.5f, 0, CameraControl.GetShowCardPos());
                // Iterates backwards so RemoveAt does not skip the next entry.
                for (int i = cards.Count-1; i >=0 ; --i) {
                    if (card != cards[i]) {
                        UnityEngine.Object.Destroy(cards[i]);
                        cards.RemoveAt(i);
                    }
                }

                // Destroys the card shown last time before replacing it.
                if (clickedLastCard != null) {
                    UnityEngine.Object.Destroy(clickedLastCard);
                }
                clickedLastCard = card;
                Debug.Log(clickedLastCard.GetComponent<BasicCard>().cardNumberAndSet);
            }
            isShowCard = true;

        } else if (clickedLastCard == card) {
            // Clicking any card other than the shown one does nothing here.
            if (!sTween.IsMoving(card)) {
                card.transform.parent = null;
                sTween.moveTo(card, 0.5f, 0, firstPosition);
                yield return 0.3f;
                // Rebuilding the page restores the cards destroyed when this one was shown.
                DrawCards(currentPage);
            }
            isShowCard = false;
        }
        yield return null;
    }
}
