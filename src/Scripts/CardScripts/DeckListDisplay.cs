/*
 * Shows a deck's cards four at a time as an overlay. ShowDeck, or the card overload of
 * DeckToDisplay, copies the deck into deckCard. DeckToDisplay(int) pulls the visible window out of
 * the GameModel deck into displayCard and returns the other cards, and UpdateMat raises or lowers
 * the deck's scene object. OnGUI draws NEXT, PREV and DONE buttons that move the window or finish
 * a cast ability, and CloseDeck returns every copied card. All state is static and shared by every
 * instance; Start resets it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DeckListDisplay : MonoBehaviour
{
    protected static Gameplay game;

    private static GameObject Deck;

    //Display 4 cards at a time starting from bottom the largenumber
    private static List<QuasaRelCard> deckCard = new List<QuasaRelCard>();
    /// <summary>
    /// Cards pulled out of the GameModel deck for display, four at most; CanClick checks clicks
    /// against this list.
    /// </summary>
    public static List<QuasaRelCard> displayCard = new List<QuasaRelCard>();

    public static QuasaRelCard abilityCard = null;
    /// <summary>
    /// Copy of the model's highlighted cards, taken at each DeckToDisplay(int) call and written
    /// back to the model while the game is in the target state.
    /// </summary>
    public static List<QuasaRelCard> savedHighlightedCards = new List<QuasaRelCard>();
    /// <summary>
    /// Set by DeckToDisplay(QuasaRelCard) and cleared by the next OnGUI pass, which then rebuilds
    /// the display.
    /// </summary>
    private static bool isSelect = false;
    public static QuasaRelCard targetedCard = null;

    /// <summary>
    /// Index in deckCard of the top shown card; the window runs downward from it. It starts at
    /// deckCard.Count - 1 and, with four or more cards, never goes below 3.
    /// </summary>
    private static int firstDisplayCard;
    /// <summary>
    /// Side remembered for UpdateMat's lowered position.
    /// </summary>
    private static int cardSide;
    public static int side;

    /// <summary>
    /// True while a card is clicked; OnGUI hides the deck buttons while it is set.
    /// </summary>
    private bool isShowingCard;
    public static bool isShowingDeck;

    private int guiScale;

    // Use this for initialization
    void Start()
    {
        Deck = null;
        deckCard = new List<QuasaRelCard>();
        displayCard = new List<QuasaRelCard>();
        firstDisplayCard = 0;
        cardSide = 0;
        isShowingDeck = false;
    } // end Start

    // Update is called once per frame
    void Update()
    {
        // Gameplay.Instance is fetched lazily, and the frame is skipped while it is still null.
        if (game == null)
        {
            game = Gameplay.Instance;
        }

        if (game == null)
        {
            return;
        }

        QuasaRelCard card = game.clickedCard;

        guiScale = GameManager.GetGUIScale();

        if (card != null)
        {
            isShowingCard = true;
        }
        // The flag is only cleared while the deck is open; otherwise it keeps its last value.
        if (isShowingDeck && card == null)
        {
            isShowingCard = false;
        }
    } // end Update

    public void OnGUI()
    {
        GameManager.GetNewGUISkin();

        if (game == null)
        {
            return;
        }
        else if (game.blockedInput == true || game.blockedInputCountdown > 0f)
        {
            return;
        }

        // A pending select rebuilds the copy from the player's deck (GetDeck) and opens at its
        // last card, the same way ShowDeck does.
        if (isSelect)
        {
            isSelect = false;
            deckCard.Clear();
            cardSide = side;
            Deck = GameObject.Find("GraveyardDisplay");
            for (int i = 0; i < GameModel.DeckCount(); i++)
            {
                deckCard.Add(GameModel.GetDeck(i));
            }
            firstDisplayCard = deckCard.Count - 1;
            DeckToDisplay(firstDisplayCard);
            game.UpdateHand();
            UpdateMat(1);

            // In the target state, the model's highlights are replaced by the copy saved before
            // the cards were pulled, then redrawn.
            if (GameModel.CurGameState() == GameState.GameStateType.target)
            {
                GameModel.gameData.highlightedCards.Clear();
                for (int i = 0; i < savedHighlightedCards.Count; i++)
                {
                    GameModel.gameData.highlightedCards.Add(savedHighlightedCards[i]);
                }
                game.DrawHighlightedCards();
            }
        }

        if (isShowingDeck && !isShowingCard)
        {
            Rect doneButton = new Rect(Screen.width - 115 * guiScale, Screen.height * 3f / 4f, 115 * guiScale, 35 * guiScale);
            Rect nextButton = new Rect(Screen.width / 2f, Screen.height * 3f / 4f, 115 * guiScale, 35 * guiScale);
            Rect prevButton = new Rect(Screen.width / 2f - nextButton.width, Screen.height * 3f / 4f, 115 * guiScale, 35 * guiScale);

            // Reapplied on every GUI pass while the deck buttons are shown.
            if (GameModel.CurGameState() == GameState.GameStateType.target)
            {
                GameModel.gameData.highlightedCards.Clear();
                for (int i = 0; i < savedHighlightedCards.Count; i++)
                {
                    GameModel.gameData.highlightedCards.Add(savedHighlightedCards[i]);
                }
                game.DrawHighlightedCards();
            }

            // Because of short-circuiting, NEXT is only drawn when a card lies below the window
            // (top index at least 4). Each click moves the window down one card: with top 5
            // showing 5,4,3,2, it becomes top 4 showing 4,3,2,1.
            if (deckCard.Count > 0 && firstDisplayCard - 4 >= 0
                && GUI.Button(nextButton, "NEXT")
                && GameModel.DeckContains(deckCard[0]))
            {
                firstDisplayCard--;
                DeckToDisplay(firstDisplayCard);
            }
            // PREV is only drawn until the window's top reaches the last copied card, and each
            // click moves the window up by one.
            if (firstDisplayCard < deckCard.Count - 1
                && GUI.Button(prevButton, "PREV")
                && GameModel.DeckContains(deckCard[deckCard.Count - 1]))
            {
                firstDisplayCard++;
                DeckToDisplay(firstDisplayCard);
            }

            // With zero targets and isSelect false, the grouped clause reduces to
            // !CanBeCanceled(). So DONE only appears for an ability card that can't be canceled
            // and has no targets left.
            if (abilityCard != null
                && (!abilityCard.CanBeCanceled() || abilityCard.GetAbilityTargets().Count != 0 || isSelect == true) &&
                abilityCard.GetAbilityTargets().Count == 0 && isSelect == false
                && GUI.Button(doneButton, "DONE"))
            {
                GameManager.RecordMove(GameManager.MoveTypeEnum.cast, null);

                // The deck is closed, returning its cards to the model, before the ability runs
                // and the state goes back to action.
                CloseDeck();

                abilityCard.OnUseAbility();

                GameModel.OnCardAbility(abilityCard);
                GameModel.GameStateActivate(GameState.GameStateType.action);
            }
        }
    } // end OnGUI

    public static void CloseDeck()
    {
        // Does nothing unless the deck is open, so repeated calls add the 15 to mpTurnTime only
        // once.
        if (isShowingDeck)
        {

            UpdateMat(0);

            // -1 selects the branch of DeckToDisplay that returns every copied card to the model
            // deck.
            DeckToDisplay(-1);

            isShowingDeck = false;
            GameManager.mpTurnTime = GameManager.mpTurnTime + 15;

            GameModel.UnhighlightCards();
        }
    } // end CloseDeck

    public static void ShowDeck(int playerSide)
    {
        // Requests are ignored while input is blocked, while a deck is already open, when
        // CurSide() is not 0, or when observing.
        if (game.blockedInput == true || game.blockedInputCountdown > 0f)
        {
            return;
        }

        if (isShowingDeck)
        {
            return;
        }

        if (GameModel.CurSide() == 0)
        {

            if (GameManager.mpIsObserving)
            {
                return;
            }

            side = playerSide;

            game.HideCard();
            deckCard.Clear();
            cardSide = side;

            // Side 0 reads the model's deck and the GraveyardDisplay object, and side 1 reads the
            // enemy deck and EnemyGraveyardDisplay. Any other side leaves the copy empty.
            if (side == 0)
            {
                if (GameModel.DeckCount() > 0)
                {
                    Deck = GameObject.Find("GraveyardDisplay");
                    for (int i = 0; i < GameModel.DeckCount(); i++)
                    {
                        deckCard.Add(GameModel.GetDeck(i));
                    }
                }
            }
            else if (side == 1)
            {
                if (GameModel.EnemyDeckCount() > 0)
                {
                    Deck = GameObject.Find("EnemyGraveyardDisplay");
                    for (int i = 0; i < GameModel.EnemyDeckCount(); i++)
                    {
                        deckCard.Add(GameModel.GetEnemyDeck(i));
                    }
                }
            }

            // An empty copy leaves the deck closed and the mat untouched.
            if (deckCard.Count > 0)
            {
                firstDisplayCard = deckCard.Count - 1;
                DeckToDisplay(firstDisplayCard);

                isShowingDeck = true;

                game.UpdateHand();
                UpdateMat(1);
            }
        }
    } // end ShowDeck

    //state 1 rises deck, any other state lowers deck
    public static void UpdateMat(int state)
    {
        if (Deck == null)
        {
            return;
        }
        // Raising parents the deck to the main camera so it follows the view; lowering unparents
        // it again.
        if (state == 1) //rise
        {
            sTween.stop(Deck);

            Deck.transform.parent = Camera.main.transform;
            sTween.moveTo(Deck, 0.5f, 0.05f, 0f, 0f, 112f);
            sTween.rotateTo(Deck, 0f, 0f, (90f), (180f), 0f);
            sTween.scaleTo(Deck, 0.5f, 0f, 17f, 2f, 7f);
        }
        else //lower
        {
            sTween.stop(Deck);

            Deck.transform.parent = null;
            // The last argument depends on cardSide: -66 for side 0 and -236 for side 1.
            sTween.moveTo(Deck, 0.5f, 0f, -168f, -1f, -66 - 170 * cardSide);
            sTween.rotateTo(Deck, 0f, 0f, (90f), (180f), 0f);
            sTween.scaleTo(Deck, 0.5f, 0f, 0f, 0f, 0f);
        }
    } // end UpdateMat

    public static void DeckToDisplay(int topCard)
    {
        // The highlight copy is taken before this method makes any RemoveDeck call.
        savedHighlightedCards.Clear();
        for (int i = 0; i < GameModel.gameData.highlightedCards.Count; i++)
        {
            savedHighlightedCards.Add(GameModel.gameData.highlightedCards[i]);
        }

        displayCard.Clear();
        if (topCard >= 0)
        {
            // Takes up to four cards downward from topCard, skipping any whose gameObject is null,
            // and removes each one from the model deck. With fewer than four cards, topCard is
            // Count - 1, so the loop reaches index 0.
            if (deckCard.Count >= 4)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (deckCard[topCard - i].gameObject != null)
                    {
                        displayCard.Add(deckCard[topCard - i]);
                        GameModel.RemoveDeck(deckCard[topCard - i]);
                    }
                }
            }
            else
            {
                for (int i = 0; i < deckCard.Count; i++)
                {
                    if (deckCard[topCard - i].gameObject != null)
                    {
                        displayCard.Add(deckCard[topCard - i]);
                        GameModel.RemoveDeck(deckCard[topCard - i]);
                    }
                }
            }
            // Cards that left the window on a NEXT or PREV step are neither in the deck nor
            // displayed; those GameModel reports as orphaned are added back.
            for (int i = 0; i < deckCard.Count; i++)
            {
                if (GameModel.DeckContains(deckCard[i]) == false
                    && displayCard.Contains(deckCard[i]) == false
                    && GameModel.IsCardOrphaned(deckCard[i]))
                {
                    GameModel.AddDeck(deckCard[i]);
                }
            }
        }
        else
        {
            // On closing, every copied card still in the deck is removed first. Each orphaned card
            // is then re-added in the copy's order.
            for (int i = 0; i < deckCard.Count; i++)
            {
                if (GameModel.DeckContains(deckCard[i]))
                {
                    GameModel.RemoveDeck(deckCard[i]);
                }
            }
            for (int i = 0; i < deckCard.Count; i++)
            {
                if (GameModel.IsCardOrphaned(deckCard[i]))
                {
                    GameModel.AddDeck(deckCard[i]);
                }
            }
        }

        // GameModel.game can be null, so the hand refresh is guarded.
        if (GameModel.game != null)
        {
            GameModel.game.UpdateHand();
        }
    }//end DeckToDisplay

    /// <summary>
    /// The card argument is unused; the two flags make the next OnGUI pass rebuild and open the
    /// display.
    /// </summary>
    public static void DeckToDisplay(QuasaRelCard card)
    {
        isShowingDeck = true;
        isSelect = true;
    }

    public static bool CanClick(QuasaRelCard card)
    {
        // While the deck is open, only the shown cards (four at most) accept clicks.
        if (isShowingDeck)
        {
            return displayCard.Contains(card);
        }
        return true;
    }
} // end DeckListDisplay
