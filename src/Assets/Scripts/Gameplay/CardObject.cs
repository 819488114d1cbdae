/*
 * Drives one card's behaviour on the table. It turns press, drag and release input into game
 * actions, draws targeting lines, and keeps the card's faces and stat numbers in step with where
 * the card sits. Input arrives through OnPress, OnDrag and OnHover. OnMouseDown records the press
 * and lifts a draggable hand card, Update watches how far it travels and calls StartingDrag, and
 * OnMouseUp decides by game state what the release means. Shared flags on GameManager and
 * GameModel.gameData, plus a per-card drag-block countdown, keep these steps in order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One instance sits on each card GameObject and acts for the card data in cardScript.
/// </summary>
public class CardObject : MonoBehaviour
{

    /// <summary>
    /// Game-side card data this object shows and acts for; nearly every rule check below passes it
    /// to a GameModel query.
    /// </summary>
    public QuasaRelCard cardScript;

    /// <summary>
    /// Cached own transform, set in OnMouseDown and OnMouseUp; Update reads it only while onPress
    /// is true, and OnMouseDown caches it before setting onPress.
    /// </summary>
    private Transform cardTran;
    /// <summary>
    /// True from a press on a draggable hand card until release, an aborted press, or Update
    /// deciding the card has moved far enough to count as a drag.
    /// </summary>
    private bool onPress;
    /// <summary>
    /// Press point: world position for unparented cards, local position for cards parented to
    /// another card. It is the origin for drag-distance checks and the value OnMouseUp passes back
    /// to sTween.moveTo when a drop is rejected.
    /// </summary>
    private Vector3 firstClickPos;
    /// <summary>
    /// World rotation at press time, restored when a rejected drop snaps the card back.
    /// </summary>
    private Vector3 firstRotation;

    private bool ignoreDrag;

    /// <summary>
    /// UIDragCard component on this card; enabling or disabling it is how this class allows or
    /// forbids dragging the card itself.
    /// </summary>
    private UIDragCard dragScript;

    /// <summary>
    /// Seconds left before Update may re-enable dragScript; set by BlockDragCard, and zero means no
    /// block is running.
    /// </summary>
    private float blockDragCountDown;

    /// <summary>
    /// Targets already chosen in multi-target mode; OnMouseUp skips cards in this list so one card
    /// can't be picked twice, and UnhighlightTargetedCards empties it.
    /// </summary>
    public List<QuasaRelCard> _targetList = new List<QuasaRelCard>();

    // Billboard Scripts
    private Transform health;
    /// <summary>
    /// Number billboards and their icon backgrounds, found by child name in Update and laid out by
    /// AutoZoomNumbers and UpdateIcons.
    /// </summary>
    private Transform attack;
    private Transform healthBG;
    private Transform attackBG;

    public DelayedLoadTexture delayedLoadTextureScript;

    /// <summary>
    /// Line made by the latest StartTargetingLines call; OnMouseUp destroys only this line, not
    /// older lines still parented to the card.
    /// </summary>
    public GameObject CurrentTargetingLine;

    /// <summary>
    /// Whether the enlarged number layout is applied; AutoZoomNumbers compares against it so
    /// positions and scales are rewritten only when the state changes.
    /// </summary>
    public bool currentlyZoomed;

    /// <summary>
    /// The two faces; Start and Update toggle them by the card's z rotation so only the visible
    /// side renders.
    /// </summary>
    public Transform cardFront;
	public Transform foil;
    public Transform cardBack;

    public void Awake()
    {
        // Awake runs before Start, so cardFront must already be assigned on the prefab or in the
        // scene.
        delayedLoadTextureScript = cardFront.GetComponent<DelayedLoadTexture>();
    }

	public void Start () 
    {
        // Indicators start hidden; HideTransform skips any child this card prefab lacks.
        HideTransform("AbilityExhausted");
        HideTransform("AbilityExhaustedFull");
        HideTransform("ShadowEnergy");

        // A z rotation within 0.1 degrees of 180 means the card lies face down, so only the back
        // is shown; any other angle shows only the front. Example: z 179.95 is 0.05 from 180, so
        // the front is hidden.
        if (Mathf.Abs(gameObject.transform.localEulerAngles.z - 180) < 0.1f)
        {
            cardFront.gameObject.SetActive(false);
        }
        else
        {
            cardBack.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Deactivates a child found by name; a missing child is skipped without error.
    /// </summary>
    private void HideTransform(string transformName)
    {
        Transform t = transform.Find(transformName);

        if (t)
        {
            t.gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        // Fallback for a missed release: if the press is still marked but neither the mouse button
        // nor any touch is held, the pending drag is dropped so it can't start later.
        if (onPress && !Input.GetMouseButton(0) && Input.touchCount == 0)
        {
            Debug.LogWarning("Card didn't get MouseUp, aborting drag");
            onPress = false;
        }

        // A pressed hand card more than 20 world units from the press point becomes a drag: global
        // drag flags are set, any popup is hidden, and in the action state StartingDrag chooses
        // attack, cast or ability. onPress is cleared first, so this fires once per press. World
        // positions are compared because onPress is only ever set for unparented cards.
        if (onPress && Vector3.Distance(cardTran.position, firstClickPos) > 20f)
        {
            onPress = false;
            GameManager.isCardDraging = true;
            Popup.Hide();
            GameManager.cardDragingObj = this.gameObject;
            if (GameModel.CurGameState() == GameState.GameStateType.action)
            {
                StartingDrag(cardScript);
            }
        }

        // Drag-block countdown. Example: after BlockDragCard(0.5f) at 60 frames per second it
        // reaches zero after about 30 frames. Dragging is then re-enabled only for a card still in
        // hand and without a parent.
        if (blockDragCountDown > 0)
        {
            blockDragCountDown -= Time.deltaTime;
            if (blockDragCountDown <= 0)
            {
                if (dragScript != null && GameModel.HandContains(cardScript, null) && transform.parent == null)
                {
                    dragScript.enabled = true;
                }
            }
        }

        // A highlighted hand card standing on its own has its drag component fetched if needed and
        // enabled, on every frame these conditions hold.
        if (cardScript.isHighlighted && transform.parent == null && GameModel.HandContains(cardScript, null))
        {
            if (dragScript == null)
            {
                dragScript = gameObject.GetComponent<UIDragCard>();
            }
            if (dragScript != null)
            {
                dragScript.enabled = true;
            }
        }

        // Billboard children are looked up until found; the two backgrounds also receive their
        // default health and sword icons on the first lookup.
        if (gameObject)
        {
            if (health == null)
            {
                health = gameObject.transform.Find("health");
            }
            if (attack == null)
            {
                attack = gameObject.transform.Find("attack");
            }
            if (healthBG == null)
            {
                healthBG = gameObject.transform.Find("health_bg_zoom");
                healthBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_health");
            }

            if (attackBG == null)
            {
                attackBG = gameObject.transform.Find("attack_bg_zoom");
                attackBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_sword");
            }

            // Faces each frame: a card parented to another card shows both. Otherwise z near 0
            // shows only the front, z near 180 only the back, and any angle between, such as 90
            // during a flip, shows both.
            if (gameObject.transform.parent != null)
            {
                cardFront.gameObject.SetActive(true);
                cardBack.gameObject.SetActive(true);
            }
            else if (Mathf.Abs(gameObject.transform.localEulerAngles.z) < 0.1f)
            {
                cardFront.gameObject.SetActive(true);
                cardBack.gameObject.SetActive(false);
            }
            else if (Mathf.Abs(gameObject.transform.localEulerAngles.z - 180) < 0.1f)
            {
                cardFront.gameObject.SetActive(false);
                cardBack.gameObject.SetActive(true);
            }
            else
            {
                cardFront.gameObject.SetActive(true);
                cardBack.gameObject.SetActive(true);
            }

			// Runs every frame after the billboard lookups it depends on.
			AutoZoomNumbers();
        }
	}

    /// <summary>
    /// Turns dragging off for blockTime seconds, but only for cards in hand, among allies, or the
    /// first hero; other cards are left as they are. Update counts the time down and re-enables
    /// dragging for hand cards.
    /// </summary>
    private void BlockDragCard(float blockTime)
    {
        if (GameModel.HandContains(cardScript, null) || 
            GameModel.AlliesContains(cardScript, null) || 
            GameModel.GetFirstHero() == cardScript)
        {
            blockDragCountDown = blockTime;
            if (dragScript != null)
            {
                dragScript.enabled = false;
            }
        }
    }

    /// <summary>
    /// Lifts a block at once, for the same set of cards BlockDragCard applies to.
    /// </summary>
    private void UnBlockDragCard()
    {
        if (GameModel.HandContains(cardScript, null) || 
            GameModel.AlliesContains(cardScript, null) || 
            GameModel.GetFirstHero() == cardScript)
        {
            blockDragCountDown = 0;
            if (dragScript != null)
            {
                dragScript.enabled = true;
            }
        }
    }

    /// <summary>
    /// Press entry point. It ignores the press when GameManager reports the last pointer position
    /// as a button tap, while the button-press countdown runs, or when the pointer is over an
    /// EventSystem UI element. This keeps clicks on interface elements from reaching the card
    /// beneath.
    /// </summary>
    private void OnPress(bool isPressed)
    {
		if (GameManager.Instance.IsButtonTap(GameManager.lastMousePos) || GameManager.buttonPressCountdown > 0)
        {
			return;
		}
		if (EventSystem.current.IsPointerOverGameObject())
        {
			return;
		}
		
		if (isPressed) {
			OnMouseDown();
		} else {
			OnMouseUp();
		}
    }

    /// <summary>
    /// Forwards pointer enter and leave to Gameplay, which handles hover for the card.
    /// </summary>
    private void OnHover(bool isOver)
    {
        if (Gameplay.Instance == null)
        {
            // OnHover can get called on quit.
            return;
        }
        if (isOver)
        {
            Gameplay.Instance.OnMouseOver(gameObject);
        }
        else
        {
            Gameplay.Instance.OnMouseOut(gameObject);
        }
    }

    /// <summary>
    /// Drag on a board card. Dragging is refused, with a one-second block, outside the local side 0
    /// or while observing. Hand cards pass the permission chain below without effect; their drag
    /// starts in Update once they move far enough.
    /// </summary>
    void OnDrag()
    {
        if (GameModel.CurSide() != 0 || GameManager.mpIsObserving)
        {
            BlockDragCard(1);
            return;
        }
        else if (Gameplay.Instance.clickedCard != null)
        {
            dragScript.enabled = false;
            return;
        }

        // Allies, the first hero and items must pass every check below before a drag becomes an
        // attack or ability; any failing check returns and leaves the card unchanged.
        if (GameModel.AlliesContains(cardScript, null) ||
            GameModel.GetFirstHero() == cardScript ||
			GameModel.ItemsContains(cardScript, null))
        {
            if (!cardScript.isHighlighted)
            {
                return;
            }

            // The card needs at least one reason to act: it can be cancelled, is in hand, or can
            // attack.
            if (!cardScript.CanBeCanceled() && !GameModel.HandContains(cardScript,null) && !cardScript.CanAttack())
            {
                return;
            }

            // Only one attack or ability drag can run at a time.
            if (GameModel.gameData.isAttacking || GameModel.gameData.isAbility)
            {
                return;
            }

            if (!Gameplay.Instance.IsAnimationsDone())
            {
                BlockDragCard(1);
                return;
            }

            // A hero without a weapon can be dragged only to use an ability that needs targets;
            // zero targets leaves nothing to aim at.
            QuasaRelCard hero = GameModel.GetHero();
            if (hero == cardScript && GameModel.GetWeapon(hero) == null)
            {
                int numTargets = 0;
                if (cardScript.CanUseAbility())
                {
                    numTargets = cardScript.NumberOfAbilityTargets();
                }
                if (numTargets == 0)
                {
                    return;
                }
            }

            // A hero with a weapon needs a weapon attack above zero and must itself be able to
            // attack.
            if (hero == cardScript && GameModel.GetWeapon(hero) != null)
            {
                QuasaRelCard weapon = GameModel.GetWeapon(hero);
                if (!(weapon.attack > 0 && hero.CanAttack()))
                {
                    return;
                }
            }

            // An existing targeting line child means a drag is already under way for this card.
            if (gameObject.transform.Find("Targeting(Clone)") != null)
            {
                return;
            }

			// An item needs ability targets, and is refused when its first target is in a
			// graveyard or deck. This matches StartingDrag, which draws no line to such targets.
			if(GameModel.ItemsContains(cardScript,null))
            {
                int numTargets = cardScript.NumberOfAbilityTargets();

                if (numTargets == 0 ||
                  (cardScript.GetAbilityTargets().Count > 0 &&
                   (GameModel.GraveyardContains(cardScript.GetAbilityTargets()[0], null) || GameModel.DeckContains(cardScript.GetAbilityTargets()[0]))))
                {
					return;
                }
			}
           
            // The card itself stays put with its drag component off; StartingDrag starts a
            // targeting line that follows the pointer instead.
            dragScript.enabled = false;
            GameManager.isCardDraging = true;
            Popup.Hide();
            GameManager.cardDragingObj = this.gameObject;
            if (GameModel.CurGameState() == GameState.GameStateType.action)
            {
                StartingDrag(cardScript);
            }
        }
    }

    /// <summary>
    /// Creates a targeting line prefab as a child of this card. Popups are blocked for half a
    /// second and card dragging is turned off, so the line rather than the card follows the
    /// pointer. The line starts inactive and _StartTargetingLines2 switches it on after a yield, so
    /// callers can't expect it to be visible in the same frame.
    /// </summary>
    public void StartTargetingLines()
    {
        Gameplay.Instance.BlockPopups(0.5f);
        if (dragScript != null)
        {
            dragScript.enabled = false;
        }

        GameObject targeting = Instantiate(Resources.Load("Targeting"),
												cardTran.position,
                                                Quaternion.Euler(Vector3.zero)) as GameObject;
        targeting.transform.parent = transform;
        // Once more than one target has been picked, the new line's origin particle emission is
        // switched off.
        if (GameModel.gameData.targetsPicked > 1)
        {
            ParticleSystem.EmissionModule em = targeting.GetComponent<RayCastMouseDrag>().Origin.gameObject.GetComponent<ParticleSystem>().emission;
            em.enabled = false;
        }
        CurrentTargetingLine = targeting;


        // Attack lines get their own colours for both particle ends and three line materials;
        // other lines keep the prefab colours. The line renderer must carry at least three
        // materials or the index throws.
        if (GameModel.gameData.isAttacking)
        {
            targeting.transform.FindChild("target").GetComponent<ParticleSystem>().startColor = new Color(0.882352948f, 0.396078438f, 0.396078438f, 0.419607848f);
            targeting.transform.FindChild("origin").GetComponent<ParticleSystem>().startColor = new Color(0.882352948f, 0.396078438f, 0.396078438f, 0.419607848f);
            targeting.GetComponent<LineRenderer>().materials[0].color = new Color(0.662745118f, 0.611764729f, 0.611764729f, 0.878431368f);
            targeting.GetComponent<LineRenderer>().materials[1].color = new Color(0.462745112f, 0.0f, 0.0f, 1);
            targeting.GetComponent<LineRenderer>().materials[2].color = new Color(0.690196097f, 0.152941182f, 0.152941182f, 0.278431386f);
        }

        targeting.SetActive(false);
        CoroutineManager.Start(_StartTargetingLines2(targeting));
    } 
    
    /// <summary>
    /// Activates the line after the yield unless it was destroyed in the meantime, for example by
    /// OnMouseUp or RemoveTargetingLines; Unity's null check returns true for destroyed objects.
    /// </summary>
    IEnumerator _StartTargetingLines2(GameObject targetingLines)
    {
        yield return 0.4f;
        if (targetingLines != null)
        {
            targetingLines.SetActive(true);
        }
    }

    /// <summary>
    /// Press handler, reached through OnPress. It decides whether the card may be dragged and
    /// records the press point for later distance checks.
    /// </summary>
    void OnMouseDown()
    {
        if (GameModel.CurSide() != 0 || GameManager.mpIsObserving)
        {
            BlockDragCard(1);
            return;
        }

        // While this card is the attacker still waiting for targets, and no card is clicked, a
        // press starts a fresh targeting line instead of a drag.
        if ((GameModel.gameData.attacker == cardScript) && GameModel.CurGameState() == GameState.GameStateType.target && GameModel.gameData.targetsNeeded > 0 && GameModel.game.clickedCard == null)
        {
            StartTargetingLines();
            return;
        }
        // Board cards ignore presses while animations are running, and dragging is briefly
        // blocked.
        if (GameModel.AlliesContains(cardScript, null) || 
            GameModel.GetFirstHero() == cardScript ||
			GameModel.ItemsContains(cardScript, null))
        {
            if (!Gameplay.Instance.IsAnimationsDone())
            {
                BlockDragCard(1);
                return;
            }
        }

        // Per-press state is reset before deciding; dragging is then enabled only on the one path
        // that passes every check below.
        dragScript = gameObject.GetComponent<UIDragCard>();

        onPress = false;
        ignoreDrag = false;
        GameManager.isCardDraging = false;
        cardTran = transform;

        if (cardTran.parent == null)
        {
            if (dragScript)
            {
                // Hand-card checks in order: a card being shown, the card not highlighted, the
                // card being a valid target of the current attacker in the target state, or
                // animations still running each disable dragging, so the release is handled as a
                // click.
                if (GameModel.HandContains(cardScript, null))
                {
                    if (Gameplay.Instance.clickedCard != null)
                    {
                        dragScript.enabled = false;
                        Debug.Log("ignored mousedown on " + cardScript.GetCardName() + " because card is being shown");
                    }
                    else if (!cardScript.isHighlighted)
                    {
                        dragScript.enabled = false;
                    }
                    else if (!cardScript.CanBeCanceled() && !GameModel.HandContains(cardScript, null))
                    {
                        dragScript.enabled = false;
                    }
                    else if (cardScript.isHighlighted && GameModel.gameData.attacker != null &&
                             GameModel.gameData.attacker.GetTargets().Contains(cardScript) && 
                             GameModel.CurGameState() == GameState.GameStateType.target)
                    {
                        dragScript.enabled = false;
                    }
                    else if (!Gameplay.Instance.IsAnimationsDone())
                    {
                        dragScript.enabled = false;
                    }
                    else
                    {
                        // Allowed: the rotation is saved for snap-back, the sTween calls rotate
                        // the card toward zero and move it by 10 on y, and onPress is armed so
                        // Update can detect the drag.
                        dragScript.enabled = true;
                        firstRotation = cardTran.eulerAngles;
                        sTween.rotateTo(gameObject, 0.2f, 0.1f, 0, 0, 0);
                        sTween.moveBy(gameObject, 0.2f, 0.1f, 0, 10, 0);
                        if (GameModel.CurSide() == 0)
                        {
                            onPress = true;
                        }
                    }
                }
                else
                {
                    dragScript.enabled = false;
                }
            }
            // OnMouseUp's snap-back passes this value back to sTween.moveTo.
            firstClickPos = cardTran.position;
        }
        else
        {
            // A card parented to another card is never dragged, and its press point is kept in
            // local space.
            if (dragScript)
            {
                dragScript.enabled = false;
            }
            firstClickPos = cardTran.localPosition;
        }
    }

    /// <summary>
    /// Release handler, reached through OnPress. It treats the release as a plain click, or, when
    /// the card was dragged or owns a targeting line, resolves the drop according to the game
    /// state.
    /// </summary>
    void OnMouseUp()
    {
        // With side 1 current and GameManager.mid at zero, the release counts as a click on the
        // card; the side check below then returns.
        if (GameModel.CurSide() == 1 && GameManager.mid == 0)
        {
            Gameplay.Instance.CardClick(cardScript);
            BlockDragCard(0.5f);
        }

        if (GameModel.CurSide() != 0 || GameManager.mpIsObserving)
        {
            return;
        }

        // Attachment cards have their running tweens stopped on release.
        if (cardTran != null && cardScript.cardSubType == CardSubTypeEnum.Attachment)
        {
            sTween.stop(cardTran.gameObject);
        }

        // Global drag state is cleared only if this card owns it.
        onPress = false;
        if (gameObject == GameManager.cardDragingObj)
        {
            GameManager.isCardDraging = false;
            GameManager.cardDragingObj = null;
        }
        cardTran = transform;

        // Cards without a drag component can only be clicked.
        if (dragScript == null)
        {
            Gameplay.Instance.CardClick(cardScript);
            BlockDragCard(0.5f);
            return;
        }

        // Drop path: the drag component was on and the card moved past DidCardMove's threshold, or
        // a targeting line exists. Because && binds tighter than ||, a targeting line alone is
        // enough. Anything else goes to the final else as a click.
        if (dragScript.enabled && !ignoreDrag && DidCardMove() ||
            gameObject.transform.Find("Targeting(Clone)") != null)
        {
            dragScript.enabled = false;
            // Set when the drop achieves nothing, so the card is tweened back to where it was
            // pressed.
            bool fTargeted = false;

            // Sacrifice: a highlighted card dropped within 16 units in x and 24 in z of side 0's
            // resource slot is recorded and sacrificed. Example: with the slot at (0, 0, 0), a
            // drop at (10, y, -20) is inside, while (20, y, 0) is outside and snaps back.
            if (GameModel.CurGameState() == GameState.GameStateType.sacrifice)
            {
                if (GameModel.gameData.highlightedCards.Contains(cardScript))
                {
                    Vector3 pos = cardTran.position;
                    Vector3 loc = Playmat.ResourcesLocation(0, 0);
                    if (pos.x <= loc.x + 16f &&
                        pos.x >= loc.x - 16 &&
                        pos.z <= loc.z + 24 &&
                        pos.z >= loc.z - 24)
                    {
                        GameManager.RecordMove(GameManager.MoveTypeEnum.sacrifice, cardScript);
                        Gameplay.Instance.controllers[0].SacrificeCard(cardScript);
                    }
                    else
                    {
                        fTargeted = true;
                    }
                }
                else
                {
                    fTargeted = true;
                }

            }
            else if (GameModel.CurGameState() == GameState.GameStateType.action)
            {
                // In the action state, releasing the hero counts as a click, not a drop.
                bool fWasHero = false;
                if (GameModel.GetHero() != null)
                {
                    if (GameModel.GetHero() == cardScript)
                    {
                        Gameplay.Instance.CardClick(cardScript);
                        BlockDragCard(0.5f);
                        fWasHero = true;
                    }
                }

                if (!fWasHero)
                {
                    if (GameModel.gameData.highlightedCards.Contains(cardScript))
                    {
                        if (GameModel.HandContains(cardScript,null))
                        {
                            // A highlighted hand card dropped inside the world rectangle x from
                            // -121 to 52 and z from -128 to -10 is recorded and cast; outside it,
                            // the card snaps back. Example: a drop at x 0, z -50 casts, while one
                            // at z 0 returns.
                            Vector3 pos = cardTran.position;
                            //CARDCASTING
                            if (pos.x <= 52 &&
                                    pos.x >= -121f &&
                                    pos.z <= -10 &&
                                    pos.z >= -128)
                            {
                                GameManager.RecordMove(GameManager.MoveTypeEnum.cast, cardScript);
                                Gameplay.Instance.controllers[0].Cast(cardScript);
                            }
                            else
                            {
                                fTargeted = true;
                            }
                        }
                        else
                        {
                            // Highlighted cards outside the hand are clicked rather than dropped.
                            Gameplay.Instance.CardClick(cardScript);
                            BlockDragCard(0.5f);
                        }
                    }
                    else
                    {
                        fTargeted = true;
                    }
                }
            }
            else if (GameModel.CurGameState() == GameState.GameStateType.target)
            {
                // In the target state only the attacker's release picks a target; releases on
                // other cards change nothing here.
                if (cardScript == GameModel.gameData.attacker)
                {
                    if (GameModel.gameData.highlightedCards.Count > 0)
                    {
                        // Multi-target mode after at least one pick: each collider under the
                        // pointer (first touch, else mouse) is matched against highlighted cards.
                        // It skips this card, cards attached to it, unhighlighted cards, and cards
                        // already in _targetList. The break counts each hit at most once, and
                        // cardIndex keeps the last match.
                        if (GameModel.gameData.isMultipleTargets && GameModel.gameData.targetsPicked > 0)
                        {
                            Ray ray;
                            if (Input.touchCount > 0)
                            {
                                ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                            }
                            else
                            {
                                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                            }
                            // RaycastAll returns hits in no guaranteed order, so which match ends
                            // up in cardIndex follows hit order.
                            RaycastHit[] hits = Physics.RaycastAll(ray);

                            int highlightedHits = 0;
                            int cardIndex = 0;
                            for (var i = 0; i < hits.Length; i++)
                            {
                                for (var j = 0; j < GameModel.gameData.highlightedCards.Count; j++)
                                {
                                    if (GameModel.gameData.highlightedCards[j].gameObject != gameObject)
                                    {
                                        List<QuasaRelCard> attachedCardsList = new List<QuasaRelCard>(cardScript.attachedCards);
                                        bool fIsAttached = false;
                                        if (attachedCardsList.Count > 0)
                                        {
                                            foreach (QuasaRelCard cardAttached in attachedCardsList)
                                            {
                                                if (cardAttached.gameObject == GameModel.gameData.highlightedCards[j].gameObject)
                                                {
                                                    fIsAttached = true;
                                                }
                                            }
                                        }

                                        if (!fIsAttached &&
                                            GameModel.gameData.highlightedCards[j].gameObject == hits[i].collider.gameObject &&
                                            GameModel.gameData.highlightedCards[j].isHighlighted &&
                                            !_targetList.Contains(GameModel.gameData.highlightedCards[j]))
                                        {
                                            highlightedHits++;
                                            cardIndex = j;
                                            break;
                                        }
                                    }
                                }
                            }

                            // With no valid target under the pointer, the current line is removed
                            // unless a card is being shown; targets picked so far stay.
                            if (highlightedHits == 0)
                            {
                                foreach (Transform t in transform)
                                {
                                    if (t.gameObject.name.Contains("Targeting"))
                                    {
                                        if ((CurrentTargetingLine == t.gameObject) && ((GameModel.game.clickedCard == null)))
                                        {
                                            Destroy(t.gameObject);
                                        }
                                    }
                                }
                            }
                            else if (highlightedHits == 1)
                            {
                                // Exactly one match becomes the next target; two or more
                                // overlapping matches are ignored.
                                Debug.Log("mouse up and target chosen.");

                                GameModel.SetTarget(GameModel.gameData.highlightedCards[cardIndex], true);
                            }
                        }
                        else
                        {
                            Debug.Log("not multiple targets and not one picked already");

                            // Single-target path: the same raycast, plus a check for the pointer
                            // being over this card. Unlike the multi-target path, highlighted
                            // state and _targetList are not checked here.
                            Ray ray;
                            if (Input.touchCount > 0)
                            {
                                ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                            }
                            else
                            {
                                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                            }

                            RaycastHit[] hits = Physics.RaycastAll(ray);

                            int highlightedHits = 0;
                            int cardIndex = 0;
                            bool fClickedOnSelf = false;
                            for (var i = 0; i < hits.Length; i++)
                            {
                                if (hits[i].collider.gameObject == gameObject)
                                {
                                    fClickedOnSelf = true;
                                }
                                for (var j = 0; j < GameModel.gameData.highlightedCards.Count; j++)
                                {
                                    if (GameModel.gameData.highlightedCards[j].gameObject != gameObject)
                                    {

                                        List<QuasaRelCard> attachedCardsList = new List<QuasaRelCard>(cardScript.attachedCards);
                                        bool fIsAttached = false;
                                        if (attachedCardsList.Count > 0)
                                        {
                                            foreach (QuasaRelCard cardAttached in attachedCardsList)
                                            {
                                                if (cardAttached.gameObject == GameModel.gameData.highlightedCards[j].gameObject)
                                                {
                                                    fIsAttached = true;
                                                }
                                            }
                                        }

                                        if (!fIsAttached &&
                                            GameModel.gameData.highlightedCards[j].gameObject == hits[i].collider.gameObject)
                                        {
                                            highlightedHits++;
                                            cardIndex = j;
                                            break;
                                        }
                                    }
                                }
                            }

                            // Releasing over the attacker itself shows the card, whatever else was
                            // hit.
                            if (fClickedOnSelf)
                            {
                                Debug.Log("selfClick");
                                Gameplay.Instance.ShowCard(cardScript);
                                return;
                            }

                            // Nothing valid hit. The checks below, in order, send the attacker
                            // back to cast position and keep targeting open: an ally or item not
                            // yet on the table, an attacker with no targets, an ability aimed at
                            // an attachment, or a first target in a graveyard or deck.
                            if (highlightedHits == 0)
                            {
                                if (GameModel.gameData.attacker.cardType == CardTypeEnum.Ally && !GameModel.AlliesContains(GameModel.gameData.attacker,null))
                                {
                                    GameModel.gameData.attacker.cardScript.MoveToCastPosition();
                                    return;
                                }
                                else if ((GameModel.gameData.attacker.cardType == CardTypeEnum.Item) && !GameModel.ItemsContains(GameModel.gameData.attacker,null))
                                {
                                    GameModel.gameData.attacker.cardScript.MoveToCastPosition();
                                    return;
                                }
                                else if (GameModel.gameData.attacker.GetTargets().Count == 0)
                                {
                                    GameModel.gameData.attacker.cardScript.MoveToCastPosition();
                                    return;
                                }
                                else if ((GameModel.gameData.attacker.cardType == CardTypeEnum.Ability) && GameModel.gameData.attacker.GetTargets()[0].cardSubType == CardSubTypeEnum.Attachment)
                                {
                                    GameModel.gameData.attacker.cardScript.MoveToCastPosition();
                                    return;
                                }
                                else if (GameModel.GraveyardContains(GameModel.gameData.attacker.GetTargets()[0], null) || 
									     GameModel.DeckContains(GameModel.gameData.attacker.GetTargets()[0]))
                                {
                                    GameModel.gameData.attacker.cardScript.MoveToCastPosition();
                                    return;
                                }
                                else if (GameModel.gameData.castedFromButton)
                                {
                                    // A cast started from a button keeps targeting open and only
                                    // removes the current line.
                                    foreach (Transform t in transform)
                                    {
                                        if (t.gameObject.name.Contains("Targeting"))
                                        {
                                            if (CurrentTargetingLine == t.gameObject)
                                            {
                                                Destroy(t.gameObject);
                                            }
                                        }
                                    }
                                    return;
                                }
                                else if ((GameModel.gameData.attacker.cardType == CardTypeEnum.Ability) && !GameModel.gameData.attacker.CanBeCanceled() && (GameModel.gameData.attacker.GetTargets().Count > 0)
                                         && GameModel.HandContains(GameModel.gameData.attacker.GetTargets()[0], null)
                                         && (GameModel.gameData.attacker.cardNumber == 140) && GameModel.gameData.attacker.cardSet == CardSet.Fates)
                                {
                                    // A non-cancellable ability numbered 140 from the Fates set
                                    // whose first target is in hand also returns to cast position,
                                    // with its line removed.
                                    GameModel.gameData.attacker.cardScript.MoveToCastPosition();
                                    foreach (Transform t in transform)
                                    {
                                        if (t.gameObject.name.Contains("Targeting"))
                                        {
                                            if (CurrentTargetingLine == t.gameObject)
                                            {
                                                Destroy(t.gameObject);
                                            }
                                        }
                                    }
                                    return;
                                }
                                else
                                {
                                    // Any other miss cancels targeting and clears the cast
                                    // bookkeeping; the loop after it removes the current line.
                                    GameModel.gameData.castedFromButton = false;
                                    GameModel.gameData.CastedCard = null;
                                    Gameplay.Instance.controllers[0].CancelTargeting();
                                }
                                foreach (Transform t in transform)
                                {
                                    if (t.gameObject.name.Contains("Targeting"))
                                    {
                                        if (CurrentTargetingLine == t.gameObject)
                                        {
                                            Destroy(t.gameObject);
                                        }
                                    }
                                }
                            }
                            else if (highlightedHits == 1)
                            {
                                // One match sets the target.
                                GameModel.SetTarget(GameModel.gameData.highlightedCards[cardIndex], true);
                            }
                            else
                            {
                                // Several matches, with cardIndex on the last one. A graveyard
                                // target forwards an OnMouseDown message to the player's graveyard
                                // object; a card with a parent clicks its parent card instead.
                                if (GameModel.GraveyardContains(GameModel.gameData.highlightedCards[cardIndex], null))
                                {
                                    if (Gameplay.Instance.playerGraveyard != null)
                                    {
                                        Gameplay.Instance.playerGraveyard.SendMessage("OnMouseDown");
                                    }
                                }
                                else if (GameModel.gameData.highlightedCards[cardIndex].gameObject.transform.parent != null)
                                {
                                    Gameplay.Instance.CardClick(GameModel.gameData.highlightedCards[cardIndex].gameObject.transform.parent.GetComponent<CardObject>().cardScript);
                                }
                            }
                        }
                    }
                    else
                    {
                        fTargeted = true;
                    }
                }
            }
            else if (cardTran.parent == null)
            {
                fTargeted = true;
            }

            // Snap-back is skipped in the target state, where the attacker keeps its line.
            // Elsewhere the card tweens back to its press position and rotation, and dragging is
            // blocked for 0.1 seconds.
            if (fTargeted)
            {
                if (GameModel.CurGameState() != GameState.GameStateType.target)
                {
                    sTween.moveTo(gameObject, 0.1f, 0, firstClickPos);
                    sTween.rotateTo(gameObject, 0, 0, firstRotation);
                    BlockDragCard(0.1f);
                }
            }
        }
        else
        {
            // Not a drop: tweens such as the press lift are stopped, the release is treated as a
            // click, and dragging is blocked for half a second so the click isn't followed by a
            // drag.
            sTween.stop(cardTran.gameObject);
            Gameplay.Instance.CardClick(cardScript);
            BlockDragCard(0.5f);
        }
    }

    /// <summary>
    /// Decides what a starting drag means and begins it. Only highlighted cards act, and not while
    /// an attack is under way or while further targets are being picked in multi-target mode.
    /// </summary>
    private void StartingDrag(QuasaRelCard card)
    {
        if (!GameModel.gameData.highlightedCards.Contains(card) || GameModel.gameData.isAttacking)
        {
            return;
        }
        if (GameModel.CurGameState() == GameState.GameStateType.target && GameModel.gameData.isMultipleTargets && GameModel.gameData.targetsPicked > 0)
        {
            return;
        }

        bool fIsCast = false;
        bool fIsAttack = false;
        bool fIsAbility = false;

        QuasaRelCard hero = GameModel.GetHero();

        // A hand card is a cast. An ally that can attack, or the hero with a weapon whose attack
        // is above zero, is an attack. Any card outside the hand that can use an ability is also
        // flagged as an ability; when both apply, the attack branch runs first.
        if (GameModel.HandContains(card, null))
        {
            fIsCast = true;
        }
        else if (GameModel.AlliesContains(card, null))
        {
            if (card.CanAttack())
            {
                fIsAttack = true;
            }
        }
        else if (hero == card && GameModel.GetWeapon(hero) != null)
        {
            QuasaRelCard weapon = GameModel.GetWeapon(hero);
            if (weapon.attack > 0 && hero.CanAttack())
            {
                fIsAttack = true;
            }
        }

        if (fIsCast)
        {
            // Cards that disable drag when cast start nothing here and are left to the cast
            // rectangle in OnMouseUp.
            if (card.DisableDragWhenCast())
            {
                return;
            }
        }

        if (card != null && !GameModel.HandContains(card, null))
        {
            if (card.CanUseAbility())
            {
                fIsAbility = true;
            }
        }

        // OnDrag and the guard at the top of this method read these flags, which prevents a second
        // attack or ability drag while they are set.
        GameModel.gameData.isAttacking = fIsAttack;
        GameModel.gameData.isAbility = fIsAbility;

        if (fIsAttack)
        {
            GameManager.RecordMove(GameManager.MoveTypeEnum.attack, card);
            Gameplay.Instance.controllers[0].StartAttack(card);
            StartTargetingLines();
        }
        else if (fIsCast)
        {
            // Only targeted casts start from a drag; a cast with zero targets waits for a release
            // inside the cast rectangle.
            if (card.NumberOfTargets() > 0)
            {
                GameManager.RecordMove(GameManager.MoveTypeEnum.cast, card);
                GameModel.gameData.isAttacking = false;
                GameModel.gameData.isAbility = false;
                GameModel.gameData.castedFromButton = false;
                Gameplay.Instance.controllers[0].Cast(card);
                // A line is drawn only when the first target is a board card: not an attachment,
                // and not in a graveyard or deck.
                if (card.GetTargets().Count > 0 && card.GetTargets()[0].cardSubType != CardSubTypeEnum.Attachment && !GameModel.GraveyardContains(card.GetTargets()[0], null)
					&& !GameModel.DeckContains(card.GetTargets()[0]))
                {
                    StartTargetingLines();
                }
            }
        }
        else if (fIsAbility)
        {
            // Abilities follow the cast steps, with isAbility kept true.
            GameManager.RecordMove(GameManager.MoveTypeEnum.cast, card);
            GameModel.gameData.isAttacking = false;
            GameModel.gameData.isAbility = true;
            GameModel.gameData.castedFromButton = false;
            Gameplay.Instance.controllers[0].Cast(card);
            if (card.GetTargets().Count > 0 && card.GetTargets()[0].cardSubType != CardSubTypeEnum.Attachment && !GameModel.GraveyardContains(card.GetTargets()[0], null)
				&& !GameModel.DeckContains(card.GetTargets()[0]))
            {
                StartTargetingLines();
            }
        }
    }

    /// <summary>
    /// Drag threshold scaled with the interface. With GUIScale 2, the card must be more than 20
    /// units from the press point. GUIScale is an int, so the threshold moves in steps of 10.
    /// </summary>
    private bool DidCardMove()
    {
        int GUIScale = GameManager.GetGUIScale();
        float distance = Vector3.Distance(cardTran.position, firstClickPos);

        return distance > 10 * GUIScale;
    }

    /// <summary>
    /// Destroys every child whose name contains Targeting, including lines CurrentTargetingLine no
    /// longer points at. Destroy takes effect at the end of the frame, so the children being
    /// iterated stay valid during the loop.
    /// </summary>
    public void RemoveTargetingLines()
    {
        foreach (Transform t in transform)
        {
            if (t.gameObject.name.Contains("Targeting"))
            {
                Destroy(t.gameObject);
            }
        }
    }

    /// <summary>
    /// Unhighlights every chosen target and empties the list for the next round of targeting.
    /// </summary>
    public void UnhighlightTargetedCards()
    {
        foreach (QuasaRelCard card in _targetList)
        {
            card.HighlightCard(false);
        }
        _targetList.Clear();
    }

    /// <summary>
    /// Runs targeting cleanup in a coroutine, so it happens after a yield rather than at once.
    /// </summary>
    public void RemoveTargetingLinesAi()
    {
        CoroutineManager.Start(_RemoveTargetingLinesCoroutine());
    }

    /// <summary>
    /// CastedCard is cleared even if the card was destroyed meanwhile. The rest needs the object,
    /// and it uses the target list of whichever side is current when the coroutine resumes.
    /// </summary>
    IEnumerator _RemoveTargetingLinesCoroutine()
    {
        yield return 0.1f;
        GameModel.gameData.CastedCard = null;
        if (gameObject != null)
        {
            RemoveTargetingLines();

            foreach (QuasaRelCard card in GameModel.game.controllers[GameModel.CurSide()].targetList)
            {
                card.HighlightCard(false);
            }
            GameModel.game.controllers[GameModel.CurSide()].targetList.Clear();

            cardScript.HighlightCard(false);
        }
    }

    /// <summary>
    /// Draws a line from this card to a given target after a yield, without the pointer.
    /// </summary>
    public void CreateDelayedTargetingLine(QuasaRelCard target)
    {
        CoroutineManager.Start(_createDelayedTargetingLine(target));
    }

    IEnumerator _createDelayedTargetingLine(QuasaRelCard target)
    {
        yield return 0.4f;
        // Nothing happens if no targets are needed by the time it resumes. The line goes on the
        // blockTargeting layer, with its end fixed at the target's position raised by the line's
        // YOffSet.
        if (GameModel.gameData.targetsNeeded > 0)
        {
            GameObject targeting = Instantiate(Resources.Load("Targeting"),
                                       gameObject.transform.position,
                                       Quaternion.Euler(Vector3.zero)) as GameObject;
            targeting.transform.parent = gameObject.transform;
            targeting.gameObject.layer = LayerMask.NameToLayer("blockTargeting");
            RayCastMouseDrag rayCastMouseDrag = targeting.GetComponent<RayCastMouseDrag>();
            rayCastMouseDrag.Target.position = target.gameObject.transform.position + new Vector3(0, rayCastMouseDrag.YOffSet, 0);
            if (GameModel.gameData.targetsPicked > 1)
            {
                ParticleSystem.EmissionModule em = targeting.GetComponent<RayCastMouseDrag>().Origin.gameObject.GetComponent<ParticleSystem>().emission;
                em.enabled = false;
            }
        }
    }

    /// <summary>
    /// Tweens the card to a fixed world position, zero rotation and unit scale over the given time
    /// in seconds.
    /// </summary>
    public void MoveToCastPosition(float time)
    {
        sTween.moveTo(gameObject, time, 0, new Vector3(-103, 166, -69.6f));
        sTween.rotateTo(gameObject, time, 0, Vector3.zero);
        sTween.scaleTo(gameObject, time, 0, Vector3.one);
    }

	/// <summary>
	/// Switches between small corner numbers and an enlarged layout. Zoom applies only to allies,
	/// items, or the hero GameModel.GetHero returns for the card, and only while the card sits
	/// exactly on its slot, so a moving card shows small numbers. Icons refresh on every zoomed
	/// frame, but positions and scales change only when the zoom state flips.
	/// </summary>
	void AutoZoomNumbers()
    {
        if (GameModel.isSimulating)
        {
            // Fix bug with Billboad Numbers throwing errors because simulation has destroyed objects.
            return;
        }

		bool zoom = false;

		if (GameModel.AlliesContains(cardScript, null) || 
			GameModel.ItemsContains(cardScript, null) || 
			GameModel.GetHero(cardScript) == cardScript)
        {
            if (IsAtRestPosition())
            {
                zoom = true;
            }
        }

		// UpdateIcons runs before currentlyZoomed is updated, so on the first zoomed frame it
		// still sees false and leaves the tints white; stat tints appear from the next frame.
		if (zoom) {
			UpdateIcons();
		}

		// Because currentlyZoomed starts false, a card that has never zoomed keeps its prefab
		// number layout.
		if (zoom == currentlyZoomed) {
			return;
		}
		currentlyZoomed = zoom;
		
		if (zoom == true) {
            // Heroes use scale 1 with numbers at x ±13; other cards use 1.7 at x ±8.78.
            if (cardScript.cardType == CardTypeEnum.Hero)
            {
                health.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                health.localPosition = new Vector3(-13f, 0.2f, 19f);
                attack.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				attack.localPosition = new Vector3(13f, 1.0f, 19f);
            }
            else
            {
                health.localScale = new Vector3(1.7f, 1.7f, 1.7f);
                health.localPosition = new Vector3(-8.78f, 0.2f, 15.4f);
                attack.localScale = new Vector3(1.7f, 1.7f, 1.7f);
                attack.localPosition = new Vector3(8.78f, 0.2f, 15.4f);
            }

            // Each background copies its number's scale and sits slightly lower in y so the number
            // draws over its icon; the hero's attack icon is also shifted 1.5 along z.
            attackBG.localScale = attack.localScale;

            if (cardScript.cardType == CardTypeEnum.Hero)
            {
                attackBG.localPosition = new Vector3(attack.localPosition.x, attack.localPosition.y - 0.8f, attack.localPosition.z + 1.5f);
            }
            else
            {
                attackBG.localPosition = new Vector3(attack.localPosition.x, attack.localPosition.y - 0.1f, attack.localPosition.z);
            }

            healthBG.localScale = health.localScale;
            healthBG.localPosition = new Vector3(health.localPosition.x, health.localPosition.y - 0.1f, health.localPosition.z);
        }
		else {
            // Unzoomed: numbers shrink to 0.39 near the card corners, tints reset to white and
            // icons hide. A hero shows its ShadowEnergy child only while shadowEnergy is above
            // zero.
            health.localScale = new Vector3(0.39f, 0.39f, 0.39f);
			health.localPosition = new Vector3(-13.46840f, 0.02f, 20.55584f);
            health.GetComponent<Renderer>().material.color = Color.white;

            attack.localScale = new Vector3(0.39f, 0.39f, 0.39f);
			attack.localPosition = new Vector3(13.46840f, 0.02f, 20.55584f);
            attack.GetComponent<Renderer>().material.color = Color.white;

			attackBG.gameObject.SetActive(false);
			healthBG.gameObject.SetActive(false);
			if (cardScript.cardType == CardTypeEnum.Hero) {
				if (cardScript.shadowEnergy > 0) {
					Transform t = gameObject.transform.Find("ShadowEnergy");
					t.gameObject.SetActive(true);
				} else {
					Transform t = gameObject.transform.Find("ShadowEnergy");
					t.gameObject.SetActive(false);
				}
			}
        }
	}

    /// <summary>
    /// True only when the card stands exactly on the slot the playmat gives its zone.
    /// Vector3.Equals compares components exactly, unlike ==, so a tween that stops a tiny distance
    /// off counts as not at rest.
    /// </summary>
    public bool IsAtRestPosition()
    {
        // Unity's overloaded == reports a destroyed component as null, which covers calls after
        // destruction.
        if (this == null || gameObject == null)
        {
            return false;
        }
        Vector3 atRestPos = Vector3.zero;
        // The slot index is found by scanning the owner's allies, and the loop stops at the card's
        // index. Example: the third ally gives z 2, so AlliesLocation(owner, 2) is used.
        if (GameModel.AlliesContains(cardScript, null))
        {
            int z = 0;
            for (; z < GameModel.AlliesCount(cardScript.ownerSide); z++)
            {
                if (GameModel.GetAlly(cardScript.ownerSide, z) == cardScript)
                {
                    break;
                }
            }
            atRestPos = Playmat.AlliesLocation(cardScript.ownerSide, z);
        }
        else if (GameModel.ItemsContains(cardScript, null))
        {
            // Items and the graveyard use the same index scan with their own slot locations.
            int z = 0;
            for (; z < GameModel.ItemsCount(cardScript.ownerSide); z++)
            {
                if (GameModel.GetItem(cardScript.ownerSide, z) == cardScript)
                {
                    break;
                }
            }
            atRestPos = Playmat.ItemsLocation(cardScript.ownerSide, z);
        }
        else if (GameModel.GraveyardContains(cardScript, null))
        {
            int z = 0;
            for (; z < GameModel.GraveyardCount(cardScript.ownerSide); z++)
            {
                if (GameModel.GetGraveyard(cardScript.ownerSide, z) == cardScript)
                {
                    break;
                }
            }
            atRestPos = Playmat.GraveyardLocation(cardScript.ownerSide, z);
        }
        else if ((GameModel.GetHero(0)) == cardScript)
        {
            atRestPos = Playmat.HeroLocation(GameModel.GetHero(0));
        }
        else if ((GameModel.GetHero(1)) == cardScript)
        {
            atRestPos = Playmat.HeroLocation(GameModel.GetHero(1));
        }

        if (gameObject.transform.position.Equals(atRestPos))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sets icon textures and visibility for the card's kind, checked in this order: hero, ally,
    /// weapon, armor, anything else.
    /// </summary>
    private void UpdateIcons()
    {
        // Hero: the attack slot shows shadow energy, and its number and icon appear only when it
        // is above zero. The small ShadowEnergy indicator is hidden either way while zoomed.
        if (cardScript.cardType == CardTypeEnum.Hero)
        {
            healthBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_health");
            healthBG.gameObject.SetActive(true);
            attackBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_se");

            if (cardScript.shadowEnergy > 0)
            {
                attackBG.gameObject.SetActive(true);
                attack.gameObject.SetActive(true);
                Transform t = gameObject.transform.Find("ShadowEnergy");
                t.gameObject.SetActive(false);
            }
            else
            {
                attackBG.gameObject.SetActive(false);
                attack.gameObject.SetActive(false);
                Transform t = gameObject.transform.Find("ShadowEnergy");
                t.gameObject.SetActive(false);
            }
        }
        else if (cardScript.cardType == CardTypeEnum.Ally)
        {

            healthBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_health");
            healthBG.gameObject.SetActive(true);
            attackBG.gameObject.SetActive(true);

            // The attack icon follows attackType; Claw and Fangs share one icon, and any unlisted
            // type hides the icon.
            if (cardScript.attackType == AttackTypeEnum.Bow)
            {
                attackBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_bow");
            }
            else if (cardScript.attackType == AttackTypeEnum.Claw || cardScript.attackType == AttackTypeEnum.Fangs)
            {
                attackBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_claw");
            }
            else if (cardScript.attackType == AttackTypeEnum.Electric)
            {
                attackBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_lightning");
            }
            else if (cardScript.attackType == AttackTypeEnum.Fire)
            {
                attackBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_fire");
            }
            else if (cardScript.attackType == AttackTypeEnum.Ice)
            {
                attackBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_ice");
            }
            else if (cardScript.attackType == AttackTypeEnum.Magic)
            {
                attackBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_arcane");
            } 
			else if (cardScript.attackType == AttackTypeEnum.Physical)
			{
				attackBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_blade");
			}
			else
			{
				attackBG.gameObject.SetActive(false);
			}

			// While zoomed, stats are tinted against printed values: green above, red below, white
			// when equal. Example: curHealth 5 with originalHealth 3 turns health green.
			if (currentlyZoomed && cardScript.curHealth > cardScript.originalHealth)
            {
                health.GetComponent<Renderer>().material.color = new Color(0.6f, 1.0f, 0.6f);
            }
            else if (currentlyZoomed && cardScript.curHealth < cardScript.originalHealth)
            {
				health.GetComponent<Renderer>().material.color = new Color(1.0f, 0.6f, 0.6f);
            }
            else
            {
                health.GetComponent<Renderer>().material.color = Color.white;
            }

			if (currentlyZoomed && cardScript.attack > cardScript.originalAttack)
            {
				attack.GetComponent<Renderer>().material.color = new Color(0.6f, 1.0f, 0.6f);
            }
			else if (currentlyZoomed && cardScript.attack < cardScript.originalAttack)
            {
				attack.GetComponent<Renderer>().material.color = new Color(1.0f, 0.6f, 0.6f);
            }
            else
            {
                attack.GetComponent<Renderer>().material.color = Color.white;
            }
        }
        else if (cardScript.cardSubType == CardSubTypeEnum.Weapon)
        {

            healthBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_durability");
            // A durability of 99 or more hides the durability icon.
            if (cardScript.durability < 99)
            {
                healthBG.gameObject.SetActive(true);
            }
            else
            {
                healthBG.gameObject.SetActive(false);
            }
            attackBG.gameObject.SetActive(true);
            if (cardScript.attackType == AttackTypeEnum.Bow)
            {
                attackBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_bow");
            }
            else if (cardScript.attackType == AttackTypeEnum.Claw || cardScript.attackType == AttackTypeEnum.Fangs)
            {
                attackBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_claw");
            }
            else if (cardScript.attackType == AttackTypeEnum.Electric)
            {
                attackBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_lightning");
            }
            else if (cardScript.attackType == AttackTypeEnum.Fire)
            {
                attackBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_fire");
            }
            else if (cardScript.attackType == AttackTypeEnum.Ice)
            {
                attackBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_ice");
            }
            else if (cardScript.attackType == AttackTypeEnum.Magic)
            {
                attackBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_arcane");
            } 
			else if (cardScript.attackType == AttackTypeEnum.Physical)
			{
				attackBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_blade");
			}
			else
			{
				attackBG.gameObject.SetActive(false);
			}

			// Weapons tint only attack; the health slot holds durability instead.
			if (currentlyZoomed && cardScript.attack > cardScript.originalAttack)
            {
				attack.GetComponent<Renderer>().material.color = new Color(0.6f, 1.0f, 0.6f);
            }
            else if (currentlyZoomed && cardScript.attack < cardScript.originalAttack)
            {
				attack.GetComponent<Renderer>().material.color = new Color(1.0f, 0.6f, 0.6f);
            }
            else
            {
                attack.GetComponent<Renderer>().material.color = Color.white;
            }
        }
        else if (cardScript.cardSubType == CardSubTypeEnum.Armor)
        {
            // Armor shows defense in the health slot and durability in the attack slot, with no
            // tinting.
            healthBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_defense");
            healthBG.gameObject.SetActive(true);
            attackBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_durability");
            attackBG.gameObject.SetActive(true);
        }
        else
        {
            // Other cards hide attack entirely and use the health slot only for durability, shown
            // when the card has actual durability.
            attack.gameObject.SetActive(false);
            attackBG.gameObject.SetActive(false);
            if (cardScript.HasActualDurability())
            {
                health.gameObject.SetActive(true);
                healthBG.gameObject.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_durability");
                healthBG.gameObject.SetActive(true);
            }
            else
            {
                health.gameObject.SetActive(false);
                healthBG.gameObject.SetActive(false);
            }
        }
    }
}
