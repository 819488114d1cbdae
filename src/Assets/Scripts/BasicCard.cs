/*
 * Drives one card object: it forwards pointer events to the assigned manager object and builds the
 * card's look from a packed card number. SetCard(int) decodes that number through QuasaRelCard and
 * hands it to SetInfo. SetInfo picks front and foil texture names by set, swaps in pack artwork
 * for display numbers, scales the object, and shows attack and health digits from a shared texture
 * cache. Front and foil textures go through the DelayedLoadTexture that Awake takes from
 * cardFront.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class BasicCard : MonoBehaviour
{
	public int 		cardNumberAndSet;
	public GameObject manager;
	public Vector3 	lastPos = new Vector3(0, 0, 0);
	
	public Transform cardFront;
	public Transform foil;
	public Transform cardBack;
	public GameObject numOnes;
	public GameObject numTens;
	public GameObject numHundreds;
	public GameObject numThousands;

	private DelayedLoadTexture delayedLoadTextureScript;

	#region Shared Textures
	// Provides numeric text texture
	static Dictionary<int, Texture> numberTextures = new Dictionary<int, Texture>();
	/// <summary>
	/// Loads cards/numbers/&lt;num&gt; once and keeps it in a static dictionary shared by every
	/// card, so two cards showing 3 get the same asset. A missing resource loads as null, and that
	/// null is cached too, so it is not retried.
	/// </summary>
	public static Texture GetTextureForNumber(int num)
	{
		Texture texture;
		if(!numberTextures.TryGetValue(num, out texture))
		{
			var path = "cards/numbers/"+num;
			texture = (Texture)Resources.Load(path);
			numberTextures.Add(num, texture);
		}
		return texture;
	}
	#endregion

	public void Awake()
	{
		delayedLoadTextureScript = cardFront.GetComponent<DelayedLoadTexture>();
	}
	
	void OnMouseDown () 
	{
		// Input is dropped while GameManager reports a button tap at the last mouse position or
		// its press countdown is still above zero, which keeps a button press from also reaching
		// the card manager.
		if (GameManager.Instance.IsButtonTap(GameManager.lastMousePos) || GameManager.buttonPressCountdown > 0) return;
		
		if (manager)
		{
			// SendMessage here uses the default options, so Unity logs an error if the manager has
			// no OnMouseDown receiver; only the hover-out message tolerates a missing one.
			manager.SendMessage("OnMouseDown", gameObject);
		}
	}
	
	/// <summary>
	/// Maps a press to OnMouseDown and a release to OnMouseUp, after the button checks and a check
	/// that the pointer is not over a UI element; both called methods repeat the button checks.
	/// </summary>
	void OnPress (bool isPressed)
	{	if (GameManager.Instance.IsButtonTap(GameManager.lastMousePos) || GameManager.buttonPressCountdown > 0) return;
		
		if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject()) return;//点击到UI界面则返回
		
		if (isPressed)
		{
			OnMouseDown();
		}
		else 
		{
			OnMouseUp();
		}
	}
	
	void OnHover(bool isOver) 
	{
		if (isOver)
		{
			// the mouse hovers over     
			OnMouseOver();
		}
		else {
			if (manager!=null) 
			{
				manager.SendMessage ("OnMouseOut", gameObject, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	void OnMouseDrag()
	{
		// Drag events go only to a manager named DraftMode or DraftPickMode, in any letter case;
		// every other manager never receives them.
		if(manager != null && (manager.name.ToUpper() == "DRAFTMODE" || manager.name.ToUpper() == "DRAFTPICKMODE")) 
		{
			manager.SendMessage("OnMouseDrag", gameObject);
		}
	}
	
	void OnMouseUp()
	{
		if (GameManager.Instance.IsButtonTap(GameManager.lastMousePos) || GameManager.buttonPressCountdown > 0) return;
		
		if (manager)
		{
			manager.SendMessage("OnMouseUp", gameObject);
		}
	}
	
	void OnMouseOver()
	{
		if (manager)
		{
			manager.SendMessage("OnMouseOver", gameObject);
		}
	}

    void OnMouseEnter()
    {
        if (manager)
        {
            manager.SendMessage("OnMouseEnter", gameObject);
        }
    }
	
	/// <summary>
	/// Calling with no argument clears the manager, after which every forwarded event is dropped.
	/// </summary>
	public void SetManager(GameObject mgr = null)
	{
		manager = mgr;
	}
	
	public void SetCard(int theCardNumberAndSet)
	{
		cardNumberAndSet = theCardNumberAndSet;
		gameObject.name = "Card " + cardNumberAndSet;
		
		QuasaRelCard card = new QuasaRelCard(theCardNumberAndSet, 0);
		SetInfo(card);
	}

	public void SetInfo(QuasaRelCard card)
	{
		// Awake is called here when the loader has not been fetched yet, so SetInfo works even on
		// a card configured before its own Awake ran.
		if(delayedLoadTextureScript == null)
		{
			Awake();
		}
		
		// Add health/attack to the card
		Transform attack = transform.Find ("attack");
		attack.gameObject.SetActive(false);
		Transform health = transform.Find ("health");
		health.gameObject.SetActive(false);
		foil.gameObject.SetActive(false);
		
		// An Alt flag adds the suffix 'b' to every texture name below; for example, set Exiles,
		// number 7 with Alt gives 'se007b'.
		string modifiers = string.Empty;
		if((card.cardFlag & CardFlag.Alt) == CardFlag.Alt)
		{
			modifiers = "b";
		}

		// Earlier registrations are cleared first, so textures from the card's previous contents
		// do not linger.
		delayedLoadTextureScript.ResetTextures();
		
		// Assign the front of the card
		if(cardFront && card.cardFlag != CardFlag.Foil)
		{
			string name = string.Empty;
			// Each name is a set prefix plus the number padded to three digits; any set not
			// matched here falls back to the 'ex' prefix.
			if(card.cardSet == CardSet.Sleeves)
			{
				name = string.Format ("back{0:000}" + modifiers, card.cardNumber);
			}
			else if(card.cardSet == CardSet.Playmat)
			{
				name = string.Format ("playmat{0:000}" + modifiers, card.cardNumber);
			}
			else if(card.cardSet == CardSet.Exiles)
			{
				name = string.Format ("se{0:000}" + modifiers, card.cardNumber);
			}
			else if(card.cardSet == CardSet.Fates)
			{
				name = string.Format ("sf{0:000}" + modifiers, card.cardNumber);
			}
			else if(card.cardSet == CardSet.Lands)
			{
				name = string.Format("ll{0:000}" + modifiers, card.cardNumber);
			}
			else
			{
				name = string.Format ("ex{0:000}" + modifiers, card.cardNumber);
			}
			
			// Numbers 0 and -1 reuse the back's material on the front. Numbers below 500 or from
			// 900 up are ordinary fronts. Numbers 500 to 899 are display art for packs and decks,
			// loaded straight from Resources, after which SetInfo returns.
			if(card.cardNumber == 0 || card.cardNumber == -1)
			{
				cardFront.GetComponent<Renderer>().sharedMaterial = cardBack.GetComponent<Renderer>().sharedMaterial;
			}
			else if(card.cardNumber < 500 || card.cardNumber >= 900)
			{
				// A normal card, with a normal front
				delayedLoadTextureScript.RegisterTexture(cardFront.gameObject, name);
			}
			else if(card.cardNumber >= 500)
			{
                    // A display card, used for drawing card opening animations
                cardFront.GetComponent<Renderer>().material = (Material)Resources.Load("cards/sepack_mat", typeof(Material));
				
				Texture tex = null;
				if(card.cardNumber == 500)
				{
					name = "cards/crystals";
				}
				else if(card.cardNumber == 501)
				{
					name = "cards/sepack";
				}
				else if(card.cardNumber == 502)
				{
					name = "cards/sepack2";
				}
                else if (card.cardNumber == 503)
                {
                    name = "cards/sfpack";
                }
				else if (card.cardNumber == 504)
				{
					name = "cards/llpack";
				}
				else if (card.cardNumber == 505)
				{
					name = "cards/premiumpack";
				}
                else if (card.cardNumber == 506)
                {
                    name = "cards/prizepack";
                }
                else
				{
					// Other display numbers map to a deck image by subtracting 600 and padding to
					// two digits; for example, 612 gives cards/sedeck12.
					name = string.Format("cards/sedeck{0:00}", card.cardNumber - 600);
				}				
				tex = (Texture)Resources.Load(name);
				cardFront.GetComponent<Renderer>().material.mainTexture = tex;
				// Returning here leaves the scale untouched and attack and health hidden for
				// display cards.
				return;
			}
		}
		
		// Add the foil if needed
		if(card.cardFlag == CardFlag.Foil && foil)
		{
			// The foil overlay uses the name with suffix 'f' and its mask with 'fm', for example
			// 'sf012f' and 'sf012fm', registered with the front in one call.
			foil.gameObject.SetActive(true);
			
			string name, nameMask;
			if(card.cardSet == CardSet.Exiles)
			{
				name = string.Format("se{0:000}" + modifiers + "f", card.cardNumber);
				nameMask = string.Format("se{0:000}" + modifiers + "fm", card.cardNumber);
			}
			else if(card.cardSet == CardSet.Fates)
			{
				name = string.Format ("sf{0:000}" + modifiers + "f", card.cardNumber);
				nameMask = string.Format ("sf{0:000}" + modifiers + "fm", card.cardNumber);
			}
			else if(card.cardSet == CardSet.Lands)
			{
				name = string.Format("ll{0:000}" + modifiers + "f", card.cardNumber);
				nameMask = string.Format("ll{0:000}" + modifiers + "fm", card.cardNumber);
			}
			else
			{
				name = string.Format ("ex{0:000}" + modifiers + "f", card.cardNumber);
				nameMask = string.Format ("ex{0:000}" + modifiers + "fm", card.cardNumber);
			}
			
			delayedLoadTextureScript.RegisterTexture(cardFront.gameObject, name, foil.gameObject, nameMask);
		}
		
		// Playmats are flattened to 0.42 on z. Other cards are reset to unit scale, except in the
		// DailyReward scene, where the current scale is kept.
		if(card.cardSet == CardSet.Playmat)
		{
			gameObject.transform.localScale = new Vector3(1, 1, 0.42f);
		}
		else if(SceneManager.GetActiveScene().name != "DailyReward")
		{
			gameObject.transform.localScale = new Vector3(1, 1, 1);
		}
		
		// Add the Numbers to the card
		if(card.cardSet == CardSet.Sleeves || card.cardSet == CardSet.Playmat) return;
		// Health shows for cardType 0 or Ally, and attack for Ally or Weapon. After that, subtypes
		// may overwrite these slots.
		if(card.cardType == 0 || card.cardType == CardTypeEnum.Ally)
		{
			health.gameObject.SetActive(true);
			health.GetComponent<Renderer>().material.mainTexture = GetTextureForNumber(card.curHealth);
		}
		if(card.cardType == CardTypeEnum.Ally || card.cardSubType == CardSubTypeEnum.Weapon)
		{
			attack.gameObject.SetActive(true);
			attack.GetComponent<Renderer>().material.mainTexture = GetTextureForNumber(card.attack);
		}
		// Weapons reuse the health slot for durability only when it is below 40. Armor shows
		// durability as attack and defense as health. Other cards with actual durability show it
		// as health.
		if(card.cardSubType == CardSubTypeEnum.Weapon)
		{
			if(card.durability < 40)
			{
				health.gameObject.SetActive(true);
				health.GetComponent<Renderer>().material.mainTexture = GetTextureForNumber(card.durability);
			}
		}
		else if(card.cardSubType == CardSubTypeEnum.Armor)
		{
			attack.gameObject.SetActive(true);
			attack.GetComponent<Renderer>().material.mainTexture = GetTextureForNumber(card.durability);
			
			health.gameObject.SetActive(true);
			health.GetComponent<Renderer>().material.mainTexture = GetTextureForNumber(card.defense);
		}
		else if(card.HasActualDurability())
		{
			health.gameObject.SetActive(true);
			health.GetComponent<Renderer>().material.mainTexture = GetTextureForNumber(card.durability);
		}
	}
    
    /// <summary>
    /// Sets the card from an explicit image name instead of decoding the number. Numbers 0 and -1
    /// leave the front without a registered texture. Unlike SetInfo, this never calls Awake, so the
    /// loader must already be fetched.
    /// </summary>
    public void SetCard(int cardNo, string imageName)
    {
        cardNumberAndSet = cardNo;
        gameObject.name = "Card " + cardNo;

		delayedLoadTextureScript.ResetTextures();
		
		Transform attack = transform.Find("attack");
		attack.gameObject.SetActive(false);
		
		Transform health = transform.Find("health");
		health.gameObject.SetActive(false);
		foil.gameObject.SetActive(false);
		
		if (cardNo == -1 || cardNo == 0)
		{
			
		}
		else 
		{
			delayedLoadTextureScript.RegisterTexture(cardFront.gameObject, imageName);
		}
		
        
        // Scale follows the image name: names starting with 'playmat' get the flattened size.
        if (imageName.StartsWith("playmat"))
        {
            gameObject.transform.localScale = new Vector3(1, 1, 0.42f);
        }
        else if (SceneManager.GetActiveScene().name != "DailyReward")
        {
            gameObject.transform.localScale = new Vector3(1, 1, 1);
        }
    }
}
