/*
 * Computes where each card should sit and how it should be turned on the table, zone by zone:
 * hero, hand, items, allies, resources, deck, graveyard, locations and the cast card. The static
 * helpers read counts and flags from GameModel. Several of them briefly switch GameModel's current
 * side with SetCurSide, because some counts only read the current side, and then restore the
 * previous side before returning. Each frame, Update writes digit counters for one player's deck,
 * resources, graveyard and locations through QuasaRelCard.SetNumber. The static game field is
 * assigned in Start, so OnMouseUp and Update rely on Start having run first.
 */
using UnityEngine;

public class Playmat : MonoBehaviour
{
    /// <summary>
    /// Side whose counters Update displays; it is made the current side while those counters are
    /// read.
    /// </summary>
    public int playerSide;

    /// <summary>
    /// Digit displays for the deck count, from the most significant digit to the least.
    /// </summary>
    public GameObject deck0;
    public GameObject deck1;
    public GameObject deck2;

    public GameObject graveyard0;
    public GameObject graveyard1;

    /// <summary>
    /// Five digit slots for the resources readout, filled left to right by Update.
    /// </summary>
    public GameObject resources0;
    public GameObject resources1;
    public GameObject resources2;
    public GameObject resources3;
    public GameObject resources4;

    /// <summary>
    /// Optional location counter; Update skips it when location0 is null.
    /// </summary>
    public GameObject location0;
    public GameObject location1;

    /// <summary>
    /// Static, so every Playmat shares the instance captured by whichever Start ran last.
    /// </summary>
    private static Gameplay game;

    // Use this for initialization
    void Start()
    {
        game = Gameplay.Instance;
    }

    void OnMouseUp()
    {
        // Mouse release on the mat is ignored on Android and iPhone. Elsewhere, CardClick receives
        // null as the clicked card.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            return;

        game.CardClick(null);
    }

    /// <summary>
    /// Fixed spot for a hero card. Card number 300 is sent far off along z; otherwise the z
    /// position depends on whether the owner is side 0.
    /// </summary>
    public static Vector3 HeroLocation(QuasaRelCard card)
    {
        Vector3 loc = new Vector3();
        loc.x = 93f;

        if (card.cardNumber == 300)
            loc.z = -900f;
        else if (card.ownerSide == 0)
            loc.z = -69f;
        else
            loc.z = -235f;

        return loc;
    }

    /// <summary>
    /// Fans a hand of up to 8 cards. Each hand size has its own x offset and z curve table, and
    /// fakeHandCount, if not -1, replaces the real hand size. When the hand is not shown, index i
    /// is first remapped through the matching indices table. Example, 5 cards, side 1, i = 0: the
    /// slot becomes 3, so x = -31 + -30 = -61, y = 1.5 and z = -330 - 4 = -334.
    /// </summary>
    public static Vector3 HandLocation(int side, int i, int fakeHandCount = -1)
    {
        Vector3 loc = new Vector3();
        int[] indices8 = new int[] { 3, 6, 4, 2, 1, 0, 5, 7 };
        int[] indices = new int[] { 3, 6, 4, 2, 1, 0, 5 };
        int[] indices6 = new int[] { 3, 4, 2, 1, 0, 5 };
        int[] indices5 = new int[] { 3, 4, 2, 1, 0 };
        int[] indices4 = new int[] { 3, 2, 0, 1 };
        int[] indices3 = new int[] { 2, 0, 1 };
        int[] overXValues8 = new int[] { 60, 43, 26, 9, -9, -26, -43, -60 };
        int[] overZValues8 = new int[] { 16, 9, 4, 1, 1, 4, 9, 16 };
        int[] overXValues = new int[] { 60, 40, 20, 0, -20, -40, -60 };
        int[] overZValues = new int[] { 16, 7, 2, 0, 2, 7, 16 };
        int[] overXValues6 = new int[] { 60, 36, 12, -12, -36, -60 };
        int[] overZValues6 = new int[] { 16, 7, 2, 2, 7, 16 };
        int[] overXValues5 = new int[] { 60, 30, 0, -30, -60 };
        int[] overZValues5 = new int[] { 16, 4, 0, 4, 16 };
        int[] overXValues4 = new int[] { 45, 15, -15, -45 };
        int[] overZValues4 = new int[] { 5, 0, 0, 5 };
        int[] overXValues3 = new int[] { 30, 0, -30 };
        int[] overZValues3 = new int[] { 4, 0, 4 };
        int[] overXValues2 = new int[] { 15, -15 };
        int[] overZValues2 = new int[] { 0, 0 };
        int[] overXValues1 = new int[] { 0 };
        int[] overZValues1 = new int[] { 0 };

        int cardCount;

        // Uses the current side's hand count when side is current, otherwise the enemy count.
        if (fakeHandCount != -1)
            cardCount = fakeHandCount;
        else if (side == GameModel.CurSide())
            cardCount = GameModel.HandCount();
        else
            cardCount = GameModel.EnemyHandCount();

        bool showsResult = false;
        // Side 0 keeps card order unless the player is only observing; testing mode always keeps
        // it.
        if (side == 0 && !GameManager.mpIsObserving)
            showsResult = true;
        if (Gameplay.Instance.isTesting)
            showsResult = true;

        int[] arr, arr2;
        if (cardCount == 8)
        {
            arr = overXValues8;
            arr2 = overZValues8;
            if (!showsResult)
                i = indices8[i];
        }
        else if (cardCount == 7)
        {
            arr = overXValues;
            arr2 = overZValues;
            if (!showsResult)
                i = indices[i];
        }
        else if (cardCount == 6)
        {
            arr = overXValues6;
            arr2 = overZValues6;
            if (!showsResult)
                i = indices6[i];
        }
        else if (cardCount == 5)
        {
            arr = overXValues5;
            arr2 = overZValues5;
            if (!showsResult)
                i = indices5[i];
        }
        else if (cardCount == 4)
        {
            arr = overXValues4;
            arr2 = overZValues4;
            if (!showsResult)
                i = indices4[i];
        }
        else if (cardCount == 3)
        {
            arr = overXValues3;
            arr2 = overZValues3;
            if (!showsResult)
                i = indices3[i];
        }
        else if (cardCount == 2)
        {
            // Two-card and one-card hands are never remapped, so i indexes the offset tables
            // directly.
            arr = overXValues2;
            arr2 = overZValues2;
        }
        else
        {
            arr = overXValues1;
            arr2 = overZValues1;
        }

        loc.x = -31f;
        // Height uses the index after any remap, so stacking order follows the slot and not the
        // original position.
        loc.y = 0.5f * i;

        if (side == 0)
            loc.z = 26f;
        else
            loc.z = -330f;

        // Side 1 subtracts the curve offset, so its fan bends the opposite way along z.
        if (side == 0)
        {
            loc.x += arr[i];
            loc.z += arr2[i];
        }
        else
        {
            loc.x += arr[i];
            loc.z -= arr2[i];
        }

        return loc;
    }

    /// <summary>
    /// Returns Euler angles for a hand card, using the same size tables and index remap as
    /// HandLocation. The hand size is read with side temporarily made current.
    /// </summary>
    public static Vector3 HandRotation(int side, int i, int fakeHandCount = -1)
    {
        int[] indices = new int[] { 3, 6, 4, 2, 1, 0, 5, 7 };
        int[] indices7 = new int[] { 3, 6, 4, 2, 1, 0, 5 };
        int[] indices6 = new int[] { 3, 4, 2, 1, 0, 5 };
        int[] indices5 = new int[] { 3, 4, 2, 1, 0 };
        int[] indices4 = new int[] { 3, 2, 0, 1 };
        int[] indices3 = new int[] { 2, 0, 1 };

        int[] zValues = new int[] { -35, -25, -15, 5, 0, 5, 15, 25, 35 };
        int[] zValues7 = new int[] { -30, -20, -10, 0, 10, 20, 30 };
        int[] zValues6 = new int[] { -25, -15, -5, 5, 15, 25 };
        int[] zValues5 = new int[] { -30, -15, 0, 15, 30 };
        int[] zValues4 = new int[] { -15, -5, 5, 15 };
        int[] zValues3 = new int[] { -15, 0, 15 };
        int[] zValues2 = new int[] { -5, 5 };
        int[] zValues1 = new int[] { 0 };

        int heldSide = GameModel.CurSide();
        // HandCount has no side argument, so side is made current here and restored before
        // returning.
        GameModel.SetCurSide(side);

        int cardCount;

        if (fakeHandCount != -1)
            cardCount = fakeHandCount;
        else
            cardCount = GameModel.HandCount();

        bool showsResult = false;
        if (side == 0 && !GameManager.mpIsObserving)
            showsResult = true;
        if (Gameplay.Instance.isTesting)
            showsResult = true;

        int[] arr;
        if (cardCount == 8)
        {
            arr = zValues;
            if (!showsResult)
                i = indices[i];
        }
        else if (cardCount == 7)
        {
            arr = zValues7;
            if (!showsResult)
                i = indices7[i];
        }
        else if (cardCount == 6)
        {
            arr = zValues6;
            if (!showsResult)
                i = indices6[i];
        }
        else if (cardCount == 5)
        {
            arr = zValues5;
            if (!showsResult)
                i = indices5[i];
        }
        else if (cardCount == 4)
        {
            arr = zValues4;
            if (!showsResult)
                i = indices4[i];
        }
        else if (cardCount == 3)
        {
            arr = zValues3;
            if (!showsResult)
                i = indices3[i];
        }
        else if (cardCount == 2)
        {
            arr = zValues2;
        }
        else
        {
            arr = zValues1;
        }

        Vector3 loc = new Vector3();

        if (side == 0)
        {
            // Side 0 cards turn about y by the fan angle. When observing outside testing, they are
            // turned another 180 on y and flipped 180 on x.
            loc.y = arr[i];

            if (GameManager.mpIsObserving && !Gameplay.Instance.isTesting)
            {
                loc.y += 180f;
                loc.x = 180f;
            }
        }
        else
        {
            // The other side is flipped over on x and mirrored on y, unless its hand may be viewed
            // or testing is on. In that case it lies face up, with the fan angle only negated.
            loc.y = -arr[i] + 180;
            loc.x = 180f;

            if (GameModel.CanEnemyViewEnemyHand() || Gameplay.Instance.isTesting)
            {
                loc.x = 0f;
                loc.y = -arr[i];
            }
        }

        GameModel.SetCurSide(heldSide);

        return loc;
    }

    /// <summary>
    /// Items spread along x in steps of -34 units. Above 5 cards the step shrinks to -167 / count,
    /// truncated toward zero. Example with 8 items: the step is (int)-20.875 = -20, so item 3 sits
    /// at x = 34 - 60 = -26.
    /// </summary>
    public static Vector3 ItemsLocation(int side, int i)
    {
        Vector3 loc = new Vector3();

        int disp = (int)-34;
        int cardCount;

        // The item count comes from the current side or the enemy, depending on whether side is
        // current.
        if (side == GameModel.CurSide())
            cardCount = GameModel.ItemsCount();
        else
            cardCount = GameModel.EnemyItemsCount();
        if (cardCount > 5)
            disp = (int)((float)-167 / (float)cardCount);
        loc.x = 34 + disp * i;
        loc.y = 0.5f * i;

        if (side == 0)
            loc.z = -36f;
        else
            loc.z = -267f;

        return loc;
    }

    /// <summary>
    /// An item played face down is rolled 180 degrees on z; the item is looked up with side
    /// temporarily current.
    /// </summary>
    public static Vector3 ItemsRotation(int side, int i)
    {
        Vector3 loc = new Vector3(0f, 0f, 0f);

        int heldSide = GameModel.CurSide();
        GameModel.SetCurSide(side);

        if (GameModel.GetItem(i).isPlayedFaceDown)
            loc.z = 180f;

        GameModel.SetCurSide(heldSide);

        return loc;
    }

    /// <summary>
    /// Allies use the same x spread as items. heroDisp counts protectors among the hero and all
    /// allies of side, and touchingHero marks ally i as one of them.
    /// </summary>
    public static Vector3 AlliesLocation(int side, int i)
    {
        Vector3 loc = new Vector3();

        int heroDisp = 0;
        bool touchingHero = false;
        if (GameModel.GetHero(side) != null)
        {
            if (GameModel.CheckIsProtector(GameModel.GetHero(side)))
                ++heroDisp;
        }
        for (int k = 0; k < GameModel.AlliesCount(side); ++k)
        {
            if (GameModel.CheckIsProtector(GameModel.GetAlly(side, k)))
            {
                ++heroDisp;
                if (k == i)
                    touchingHero = true;
            }
        }

        int disp = (int)-34;
        int cardCount;

        // Unlike the protector scan, this count depends on whether side is current rather than on
        // side itself.
        if (side == GameModel.CurSide())
            cardCount = GameModel.AlliesCount();
        else
            cardCount = GameModel.EnemyAlliesCount();
        if (cardCount > 5)
            disp = (int)((float)-167 / (float)cardCount);
        loc.x = 34 + disp * i;
        loc.y = 0.5f * i;

        if (side == 0)
            loc.z = -98f;
        else
            loc.z = -204f;

        // When any protector exists, protectors move 5 units one way along z and all other allies
        // 5 units the other way. The direction is mirrored for side 1.
        if (heroDisp > 0)
        {
            if (touchingHero)
            {
                if (side == 0)
                    loc.z -= 5f;
                else
                    loc.z += 5f;
            }
            else
            {
                if (side == 0)
                    loc.z += 5f;
                else
                    loc.z -= 5f;
            }
        }
        
        return loc;
    }

    /// <summary>
    /// Resource cards stack in a single pile that rises 0.5 per index.
    /// </summary>
    public static Vector3 ResourcesLocation(int side, int i)
    {
        Vector3 loc = new Vector3();

        loc.x = -168f;
        loc.y = 0.5f * i;

        if (side == 0)
            loc.z = 27f;
        else
            loc.z = -330f;

        return loc;
    }

    /// <summary>
    /// Deck cards stack 0.2 apart in height. The top card (index count - 1) is lifted 0.5 more when
    /// that side's top card may be viewed and the player is not observing.
    /// </summary>
    public static Vector3 DeckLocation(int side, int i)
    {
        Vector3 loc = new Vector3();

        loc.x = 90f;
        loc.y = 0.2f * i;

        if (side == 0)
            loc.z = 26f;
        else
            loc.z = -330f;

        int c = GameModel.DeckCount(side);

        if (side == 0 && i == c - 1 && GameModel.CanViewTopCard() && !GameManager.mpIsObserving)
            loc.y += 0.5f;

        if (side == 1 && i == c - 1 && GameModel.CanViewEnemyTopCard() && !GameManager.mpIsObserving)
            loc.y += 0.5f;

        return loc;
    }

    /// <summary>
    /// Every deck card is face down (180 on z) except a viewable top card, under the same
    /// conditions DeckLocation uses for its lift.
    /// </summary>
    public static Vector3 DeckRotation(int side, int i)
    {
        bool faceUp = false;
        int c = GameModel.DeckCount(side);

        if (side == 0 && i == c - 1 && GameModel.CanViewTopCard() && !GameManager.mpIsObserving)
            faceUp = true;

        if (side == 1 && i == c - 1 && GameModel.CanViewEnemyTopCard() && !GameManager.mpIsObserving)
            faceUp = true;

        if (!faceUp)
            return new Vector3(0f, 0f, 180f);
        else
            return new Vector3(0f, 0f, 0f);
    }

    public static Vector3 GraveyardLocation(int side, int i)
    {
        Vector3 loc = new Vector3();

        loc.x = -168f;
        loc.y = 0.5f * i;

        if (side == 0)
            loc.z = -66f;
        else
            loc.z = -236f;

        return loc;
    }

    /// <summary>
    /// Only the top two graveyard cards face up. Example with 5 cards: i = 3 and i = 4 give 5 - i
    /// below 3 and stay at 0, while i = 0 to 2 are flipped.
    /// </summary>
    public static Vector3 GraveyardRotation(int side, int i)
    {
        int heldSide = GameModel.CurSide();
        GameModel.SetCurSide(side);

        int cardCount = GameModel.GraveyardCount();

        GameModel.SetCurSide(heldSide);

        if (cardCount - i >= 3)
            return new Vector3(0f, 0f, 180f);
        else
            return new Vector3(0f, 0f, 0f);
    }

    public static Vector3 LocationsLocation(int i)
    {
        Vector3 loc = new Vector3();

        loc.x = -35f;
        loc.y = 0.5f * i;
        loc.z = -150f;

        return loc;
    }

    /// <summary>
    /// Shares the graveyard's top-two face-up rule. Locations owned by side 0 turn 90 degrees on y,
    /// others 270.
    /// </summary>
    public static Vector3 LocationsRotation(int i)
    {
        int cardCount = GameModel.LocationsCount();
        float zRotate = 0f;
        if (cardCount - i >= 3)
            zRotate = 180f;
        float orientRotate = 90f;
        if (GameModel.GetLocation(i).ownerSide != 0)
            orientRotate = 270f;
        return new Vector3(0f, orientRotate, zRotate);
    }

    // Update is called once per frame
    void Update()
    {
        // Stops while deck0 is unset, before any GameModel state is read or the side is switched.
        if (deck0 == null)
            return; // Wait for script to be re-added

        if (GameModel.isSimulating)
            return; // Avoid things erroring

        int[] numbers = new int[6];

        int heldSide = GameModel.CurSide();
        GameModel.SetCurSide(playerSide);

        // Queued draws count toward the displayed deck size. -1 marks an empty digit slot, and
        // three digits are shown; for example c = 123 gives 1, 2, 3.
        int c = GameModel.DeckCount() + game.drawQueue[playerSide].Count;
        if (c == 0)
        {
            numbers[0] = -1;
            numbers[1] = -1;
            numbers[2] = -1;
        }
        else if (c < 10)
        {
            numbers[0] = c % 10;
            numbers[1] = -1;
            numbers[2] = -1;
        }
        else if (c < 100)
        {
            numbers[0] = c / 10;
            numbers[1] = c % 10;
            numbers[2] = -1;
        }
        else
        {
            int i = c;
            numbers[0] = i / 100;
            i -= numbers[0] * 100;
            numbers[1] = i / 10;
            numbers[2] = i % 10;
        }
        QuasaRelCard.SetNumber(deck0, numbers[0]);
        QuasaRelCard.SetNumber(deck1, numbers[1]);
        QuasaRelCard.SetNumber(deck2, numbers[2]);

        // Every slot is cleared to -1 so that slots the resources branches leave untouched show
        // empty.
        for (int i = 0; i < numbers.Length; ++i)
        {
            numbers[i] = -1;
        }

        // When playerSide was already the current side on entry, the readout is available mana,
        // the value 47 and then the total. Otherwise only the total is shown. Example with 3 of
        // 12: 3, 47, 1, 2, -1.
        if (playerSide == heldSide)
        {
            int resourcesOut = GameModel.availableMana;
            int resourcesTotal = GameModel.ResourcesCount();
            if (resourcesTotal == 0)
            {

            }
            else if (resourcesTotal < 10)
            {
                numbers[0] = resourcesOut;
                numbers[1] = 47;
                numbers[2] = resourcesTotal;
            }
            else if (resourcesTotal >= 10 && resourcesOut < 10)
            {
                numbers[0] = resourcesOut;
                numbers[1] = 47;
                numbers[2] = resourcesTotal / 10;
                numbers[3] = resourcesTotal % 10;
            }
            else
            {
                numbers[0] = resourcesOut / 10;
                numbers[1] = resourcesOut % 10;
                numbers[2] = 47;
                numbers[3] = resourcesTotal / 10;
                numbers[4] = resourcesTotal % 10;
            }
        }
        else
        {
            if (GameModel.ResourcesCount() == 0)
            {

            }
            else if (GameModel.ResourcesCount() < 10)
            {
                numbers[0] = GameModel.ResourcesCount();
            }
            else
            {
                numbers[0] = GameModel.ResourcesCount() / 10;
                numbers[1] = GameModel.ResourcesCount() % 10;
            }
        }
        QuasaRelCard.SetNumber(resources0, numbers[0]);
        QuasaRelCard.SetNumber(resources1, numbers[1]);
        QuasaRelCard.SetNumber(resources2, numbers[2]);
        QuasaRelCard.SetNumber(resources3, numbers[3]);
        QuasaRelCard.SetNumber(resources4, numbers[4]);

        // Graveyard and location counters show two digits, with -1 in unused slots.
        if (GameModel.GraveyardCount() == 0)
        {
            numbers[0] = -1;
            numbers[1] = -1;
        }
        else if (GameModel.GraveyardCount() < 10)
        {
            numbers[0] = GameModel.GraveyardCount();
            numbers[1] = -1;
        }
        else
        {
            numbers[0] = GameModel.GraveyardCount() / 10;
            numbers[1] = GameModel.GraveyardCount() % 10;
        }
        QuasaRelCard.SetNumber(graveyard0, numbers[0]);
        QuasaRelCard.SetNumber(graveyard1, numbers[1]);

        if (location0 != null)
        {
            if (GameModel.LocationsCount() == 0)
            {
                numbers[0] = -1;
                numbers[1] = -1;
            }
            else if (GameModel.LocationsCount() < 10)
            {
                numbers[0] = GameModel.LocationsCount();
                numbers[1] = -1;
            }
            else
            {
                numbers[0] = GameModel.LocationsCount() / 10;
                numbers[1] = GameModel.LocationsCount() % 10;
            }
            QuasaRelCard.SetNumber(location0, numbers[0]);
            QuasaRelCard.SetNumber(location1, numbers[1]);
        }

        // Restores the side that was current before Update switched to playerSide.
        GameModel.SetCurSide(heldSide);
    }

    /// <summary>
    /// Fixed position for the card being cast, independent of side or count.
    /// </summary>
    public static Vector3 CastedCardLocation()
    {
        return new Vector3(-103f, 166f, -69.6f);
    }
}
