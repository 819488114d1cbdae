/*
 * Shows one enlarged card preview that tracks the mouse. A singleton, created on first access,
 * builds a single card object from the BasicCard resource. Each SetPopup overload hides it, loads
 * a card number or a live card into it, records the owner side and whether the card is a location,
 * then calls Show. Show refuses on mobile platforms, during a delay, or while certain menus or
 * panels are open. Each LateUpdate positions and turns the preview for the active scene. Delay
 * starts a countdown that Update runs down; until it ends, SetPopup and Show do nothing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Popup : MonoBehaviour
{
    /// <summary>
    /// The single preview object, built once in Init and reused for every card.
    /// </summary>
    private GameObject _popup;
    /// <summary>
    /// Transform of the singleton's own GameObject; set before Init so the preview is parented
    /// under it.
    /// </summary>
    private Transform parent;
    /// <summary>
    /// Seconds remaining, reduced by Time.deltaTime each frame.
    /// </summary>
    private float delayCountdown; // prevents the popup from showing up immediately

    /// <summary>
    /// Owner side of the shown card, 0 for previews set by card number. It chooses placement in the
    /// neutral camera view and the rotation of locations.
    /// </summary>
    private int popupSide;
    private static bool isLocation;

    /// <summary>
    /// First access creates a GameObject named Popup, adds this component, stores it in _instance,
    /// and only then calls Init. Init's Hide goes back through Instance, so _instance must already
    /// be set to avoid building a second one.
    /// </summary>
    public static Popup Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject manager = new GameObject("Popup");
                _instance = manager.AddComponent<Popup>();
                manager.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                manager.transform.localPosition = new Vector3(0f, 0f, 0f);
                _instance.parent = manager.transform;
                _instance.Init();
            }
            return _instance;
        }
    }
    private static Popup _instance = null;

    public void OnApplicationQuit()
    {
        // Lets a later access build a fresh instance instead of keeping a stale one.
        _instance = null;
    }

    private void Init()
    {
        if (_popup != null)
        {
            return;
        }
        
        // Loads a fixed starting card and hides it, so nothing shows until SetPopup.
        _popup = (GameObject)Instantiate(Resources.Load("BasicCard"));
        _popup.transform.parent = parent;
        _popup.transform.localPosition = new Vector3(-20f, 0, 54f);
        _popup.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        BasicCard bc = _popup.GetComponent<BasicCard>();
        bc.SetCard(21);
        bc.SetManager();
        Hide();
    }

    public void Update()
    {
        if (delayCountdown > 0f)
            delayCountdown -= Time.deltaTime;
    }

    public void LateUpdate()
    {
        // In the deck builder only the x sign changes: it is made positive when the mouse is on
        // the right half of the screen and negative on the left, mirroring the preview about x =
        // 0.
        if (SceneManager.GetActiveScene().name == "DeckBuilder")
        {
            Vector3 v = Instance._popup.transform.position;
            if (Input.mousePosition.x > Screen.width / 2 && v.x < 0)
            {
                v.x = v.x * -1;
            }
            else if (Input.mousePosition.x < Screen.width / 2 && v.x > 0)
            {
                v.x = v.x * -1;
            }
            Instance._popup.transform.position = v;

            if (isLocation)
            {
                Instance._popup.transform.rotation = Quaternion.Euler(0, (float)90.0, 0);
            }
            else
            {
                Instance._popup.transform.rotation = Quaternion.Euler(0, (float)0.0, 0);
            }
        }
        else if (SceneManager.GetActiveScene().name == "Gameplay")
        {
            // During play the preview moves only while the mouse is inside the screen and the game
            // hasn't ended in victory, defeat or a tie.
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Input.mousePosition.x < Screen.width)
            {
                if (Input.mousePosition.x > 0)
                {
                    if (Input.mousePosition.y < Screen.height)
                    {
                        if (Input.mousePosition.y > 0)
                        {
                            if (GameModel.CurGameState() != GameState.GameStateType.victory
                                && GameModel.CurGameState() != GameState.GameStateType.defeat
								&& GameModel.CurGameState() != GameState.GameStateType.tie)
                            {
                                RaycastHit hit;
                                Physics.Raycast(ray, out hit);

                                // The sine of (angle - 90) is the share of the ray that runs
                                // against the hit surface's normal. Stepping 71 / gamma along the
                                // ray therefore puts the preview 71 units from the camera,
                                // measured along that normal. Example: a head-on hit gives angle
                                // 180 and gamma 1, so the step is 71; at angle 150, gamma is about
                                // 0.866 and the step about 82.
                                float theAngle = Vector3.Angle(ray.direction, hit.normal);
                                theAngle -= 90;

                                float gamma = Mathf.Sin(theAngle * Mathf.PI / 180);

                                Vector3 v = ray.GetPoint(71 / gamma);

                                bool top;

                                // In the neutral camera view the owner side decides. In other
                                // views, a mouse in the lower half of the screen puts the preview
                                // on the top branch.
                                if (CameraControl.curPosition == CameraControl.CameraPosition.Neutral)
                                {
                                    if (popupSide == 0)
                                        top = true;
                                    else
                                        top = false;
                                }
                                else
                                {
                                    if (Input.mousePosition.y < Screen.height / 2)
                                    {
                                        top = true;
                                    }
                                    else
                                    {
                                        top = false;
                                    }
                                }

                                // Moves the preview half its collider size plus 4 in z and in x,
                                // so it sits beside the pointer rather than under it. x moves left
                                // for a mouse on the left half and right otherwise.
                                if (top)
                                {
                                    v.z = v.z - (_popup.gameObject.GetComponent<Collider>().bounds.size.z / 2) - 4;

                                    if (Input.mousePosition.x < Screen.width / 2)
                                    {
                                        v.x = v.x - (_popup.gameObject.GetComponent<Collider>().bounds.size.x / 2) - 4;
                                    }
                                    else
                                    {
                                        v.x = v.x + (_popup.gameObject.GetComponent<Collider>().bounds.size.x / 2) + 4;
                                    }
                                }
                                else
                                {
                                    v.z = v.z + (_popup.gameObject.GetComponent<Collider>().bounds.size.z / 2) + 4;

                                    if (Input.mousePosition.x < Screen.width / 2)
                                    {
                                        v.x = v.x - (_popup.gameObject.GetComponent<Collider>().bounds.size.x / 2) - 4;
                                    }
                                    else
                                    {
                                        v.x = v.x + (_popup.gameObject.GetComponent<Collider>().bounds.size.x / 2) + 4;
                                    }
                                }

                                _popup.transform.position = new Vector3(v.x, v.y, v.z);
                                // Locations are turned 90 or 270 degrees by owner side, with a
                                // matching tilt. Other cards are tilted by 90 minus the camera
                                // pitch to face the camera: a 60 degree pitch gives 30.
                                if (isLocation)
                                {
                                    if (popupSide == 0)
                                    {
                                        _popup.transform.rotation = Quaternion.Euler(0, (float)90.0, (float)19.0);
                                    }
                                    else
                                    {
                                        _popup.transform.rotation = Quaternion.Euler(0, (float)270.0, (float)341.0);
                                    }
                                }
                                else
                                {
                                    _popup.transform.rotation = Quaternion.Euler(90 - Camera.main.transform.rotation.eulerAngles.x, 0, 0);
                                }
                            }
                        }
                    }
                }
            }


        }
    }

    public static void SetPopupLocation(Vector3 loc)
    {
        // Sets a position directly; during play, LateUpdate overwrites it on the next frame it
        // runs its placement.
        Instance._popup.transform.position = loc;
    }

    public static void Hide()
    {
        Instance._popup.SetActive(false);
    }
    
    public static void Show()
    {
        // Mobile platforms never show the preview.
        if (Application.platform == RuntimePlatform.Android
                || Application.platform == RuntimePlatform.BlackBerryPlayer
                || Application.platform == RuntimePlatform.IPhonePlayer
                || Application.platform == RuntimePlatform.WP8Player)
            return;

        if (Instance.delayCountdown > 0f)
            return;

        // The scene name is compared in lower case, and the game menu check is skipped when there
        // is no Gameplay instance.
        if (SceneManager.GetActiveScene().name.ToLower() == "gameplay" && Gameplay.Instance != null && Gameplay.Instance.gameMenu.activeSelf)
            return;

        if(HeaderMenu.Instance.helpPanel.activeSelf)
            return;

        if (HeaderMenu.Instance.optionsPanel.activeSelf)
            return;

        if (!HeaderMenu.CanDrawOtherGUI())
            return;

        Instance._popup.SetActive(true);
    }

    public static void SetPopup(int theCardNumberAndSet)
    {
        if (Instance.delayCountdown > 0f)
            return;

        // Hiding first means the preview stays hidden if Show then refuses.
        Hide();
        Instance._popup.GetComponent<BasicCard>().SetCard(theCardNumberAndSet);
        // Previews from a bare number are always treated as side 0.
        Instance.popupSide = 0;
        
        // The location flag comes from decoding the number, since there is no live card to ask.
        CardNumberInfo cni = new CardNumberInfo(theCardNumberAndSet);
        if (cni.cardType == CardTypeEnum.Location)
        {
            isLocation = true;
        }
        else
        {
            isLocation = false;
        }

        Show();
    }

    public static void SetPopup(QuasaRelCard card)
    {
        if (Instance.delayCountdown > 0f)
            return;

        Hide();
        Instance._popup.GetComponent<BasicCard>().SetInfo(card);
        // Side and type come from the live card, so an enemy location gets the 270 degree
        // rotation.
        Instance.popupSide = card.ownerSide;

        if (card.cardType == CardTypeEnum.Location)
        {
            isLocation = true;
        }
        else
        {
            isLocation = false;
        }

        Show();
    }

    public static void Delay(float countdown)
    {
        // Overwrites any running countdown rather than adding to it.
        Instance.delayCountdown = countdown;
    }
}
