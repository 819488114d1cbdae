/*
 * Shows the cards in Merchant.openPackCards as a paged grid of up to fifteen card objects, and
 * lets the player turn each card face up or reveal a whole page at once. DrawCards rebuilds a page
 * from the factory and reads Merchant.openPackViewed to choose each card's facing. The button,
 * swipe and mouse handlers either change currentPage or tween single cards.
 * Merchant.openPackViewed is shared with the pack data and indexed as page times fifteen plus
 * slot. blockedInput is set while a card is held before the camera, and reveals start a rarity
 * notification that Update counts down and OnGUI fades.
 */
using System.Collections.Generic;
using UnityEngine;

public class OpenPackManager
{
    /// <summary>
    /// Three rows of five slots, so pack entry i sits on page i / 15: entry 32 is page 2, slot 2.
    /// </summary>
    private const int MAX_CARD_PER_PAGE = 15;
    /// <summary>
    /// Seconds a rarity notification stays up; OnGUI fades it in over the first quarter and out
    /// over the last.
    /// </summary>
    private const float NOTIFY_TIME = 2f;

    /// <summary>
    /// Card objects of the current page in placement order, so slot i matches pack entry i +
    /// currentPage * MAX_CARD_PER_PAGE.
    /// </summary>
    private List<GameObject> cards = new List<GameObject>();
    private List<int> buttonIndex = new List<int>();
    /// <summary>
    /// Object handed to each card through SetManager.
    /// </summary>
    private GameObject gameObject;
    /// <summary>
    /// The card now held before the camera; while input is blocked, only a click on this same card
    /// sends it back.
    /// </summary>
    private GameObject clickedLastCard;
    private int currentPage;
    private int maxPage;
    /// <summary>
    /// True from the moment a card is lifted to the camera until it is returned; page buttons,
    /// swipes and clicks on other cards do nothing while it is set.
    /// </summary>
    private bool blockedInput;
    private bool isDrugged;

    /// <summary>
    /// Grid position of the lifted card, used as the target when it is tweened back.
    /// </summary>
    private Vector3 firstPosition = new Vector3(0, 0, 0);
    private string notificationMsg = string.Empty;
    /// <summary>
    /// Seconds left on the notification; zero means none is shown.
    /// </summary>
    private float notificationCountdown = 0f;

    /// <summary>
    /// Draws page 0 at once, so Merchant.openPackCards and Merchant.openPackViewed must already
    /// hold the pack when the manager is built.
    /// </summary>
    public OpenPackManager(GameObject _gameObject)
    {
        gameObject = _gameObject;
        currentPage = 0;
        DrawCards(currentPage);
    }

    /// <summary>
    /// Rebuilds the grid for one page: old card objects go back to the factory, then up to fifteen
    /// pack entries starting at indexPage * 15 are placed row by row, and maxPage is recomputed
    /// from the pack size. indexPage is not range-checked here; the shown callers check it against
    /// 0 and maxPage first.
    /// </summary>
    public void DrawCards(int indexPage)
    {
        // Clear for push cards
        for (int i = 0; i < cards.Count; i++)
        {
            BasicCardObjectFactory.DeleteObject(cards[i]);
        }
        cards.Clear();
        buttonIndex.Clear();

        // Draw Card on Page
        currentPage = indexPage;
        int startIndex = currentPage * MAX_CARD_PER_PAGE;
        int endIndex = Merchant.openPackCards.Count;

        for (int y = 1; y <= 3; y++)
        {
            // A pack of exactly five cards skips the first row, so its one row is drawn in the
            // middle (y = 2).
            if (Merchant.openPackCards.Count == 5 && y == 1)
                y++;

            for (int x = 0; x <= 4; x++)
            {
                // Placement stops when the pack runs out, leaving the rest of the last page empty.
                if (startIndex < endIndex)
                {
                    int z = 0;

                    GameObject card = BasicCardObjectFactory.GetObject();
                    card.GetComponent<UIDragCard>().enabled = false;
                    // Columns run right to left and rows front to back: slot x = 0, y = 1 lands at
                    // (80, 1, -70), and x = 4, y = 3 at (-80, 1, 50).
                    card.gameObject.transform.position = new Vector3(80 - x * 40 - z * 2, 1 - z * 1, -130 + y * 60 - z * 2);
                    // Unviewed cards are turned 180 degrees about Z with zero time values, while
                    // viewed cards are set to identity rotation directly.
                    if (!Merchant.openPackViewed[startIndex])
                        sTween.rotateTo(card.gameObject, 0, 0, new Vector3(0, 0, 180));
                    else
                        card.gameObject.transform.localRotation = Quaternion.identity;

                    BasicCard basicCard = card.GetComponent<BasicCard>();
                    basicCard.SetCard(Merchant.openPackCards[startIndex]);
                    basicCard.SetManager(gameObject);

                    cards.Add(card);
                    startIndex++;
                }
            }
        }

        // Max Page
        maxPage = 0;
        // Last page index from the pack size: 16 to 30 cards give 1, 31 to 45 give 2, and so on up
        // to 6 above 90; fifteen or fewer cards give only page 0. With 40 cards, pages 0 to 2
        // exist and page 2 shows entries 30 to 39.
        if (Merchant.openPackCards.Count > 90) maxPage = 6;
        else if (Merchant.openPackCards.Count > 75) maxPage = 5;
        else if (Merchant.openPackCards.Count > 60) maxPage = 4;
        else if (Merchant.openPackCards.Count > 45) maxPage = 3;
        else if (Merchant.openPackCards.Count > 30) maxPage = 2;
        else if (Merchant.openPackCards.Count > MAX_CARD_PER_PAGE) maxPage = 1;
    }

    /// <summary>
    /// Immediate-mode GUI, so it must run from OnGUI every frame; the arrows are still drawn while
    /// a card is held, but their clicks are ignored.
    /// </summary>
    private void DrawButtons()
    {
        // Button Size
        int scale = GameManager.GetGUIScale();
        // Each arrow is 25 by 250 units times the GUI scale, centred vertically and inset 45 units
        // from its side.
        Rect buttonLeft = new Rect(45 * scale, Screen.height / 2 - 125 * scale, 25 * scale, 250 * scale);
        Rect buttonRight = new Rect(Screen.width - 45 * scale - 25 * scale, Screen.height / 2 - 125 * scale, 25 * scale, 250 * scale);

        // At these two widths the height is recomputed and recentred: with scale 1 and a
        // 320-pixel-tall screen it becomes 480 - 160 - 150 = 170, placed at y = 75.
        if (Screen.width == 480 || Screen.width == 960)
        {
            buttonLeft.height = (480 * scale) - (Screen.height / 2) - (150 * scale);
            buttonLeft.y = (Screen.height - buttonLeft.height) / 2;
            buttonRight.height = buttonLeft.height;
            buttonRight.y = buttonLeft.y;
        }

        GUIStyle style = new GUIStyle();
        style.stretchHeight = true;
        style.stretchWidth = true;

        // Page 0 shows only the right arrow, middle pages show both, and the last page shows only
        // the left; with maxPage 0 no arrow is drawn.
        if (currentPage == 0 && maxPage >= 1)
        {
            if (GUI.Button(buttonRight, ">", "button_box_arial") && !blockedInput)
            {
                currentPage++;
                DrawCards(currentPage);
            }
        }
        else if (currentPage < maxPage && currentPage > 0)
        {
            if (GUI.Button(buttonLeft, "<", "button_box_arial") && !blockedInput)
            {
                currentPage--;
                DrawCards(currentPage);
            }

            if (GUI.Button(buttonRight, ">", "button_box_arial") && !blockedInput)
            {
                currentPage++;
                DrawCards(currentPage);
            }
        }
        else if (currentPage == maxPage && currentPage > 0)
        {
            if (GUI.Button(buttonLeft, "<", "button_box_arial") && !blockedInput)
            {
                currentPage--;
                DrawCards(currentPage);
            }
        }
    }

    /// <summary>
    /// Counts the notification down by frame time and clears the message at zero; it has to run
    /// every frame for the notification to end.
    /// </summary>
    public void Update()
    {
        if (notificationCountdown > 0f)
        {
            notificationCountdown -= Time.deltaTime;

            if (notificationCountdown <= 0)
            {
                notificationMsg = string.Empty;
                notificationCountdown = 0;
            }
        }
    }

    public void OnGUI()
    {
        // While the header menu blocks other GUI, nothing is drawn, not even the page arrows.
        if (!HeaderMenu.CanDrawOtherGUI())
            return;

        GameManager.GetNewGUISkin();

        DrawButtons();

        int scale = GameManager.GetGUIScale();
        if (notificationCountdown > 0f)
        {
            Rect rNotification = new Rect();
            rNotification.width = 480 * scale;
            rNotification.height = 48 * scale;
            rNotification.x = (Screen.width - rNotification.width) / 2;
            rNotification.y = 50 * scale;
            if (Screen.width == 1024)
            {
                rNotification.y += 50;
            }

            float cAlphaTxt = 1f;
            // Fade-in over the first quarter: with NOTIFY_TIME 2 and 1.75 seconds left, alpha is
            // (2 - 1.75) / 0.5 = 0.5.
            if (notificationCountdown > NOTIFY_TIME * 0.75f)
            {
                cAlphaTxt = Mathf.Lerp(0f, 1f, (NOTIFY_TIME - notificationCountdown) / (NOTIFY_TIME * 0.25f));
            }
            else if (notificationCountdown < NOTIFY_TIME * 0.25f)
            {
                // Fade-out over the last quarter: with 0.25 seconds left, alpha is (0.5 - 0.25) /
                // 0.5 = 0.5, reaching 0 as the countdown ends.
                cAlphaTxt = Mathf.Lerp(1f, 0f, (NOTIFY_TIME * 0.25f - notificationCountdown) / (NOTIFY_TIME * 0.25f));
            }

            // The tint depends on the message; messages not matched here, such as "Foil", keep the
            // current GUI.color, so cAlphaTxt is not applied to them.
            if (notificationMsg == "Uncommon" || notificationMsg == "Hero")
            {
                GUI.color = new Color(0.11764706f, 1, 0, cAlphaTxt);
            }
            else if (notificationMsg == "Rare" || notificationMsg == "Card Sleeves")
            {
                GUI.color = new Color(0, 0.5f, 1, cAlphaTxt);
            }
            else if (notificationMsg == "Epic")
            {
                GUI.color = new Color(0.6901961f, 0.28235295f, 0.972549f, cAlphaTxt);
            }
            else if (notificationMsg == "Legendary")
            {
                GUI.color = new Color(1, 0.68235296f, 0, cAlphaTxt);
            }
            GUI.DrawTexture(rNotification, HeaderMenu.Instance.notificationBG);

            // Alignment is restored and GUI.color reset to opaque white afterwards, so later GUI
            // code is neither re-aligned nor tinted.
            TextAnchor oldAlign = GUI.skin.label.alignment;
            GUI.skin.label.alignment = TextAnchor.MiddleCenter;
            GUI.Label(rNotification, notificationMsg, "text");
            GUI.skin.label.alignment = oldAlign;
            GUI.color = new Color(1f, 1f, 1f, 1);
        }
    }

    /// <summary>
    /// Hover, press and drag hooks are empty; only OnMouseUp acts on cards.
    /// </summary>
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
    /// A release does one of three things: lift an idle card to the camera and reveal it, send the
    /// lifted card back, or return a dragged card to firstPosition.
    /// </summary>
    public void OnMouseUp(GameObject card)
    {
        Debug.Log("OnMouseUp " + card.name);

        if (!blockedInput && !isDrugged)
        {
            // A card still finishing an earlier tween is ignored, so firstPosition is never taken
            // from a position partway through a move.
            if (!sTween.IsMoving(card))
            {
                // Save first position
                firstPosition = card.transform.position;

                // Set parent camera
                card.transform.parent = Camera.main.transform;

                // View position
                Vector3 viewPosition = CameraControl.GetShowCardPos(null);

                // View Card
                sTween.moveTo(card, 0.5f, 0f, viewPosition);

                // Block Input
                blockedInput = true;
                clickedLastCard = card;

                // Notify Rarity and Set Card Viewed
                int cardIndex = cards.IndexOf(card);
                // A card missing from the page list (IndexOf gives -1) is still lifted, but it is
                // not marked viewed and triggers no notification.
                if (cardIndex >= 0)
                {
                    BasicCard bCard = card.GetComponent<BasicCard>();
                    string currRarity = GetRarityName(bCard.cardNumberAndSet);
                    // An empty rarity, such as a base-set number missing from the table, leaves
                    // any current notification unchanged.
                    if (currRarity != string.Empty)
                    {
                        notificationMsg = currRarity;
                        notificationCountdown = NOTIFY_TIME;
                    }
                    // Marks the pack entry viewed, so later redraws of this page show it upright;
                    // slot 3 on page 1 marks entry 18.
                    Merchant.openPackViewed[cardIndex + currentPage * MAX_CARD_PER_PAGE] = true;

                    // Rotate Side
                    CardNumberInfo cardInfo = new CardNumberInfo(bCard.cardNumberAndSet);
                    // Location cards are turned to (0, 270, 90) instead of (90, 180, 0) when shown
                    // up close.
                    if (cardInfo.cardType == CardTypeEnum.Location)
                        sTween.rotateTo(card, 0.5f, 0f, new Vector3(0, 270, 270 - 180));
                    else
                        sTween.rotateTo(card, 0.5f, 0f, new Vector3(90, 180, 0));
                }
                else
                {
                    sTween.rotateTo(card, 0.5f, 0f, new Vector3(90, 180, 0));
                }
            }
        }
        else if (blockedInput && clickedLastCard == card)
        {
            // Only the lifted card responds here, and only once its lifting tween has finished.
            if (!sTween.IsMoving(card))
            {
                // Detach from camera
                card.transform.parent = null;

                // Return to origin
                sTween.moveTo(card, 0.5f, 0f, firstPosition);
                // Rotation zero matches the identity rotation that DrawCards gives viewed cards.
                sTween.rotateTo(card, 0.5f, 0f, new Vector3(0, 0, 0));

                // Unblock Input
                blockedInput = false;
            }
        }
        else if (!blockedInput && isDrugged)
        {
            // Return to origin drug card
            sTween.moveTo(card, 0.5f, 0f, firstPosition);
            sTween.rotateTo(card, 0.5f, 0f, new Vector3(0, 0, 0));
        }

        // Drag state is cleared on every release, whichever branch ran.
        isDrugged = false;
    }

    /// <summary>
    /// Swiping left moves to the next page and swiping right to the previous, bounded by maxPage
    /// and 0, and both are ignored while a card is held.
    /// </summary>
    public void OnSwipeLeft(float y)
    {
        if (!blockedInput)
        {
            if (currentPage < maxPage)
            {
                currentPage++;
                DrawCards(currentPage);
            }
        }
    }

    public void OnSwipeRight(float y)
    {
        if (!blockedInput)
        {
            if (currentPage > 0)
            {
                currentPage--;
                DrawCards(currentPage);
            }
        }
    }

    /// <summary>
    /// Play(true) restarts at page 0; Play(false) returns every card object to the factory and
    /// clears blockedInput, so input works again next time.
    /// </summary>
    public void Play(bool isPlay)
    {
        if (isPlay)
        {
            currentPage = 0;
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

    /// <summary>
    /// Decides whether checkRarity outranks curRarity in the chain Uncommon, Hero, Rare, Epic,
    /// Foil, Legendary; an empty checkRarity never wins and an empty curRarity always loses.
    /// Uncommon and Hero lose to any other non-empty name, "Alternate Art" included, while Rare and
    /// above lose only to the higher names listed, and a current name outside the chain never
    /// loses.
    /// </summary>
    private bool IsBetterRarity(string curRarity, string checkRarity)
    {
        if (checkRarity == string.Empty)
            return false;

        if (curRarity == string.Empty)
            return true;

        if (curRarity == checkRarity)
            return false;

        if (curRarity == "Uncommon")
        {
            if (checkRarity != "Uncommon")
                return true;
        }
        else if (curRarity == "Hero")
        {
            if (checkRarity == "Uncommon")
            {
                return false;
            }
            else
                return true;
        }
        else if (curRarity == "Rare")
        {
            // Rare followed by Hero keeps Rare, while Hero followed by Rare moves to Rare.
            if (checkRarity == "Epic" || checkRarity == "Foil" || checkRarity == "Legendary")
                return true;
            return false;
        }
        else if (curRarity == "Epic")
        {
            if (checkRarity == "Foil" || checkRarity == "Legendary")
                return true;
            return false;
        }
        else if (curRarity == "Foil")
        {
            if (checkRarity == "Legendary")
                return true;
            return false;
        }
        else if (curRarity == "Legendary")
        {
            return false;
        }
        return false;
    }

    /// <summary>
    /// Turns every unviewed card on the current page upright, marks it viewed, and shows one
    /// notification for the best rarity among them by IsBetterRarity; cards already viewed are
    /// skipped and do not count. Revealing Uncommon, Epic and Rare cards shows "Epic".
    /// </summary>
    public void RevealAll()
    {
        Debug.Log("RevealAll");

        string revealRarity = string.Empty;

        for (int i = 0; i < cards.Count; i++)
        {
            int viewedIndex = i + currentPage * MAX_CARD_PER_PAGE;
            if (!Merchant.openPackViewed[viewedIndex])
            {
                GameObject card = cards[i];
                sTween.rotateTo(card, 0.5f, 0f, new Vector3(0, 0, 0));
                int cardIndex = cards.IndexOf(card);
                if (cardIndex >= 0)
                {
                    // Notify Rarity and Set Card Viewed
                    BasicCard bCard = card.GetComponent<BasicCard>();
                    string currRarity = GetRarityName(bCard.cardNumberAndSet);
                    if (IsBetterRarity(revealRarity, currRarity))
                        revealRarity = currRarity;
                }
                Merchant.openPackViewed[viewedIndex] = true;
            }
            else
                continue;
        }

        // If nothing new was revealed or no name was found, the current notification is left
        // alone.
        if (revealRarity != string.Empty)
        {
            notificationMsg = revealRarity;
            notificationCountdown = NOTIFY_TIME;
        }
    }

    /// <summary>
    /// Maps a combined card number to a display name by range: 540000 and up gives "Playmat",
    /// 510000 and up "Card Sleeves"; from 30000, 20000 and 10000 the Lands, Fates and Prophecies
    /// sets begin, and numbers below 10000 use the table below. In each set a remainder of 2000 or
    /// more gives "Alternate Art", 1000 or more "Foil", and anything lower gives the card's rarity,
    /// or empty for a rarity not matched.
    /// </summary>
    public static string GetRarityName(int cardnoAndSet)
    {
        if (cardnoAndSet >= 540000)
            return "Playmat";
        if (cardnoAndSet >= 510000)
            return "Card Sleeves";

        if (cardnoAndSet >= 30000)
        {
            // For example, 31005 leaves 1005 and returns "Foil", while 30150 leaves 150, which is
            // looked up in CardSet.Lands.
            cardnoAndSet -= 30000;

            if (cardnoAndSet >= 2000)
                return "Alternate Art";
            if (cardnoAndSet >= 1000)
                return "Foil";

            QuasaRelCard card = new QuasaRelCard(cardnoAndSet, CardSet.Lands, 0);
            if (card.rarity == RarityEnum.Uncommon)
            {
                return "Uncommon";
            }
            else if (card.rarity == RarityEnum.Hero)
            {
                return "Hero";
            }
            else if (card.rarity == RarityEnum.Rare)
            {
                return "Rare";
            }
            else if (card.rarity == RarityEnum.Epic)
            {
                return "Epic";
            }
            else if (card.rarity == RarityEnum.Legendary)
            {
                return "Legendary";
            }
            return string.Empty;
        }
        else if (cardnoAndSet >= 20000)
        {
            cardnoAndSet -= 20000;

            if (cardnoAndSet >= 2000)
                return "Alternate Art";
            if (cardnoAndSet >= 1000)
                return "Foil";

            QuasaRelCard card = new QuasaRelCard(cardnoAndSet, CardSet.Fates, 0);
            if (card.rarity == RarityEnum.Uncommon)
            {
                return "Uncommon";
            }
            else if (card.rarity == RarityEnum.Hero)
            {
                return "Hero";
            }
            else if (card.rarity == RarityEnum.Rare)
            {
                return "Rare";
            }
            else if (card.rarity == RarityEnum.Epic)
            {
                return "Epic";
            }
            else if (card.rarity == RarityEnum.Legendary)
            {
                return "Legendary";
            }
            return string.Empty;
        }
        else if (cardnoAndSet >= 10000)
        {
            cardnoAndSet -= 10000;

            if (cardnoAndSet >= 2000)
                return "Alternate Art";
            if (cardnoAndSet >= 1000)
                return "Foil";

            QuasaRelCard card = new QuasaRelCard(cardnoAndSet, CardSet.Prophecies, 0);
            if (card.rarity == RarityEnum.Uncommon)
            {
                return "Uncommon";
            }
            else if (card.rarity == RarityEnum.Hero)
            {
                return "Hero";
            }
            else if (card.rarity == RarityEnum.Rare)
            {
                return "Rare";
            }
            else if (card.rarity == RarityEnum.Epic)
            {
                return "Epic";
            }
            else if (card.rarity == RarityEnum.Legendary)
            {
                return "Legendary";
            }
            return string.Empty;
        }

        if (cardnoAndSet >= 2000)
            return "Alternate Art";
        if (cardnoAndSet >= 1000)
            return "Foil";
        // Numbers of 20 or below are all "Hero"; numbers 21 to 200 come from the switch, and any
        // number not listed there returns empty.
        if (cardnoAndSet <= 20)
            return "Hero";

        switch (cardnoAndSet)
        {
            case 21:
            case 24:
            case 28:
            case 29:
            case 31:
            case 32:
            case 34:
            case 36:
            case 37:
            case 45:
            case 46:
            case 49:
            case 50:
            case 52:
            case 53:
            case 54:
            case 55:
            case 56:
            case 62:
            case 68:
            case 77:
            case 78:
            case 84:
            case 85:
            case 93:
            case 98:
            case 105:
            case 107:
            case 117:
            case 118:
            case 121:
            case 126:
            case 137:
            case 138:
            case 141:
            case 149:
            case 158:
            case 171:
            case 172:
            case 173:
            case 174:
            case 188:
            case 191:
            case 192:
            case 196:
                return "Uncommon";
            case 35:
            case 38:
            case 39:
            case 57:
            case 58:
            case 59:
            case 140:
            case 150:
            case 156:
            case 157:
            case 160:
            case 161:
            case 162:
            case 163:
            case 166:
            case 167:
            case 168:
            case 169:
            case 170:
            case 175:
            case 176:
            case 177:
            case 178:
            case 181:
            case 183:
            case 184:
            case 186:
            case 187:
            case 189:
            case 190:
            case 193:
            case 194:
            case 195:
            case 197:
            case 198:
                return "Rare";
            case 40:
            case 60:
            case 164:
            case 165:
            case 179:
            case 180:
            case 182:
            case 185:
            case 199:
            case 200:
                return "Epic";
            default:
                return string.Empty;
        }
    }
}
