/*
 * Represents one card slot in the deck builder. The slot holds a pooled card GameObject only while
 * its position lies within ±300 on x. Update fetches an object from BasicCardObjectFactory when
 * the slot comes into range, and returns it and cancels its texture loads when it leaves.
 * SetPosition and SetUsable store their values and apply them to the live object if one exists.
 */
using UnityEngine;

public class DeckBuilderCardObject
{
	public GameObject gameObject = null;
	Vector3		localPosition;
	public bool usable = false;
	public int quantity = 1;
	Transform	parent;
	GameObject		manager;
		
	int		cardNumber;
	
	public	DeckBuilderCardObject(int _cardNumber, bool _usable, Vector3 _localPosition, Transform _parent, GameObject _manager)
	{
		cardNumber = _cardNumber;
		usable = _usable;
		localPosition = _localPosition;

		parent = _parent;
		manager = _manager;
	}

	public void 	Destroy()
	{
		if (gameObject != null)
		{
			BasicCardObjectFactory.DeleteObject(gameObject);
			
			gameObject = null;
		}
	}

	public void		SetPosition(Vector3 _localPosition)
	{
		localPosition = _localPosition;
		if (gameObject != null)
		{
			sTween.moveTo(gameObject, 0.2f, 0, localPosition);
			sTween.rotateTo(gameObject, 0.5f, 0.0f, new Vector3(0, 0, 0));
		}
	}
	
	public void		Update()
	{
		// The range test uses the slot's stored position offset by the parent, so scrolling the
		// parent moves slots in and out.
		Vector3 pos = localPosition + parent.position;
		
		// Make sure the card is within the screen/camera
		if (gameObject != null)
		{
			// A card being dragged is parented to the main camera and is left untouched.
			if (gameObject.transform.parent == Camera.main.transform)	// If dragging, do nothing
				return;
			
			// If it's moving, be stable and don't touch it (instant move)
			if (sTween.IsMoving(gameObject))
				return;

			if (pos.x < -300 || pos.x > 300)	// OUT
			{
				BasicCardObjectFactory.DeleteObject(gameObject);

				gameObject = null;
				
				string filename = QuasaRelCard.GetTextureFilename(cardNumber);
				AssetBundleManager.CancelLoading(filename);
				
				// For filenames ending in "f", the load of the same name with "m" appended is
				// cancelled as well.
				if (filename.EndsWith("f"))
					AssetBundleManager.CancelLoading(filename + "m");
			}
			else
			{
				// Otherwise the card is snapped back to its slot each pass, unless it is
				// GameManager's dragged card.
				if (gameObject != GameManager.cardDragingObj)	// Make sure it is not the dragging card
					gameObject.transform.localPosition = localPosition;
			}
		}
		else
		{
			if (pos.x >= -300 && pos.x <= 300)	// IN
			{
				gameObject = BasicCardObjectFactory.GetObject();
				gameObject.transform.parent = parent;
				gameObject.transform.localPosition = localPosition;

				BasicCard card = gameObject.GetComponent<BasicCard>();
				(gameObject.GetComponent<UIDragCard>()).enabled = true;
                card.SetCard(cardNumber);
				card.SetManager(manager);
				
				// The stored usable state and quantity are reapplied to the newly fetched object.
				SetUsable(usable);
				DeckBuilder.DrawNumberOfCard(gameObject, quantity);
			}
		}
	}
	
	public void		SetUsable(bool _usable)
	{
		usable = _usable;
		// Darken card if not usable
		if (gameObject == null)
			return;
		
		// Unusable cards are tinted with (80, 80, 180)/255 on the front, health and attack
		// renderers. Usable cards are reset to white.
		Color c = Color.white;
		if (usable == false)
			c = new Color(80f/255, 80f/255, 180f/255);
		
		Transform child = gameObject.GetComponent<BasicCard>().cardFront;
		if (child)
		{
			child.GetComponent<Renderer>().material.color = c;
			child = gameObject.transform.Find("health");
			if (child)
				child.GetComponent<Renderer>().material.color = c;
			child = gameObject.transform.Find("attack");
			if (child)
				child.GetComponent<Renderer>().material.color = c;
		}
	}
}
