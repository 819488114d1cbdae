/*
 * Runs the merchant's card shop screen: it lists the store's cards in pages of fifteen, lets the
 * player select one, choose a quantity and buy it, and offers filter and search popups that narrow
 * the list. DrawCards starts a coroutine that removes the old page, rebuilds _filtredCards from
 * the merchant store through _CheckCard when the list is empty and no name search is active, and
 * then builds one card object per slot. OnGUI is called every frame and draws the page arrows, the
 * buy panel, the quantity popup and the two popups. The popups edit flags that _FilterCards turns
 * into the _sets and _types lists. blockedInput, clickedLastCard and firstPosition are shared
 * between the mouse handlers and the GUI, and mark that one card is lifted toward the camera.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;


public class BuyManager
{
	private const int MAX_CARD_PER_PAGE = 15;

	/// <summary>
	/// Packed card-and-set numbers for the current listing; it is either filter results from the
	/// store or name-search results, and later redraws reuse it until something clears it.
	/// </summary>
	private List<int> _filtredCards	= new List<int>();
	/// <summary>
	/// Sets and type filters the next _CheckCard pass accepts; _FilterCards rebuilds them from the
	/// bool flags before each listing.
	/// </summary>
	private List<CardSet> _sets		= new List<CardSet>();
	private string _strCardName		= string.Empty;
	private List<TypeSearch> _types	= new List<TypeSearch>{ TypeSearch.all };

	public bool _showFiltersPopUp;
	private bool _showSearchPopUp;
	private bool _hideUnusable = true;
	private bool _youMightLike = true;
	private bool _all	  = true;
	private bool _crystals = true;
	private bool _prophecies = true;
	private bool _fates	  = true;
	private bool _lands	  = true;
	private bool _allies = false;
	private bool _abilities = false;
	private bool _items = false;
	private bool _weapons = false;
	private bool _armors = false;

	private bool blockedInput = false;
    private List<GameObject> cards = new List<GameObject>();
	private GameObject clickedLastCard;
	private int currentPage;
	/// <summary>
	/// World position of the lifted card in the grid, so it can move back there when the player
	/// puts it down.
	/// </summary>
	private Vector3 firstPosition = new Vector3(0f, 0.0f, 0f);
	private GameObject gameObject;
	private bool isDrugged = false;
	private int maxPage;
	private int qty = 1;
	private bool showQty = false;
	private List<int> store;
	private bool drawingCards;

	public BuyManager( GameObject _gameObject )
	{
		gameObject = _gameObject;
		currentPage = 0;
	}

	/// <summary>
	/// Waits until any running _DrawCards pass has set drawingCards false before returning the
	/// page's card objects to the factory, so a half-built page is never torn down.
	/// </summary>
	IEnumerator DeleteCards()
	{
		while( drawingCards )
			yield return 1;
		
		for(int i = 0; i < cards.Count; ++i)
			BasicCardObjectFactory.DeleteObject(cards[i]);
		
		cards.Clear();
	}
	
	public void DrawCards( int indexPage )
	{
		CoroutineManager.Start(_DrawCards(indexPage));
	}
	
	/// <summary>
	/// The page is rebuilt one card per frame, so drawingCards stays true across many frames;
	/// DeleteCards relies on that flag.
	/// </summary>
	private IEnumerator _DrawCards( int indexPage )
	{
		yield return DeleteCards();

		drawingCards = true;

		// The set and type lists must match the current toggles before _CheckCard runs below.
		_FilterCards();

		yield return Utility.TargetFrameRate();
		
		currentPage = indexPage;

		store = GameManager.GetMerchantStore();
		
		// The list is refilled only when it is empty and no name was searched, so changing pages,
		// or redrawing after a purchase, keeps the same list and order. When a search found
		// nothing, the list stays empty and the page shows no cards.
		if(_filtredCards.Count == 0 && _strCardName == string.Empty)
		{
			foreach( int cardNumAndSet in store )
			{
				if( _CheckCard(cardNumAndSet) )
					_filtredCards.Add( cardNumAndSet );			
            }        
        }
		
		yield return Utility.TargetFrameRate();
		
		// Index of the last page: 30 cards give 30 % 15 == 0, so 30/15 - 1 = 1 (pages 0 and 1); 31
		// cards give 31/15 = 2.
		maxPage = 
			_filtredCards.Count % MAX_CARD_PER_PAGE == 0 ? 
				_filtredCards.Count / MAX_CARD_PER_PAGE - 1: _filtredCards.Count / MAX_CARD_PER_PAGE;
		
		int current	= indexPage * MAX_CARD_PER_PAGE;
		int next = current + MAX_CARD_PER_PAGE <= _filtredCards.Count ? current + MAX_CARD_PER_PAGE + 1 : _filtredCards.Count;
		
		// Three rows (i) by five columns (j) make fifteen slots. The slot j=0, i=1 lands at (80,
		// 1, -70), and each later column moves 40 units down x.
		for( int i = 1; i <= 3; i++ )
		{
			for( int j = 0; j <= 4; j++ )
			{
				if( current < next )
				{
					GameObject card	= BasicCardObjectFactory.GetObject();
					
					card.transform.position		= new Vector3( 80f - j * 40, 1, -130 + i * 60 );
					card.GetComponent<UIDragCard>().enabled = false;
					sTween.rotateTo(card, 0, 0, new Vector3( 0, 0, 0 ));
					
					BasicCard script	= card.GetComponent<BasicCard>();
					script.SetCard( _filtredCards[ current ] );
					script.SetManager( gameObject );
					
					cards.Add( card );
					
					// Cards the player already owns get the owned count drawn on them.
					if(GameManager.GetLibraryCount(_filtredCards[current]) >= 1)
						DeckBuilder.DrawNumberOfCard(card, GameManager.GetLibraryCount(_filtredCards[current]), true);


					// Cards the player can't buy stay listed (when Hide Unusable is off) but their
					// face, attack and health parts are tinted.
					if(!GameManager.CanBuyCard(script.cardNumberAndSet))
					{
						//Hide not playable cards
						
						Transform card_face = card.gameObject.GetComponent<BasicCard>().cardFront;
						if(card_face)
							card_face.GetComponent<Renderer>().material.color = new Color(0.3137255f, 0.3137255f, 0.7058824f);
						
						card_face = card.gameObject.transform.Find("attack");
						if(card_face)
							card_face.GetComponent<Renderer>().material.color = new Color(0.3137255f, 0.3137255f, 0.7058824f);
						
						card_face = card.gameObject.transform.Find("health");
						if(card_face)
							card_face.GetComponent<Renderer>().material.color = new Color(0.3137255f, 0.3137255f, 0.7058824f);
					}

					yield return Utility.TargetFrameRate();
					
					current++;
				}
			}
		}
		Utility.FreeMemory();

		drawingCards = false;
	}
	
	/// <summary>
	/// Waits for the merchant purchase to complete, then unblocks input and redraws the same page
	/// so the owned counts and tints reflect the purchase.
	/// </summary>
	IEnumerator BuyCard( int cardNumber, int qty )
	{
		yield return GameManager.MerchantBuyCard(cardNumber, qty);
		blockedInput = false;
		DrawCards(currentPage);
	}
	
	public void OnGUI(  )
	{
		float GUIScale	= GameManager.GetGUIScale();
		
		GameManager.GetNewGUISkin();
		
		DrawButtons();
		DrawBuyButtons();

		// Quantity popup for the lifted card, opened by the BUY button; qty starts at 1 there.
		if(showQty)
		{
			Rect rectQTY = new Rect();
			int card = clickedLastCard.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
			
			rectQTY.x = ((Screen.width - 400 * GUIScale) / 2);
			rectQTY.y = ((Screen.height - 400 * GUIScale) / 2);
			rectQTY.width = 400 * GUIScale;
			rectQTY.height = 400 * GUIScale;
			GUILayout.BeginArea(rectQTY);
			GUILayout.FlexibleSpace();
			
			GUILayout.BeginVertical();
			TextAnchor oldAlignment = GUI.skin.box.alignment;
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			GUILayout.Box("Quantity To Buy\n\n\n", "window");
			GUI.skin.box.alignment = oldAlignment;
			GUILayout.Space(-70*GUIScale);
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			
			if(GUILayout.Button("<", "button_box", GUILayout.Width(40 * GUIScale)))
			{
				// The lower bound is 1, so the popup can't request zero cards.
				qty--;
				if(qty<1)
					qty = 1;
			}


			// Total cost is qty times the unit price; going over the player's gold only turns the
			// label red for this frame, and GUI.color is reset to white right after the label.
			int price = qty * (GameManager.MerchantPrice(card));
			if(price > GameManager.GetPlayerMoney()){
				GUI.color = Color.red;
			}

			GUILayout.Space(5*GUIScale);
			GUILayout.Label(System.String.Empty+qty+" - " + price +"g", "text");
			
			GUILayout.Space(5*GUIScale);
			GUI.color = Color.white;
			if(GUILayout.Button(">", "button_box", GUILayout.Width(40 * GUIScale)))
			{
				// Raising qty needs the merchant to hold more than qty copies and needs owned +
				// qty to stay at most 4: with 2 owned, qty can go from 1 to 2 and then stops,
				// because 2 + 2 is not below 4.
				if(GameManager.MerchantInventory(card) > qty
				   && qty + GameManager.GetLibraryCount(card) < 4)
				   {
						qty++;
				   }
			}
			GUILayout.FlexibleSpace();
			
			GUILayout.EndHorizontal();
			
			GUILayout.Space(25*GUIScale);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			TextAnchor oldAlignmentButton = GUI.skin.button.alignment;
			GUI.skin.button.alignment = TextAnchor.MiddleCenter;
			
			GUILayout.BeginHorizontal();
			if(GUILayout.Button("OK"))
			{
				showQty = false;
				CoroutineManager.Start( BuyCard( card, qty ) );
			}

			Rect fullBlocking = new Rect(0, 0, Screen.width, Screen.height);
			GUILayout.FlexibleSpace();
			// While the popup is open the full screen rect is added to GameManager.buttons, the
			// same list the filter and search popups and the buy panel add their areas to.
			GameManager.buttons.Add(fullBlocking);

			if(GUILayout.Button("CANCEL"))
			{
				showQty = false;
			}
			Rect fullBlocking2 = new Rect(0, 0, Screen.width, Screen.height);
			GameManager.buttons.Add(fullBlocking2);
			
			GUILayout.EndHorizontal();
			
			GUI.skin.button.alignment = oldAlignmentButton;
			GUILayout.FlexibleSpace();
			
			GUILayout.EndHorizontal();
			
			GUILayout.EndVertical();
			
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}

		//filter cards
		if(!_showFiltersPopUp && !_showSearchPopUp)
			_DrawFilterButton();
		
		if( _showFiltersPopUp )
		{
			GameManager.GetNewGUISkin();
			
			Rect rect = new Rect();
			
			rect.width = 350 * GUIScale;
			rect.height = 320 * GUIScale;
			
			rect.x = ( Screen.width - rect.width ) / 2;
			rect.y = ( Screen.height - rect.height ) / 2;
			
			GameManager.buttons.Add( rect );
			GUI.Box( rect, string.Empty, "window" );
			
			GameManager.GUILayoutFullCenter();
			GUILayout.BeginVertical();
			
			// The first two toggles depend on each other: clearing Hide Unusable also clears the
			// suggested-cards option, and turning suggested cards on forces Hide Unusable back on.
			_hideUnusable	= GUILayout.Toggle( _hideUnusable, "Hide Unusable");

			if(!_hideUnusable && _youMightLike)
				_youMightLike = false;

			GUILayout.Space(-4*GUIScale);
			bool ymltmp = _youMightLike;
			_youMightLike	= GUILayout.Toggle( _youMightLike, "Only show suggested cards");
			if(ymltmp == false && _youMightLike == true) //sure it is playable, but by your standards of coherence
				_hideUnusable = true;
			
			
			
			GUILayout.Space(-4*GUIScale);
			
			GUILayout.BeginHorizontal();
			
			_crystals	= GUILayout.Toggle( _crystals, "CotC" );
			_prophecies = GUILayout.Toggle( _prophecies, "DP" );
			_fates		= GUILayout.Toggle( _fates, "SF" );
			_lands		= GUILayout.Toggle( _lands, "LL" );
			
			GUILayout.EndHorizontal();			
			GUILayout.Space(-4*GUIScale);
			
			// The all-types toggle and the five type toggles exclude each other. Ticking "all"
			// clears the five types before they are drawn, and afterwards "all" is set again
			// exactly when none of the five is ticked. Ticking Allies while "all" is on clears the
			// five types, then Allies reads true from the click, so "all" ends false.
			_all = GUILayout.Toggle( _all, "Show all card types");
			if(_all)
			{
				_allies = false;
				_abilities = false;
				_items = false;
				_armors = false;
				_weapons = false;
			}
			
			GUILayout.Space(-4*GUIScale);
			GUILayout.BeginHorizontal();
			
			_allies = GUILayout.Toggle( _allies, "Allies" );
			_abilities = GUILayout.Toggle( _abilities, "Abilities" );
			_items = GUILayout.Toggle( _items, "Items" );
			
			GUILayout.EndHorizontal();
			GUILayout.Space(-4*GUIScale);
			GUILayout.BeginHorizontal();
			
			_armors	   = GUILayout.Toggle( _armors, "Armor" );
			_weapons   = GUILayout.Toggle( _weapons, "Weapons" );
			
			if(_allies || _abilities || _items || _armors || _weapons)
				_all = false;
			else
				_all = true;
			
			GUILayout.EndHorizontal();
			GUILayout.Space(-4*GUIScale);
			
			GUILayout.BeginHorizontal();
			GUILayout.Space(75*GUIScale);
			if(GUILayout.Button( "OK", GUILayout.Width((GUIScale) * 150) ))
			{
				GameManager.PressedGUIButton();
				
				_showFiltersPopUp = false;
				// Clearing the list and the search name makes the next DrawCards refill from the
				// store with the new filters, starting at page 0.
				_filtredCards.Clear();
				currentPage = 0;
				_strCardName = string.Empty;
				blockedInput = false;
				isDrugged = false;
				DrawCards( currentPage );							
			}
			GUILayout.EndHorizontal();
			
			GUILayout.EndVertical();
			GameManager.GUILayoutFullCenterEnd();
			
			GameManager.GetGUISkin();
		}
		
		//search cards
		if(!_showFiltersPopUp && !_showSearchPopUp)
			_DrawSearchButton();
		
		if( _showSearchPopUp )
		{
			GameManager.GetNewGUISkin();
			
			Rect rect = new Rect();
			
			rect.width = 350 * GUIScale;
			rect.height = 160 * GUIScale;
			
			rect.x = ( Screen.width - rect.width ) / 2;
			rect.y = ( Screen.height - rect.height ) / 2;
			
			GameManager.buttons.Add( rect );
			GUI.Box( rect, string.Empty, "window" );
			
			GameManager.GUILayoutFullCenter();
			GUILayout.BeginVertical();
			//---------------------
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUI.SetNextControlName("TextField"); 
			// The text field holds up to 200 characters and takes keyboard focus every frame the
			// popup is open.
			_strCardName = GUILayout.TextField( _strCardName, 200, GUILayout.MinWidth( 200 * GUIScale ) );
			GUI.FocusControl("TextField"); 
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			//---------------------
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();

			if( GUILayout.Button( "clear" ) )
			{
				_showSearchPopUp = false;
				GameManager.PressedGUIButton();
				
				// With an empty name, _SearchByName adds nothing, so the list and the name are
				// both empty and DrawCards goes back to the filtered store listing.
				_filtredCards.Clear();
				_strCardName = string.Empty;
				_SearchByName( _strCardName );
				currentPage = 0;
				DrawCards( currentPage );
			}
			
			GUILayout.Space( 10 * GUIScale );
			
			if( GUILayout.Button( "search" ) )
			{
				_showSearchPopUp = false;
				GameManager.PressedGUIButton();
				
				// Search results replace the listing; they are checked only for merchant stock,
				// not against the filter toggles.
				_filtredCards.Clear();
				_SearchByName( _strCardName );
				currentPage = 0;
				DrawCards( currentPage );
			}
			GUILayout.FlexibleSpace();
			
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GameManager.GUILayoutFullCenterEnd();
			
			GameManager.GetGUISkin();
		}
	}

	public void OnMouseDown( GameObject card )
	{
	}
	
	public void OnMouseDrag( GameObject card )
	{
	}
	
	public void OnMouseEnter( GameObject card )
	{
	}
	public void OnMouseOver( GameObject card )
	{
	}
	/// <summary>
	/// A click toggles the selection. With nothing lifted, the card is parented to the camera and
	/// moved to the show position. Clicking the lifted card again sends it back to firstPosition.
	/// The third branch returns a card after a drag. Clicks on other cards while one is lifted do
	/// nothing, and clicks on a card that is still moving do nothing.
	/// </summary>
	public void OnMouseUp( GameObject card )
	{
		BasicCard sc = card.GetComponent<BasicCard>();

		CardNumberInfo info = new CardNumberInfo(sc.cardNumberAndSet);

		if(!blockedInput && !isDrugged)
		{
			if(!sTween.IsMoving(card))
			{
				firstPosition = card.transform.position;
				
				// Parenting to the camera keeps the shown card fixed relative to the view.
				card.transform.parent = Camera.main.transform;
				
				sTween.moveTo(card, .5f, 0, CameraControl.GetShowCardPos());
				
				// Location cards are rotated when shown, and their owned count is redrawn as 0
				// while lifted; it is restored on the way back.
				if(info.cardType == CardTypeEnum.Location)
				{
					sTween.rotateTo(card, .5f, 0, new Vector3(0, 270f, 90));
					DeckBuilder.DrawNumberOfCard(card, 0, true);
				}
				
				blockedInput = true;
				clickedLastCard = card;
			}
		}
		else if(blockedInput  && clickedLastCard == card)
		{
			if(!sTween.IsMoving(card))
			{
				card.transform.parent = null;
				
				sTween.moveTo(card, .5f, 0, firstPosition);
				sTween.rotateTo(card, .5f, 0, new Vector3( 0, 0, 0 ));
				
				blockedInput = false;
				
				if(info.cardType == CardTypeEnum.Location && GameManager.GetLibraryCount(sc.cardNumberAndSet) >= 1)
					DeckBuilder.DrawNumberOfCard(card, GameManager.GetLibraryCount(sc.cardNumberAndSet), true);
			}
		}
		else if(!blockedInput && isDrugged)
		{
			sTween.moveTo(card, .5f, 0, firstPosition);
			sTween.rotateTo(card, .5f, 0, new Vector3( 0, 0, 0 ));
			
			if(info.cardType == CardTypeEnum.Location && GameManager.GetLibraryCount(sc.cardNumberAndSet) >= 1)
				DeckBuilder.DrawNumberOfCard(card, GameManager.GetLibraryCount(sc.cardNumberAndSet), true);
		}
		
		isDrugged = false;
	}
	/// <summary>
	/// Callback for the message boxes; outside the scene named "merchant" (case-insensitive) it
	/// does nothing. There it unblocks input and redraws, which also returns a lifted card to the
	/// grid.
	/// </summary>
	public void OnOK()
	{
		if( SceneManager.GetActiveScene().name.ToLower() != "merchant" )
			return;
		blockedInput = false;
		DrawCards( currentPage );
	}
	
	/// <summary>
	/// Swipes page through the list only while no card is lifted, within 0 and maxPage.
	/// </summary>
	public void OnSwipeLeft( float y )
	{
		if( (!blockedInput) && (currentPage < maxPage) )
		{
			currentPage++;
			DrawCards( currentPage );	
		}
	}
	public void OnSwipeRight( float y )
	{
		if( (!blockedInput) && (currentPage > 0) )
		{
			currentPage--;
			DrawCards( currentPage );				
		}
	}
	
	/// <summary>
	/// Spawns a "HealNumber" object offset by (+14, +1, -21) from the given object and shows the
	/// price on it in gold (1, 220/255, 0). Over one second it slides 10 units toward -z and fades,
	/// and it is destroyed at the same time. The result is always true.
	/// </summary>
	public bool PayMoney(GameObject _obj, int price)
	{
		Vector3 tmp = _obj.transform.position;
		
		tmp.x += 14.0F;
		tmp.y += 1;
		tmp.z -= 21.0F;
		
		GameObject value = (GameObject)MonoBehaviour.Instantiate(Resources.Load("HealNumber"), tmp, _obj.transform.rotation);
		value.transform.localScale = new Vector3(1f, 1f, 1f);
		QuasaRelCard.SetNumber( value, price );
		value.GetComponent<Renderer>().material.color = new Color(1f, (220f/255f), 0);
		sTween.moveTo(value, 1f, 0, new Vector3(tmp.x, tmp.y, tmp.z - 10.0F));
		sTween.fadeTo(value, 1f, 0f, 0);
		
		MonoBehaviour.Destroy(value, 1f);
		
		return true;
	}
	
	/// <summary>
	/// Showing the screen redraws the current page; hiding it deletes the card objects and unblocks
	/// input.
	/// </summary>
	public void Play( bool isPlay )
	{
		if(isPlay == true)
			DrawCards( currentPage );
		else if(isPlay == false)
		{
			CoroutineManager.Start(DeleteCards());
			blockedInput = false;
		}
	}
	
	/// <summary>
	/// A card passes when it is in stock and, if Hide Unusable is on, is buyable. With suggested
	/// cards on, it must also not be a Location, have fewer than 4 owned, be affordable, and get a
	/// result of 1 from CheckCard against the first player deck. It must also be in an enabled set
	/// and be accepted by at least one active type filter.
	/// </summary>
	private bool _CheckCard( int cardNumberAndSet )
	{
		CardNumberInfo info	= QuasaRelCard.GetCardInfo( cardNumberAndSet );
		
		if(_hideUnusable && !GameManager.CanBuyCard(cardNumberAndSet))
			return false;

		if(GameManager.MerchantInventory(cardNumberAndSet) == 0)
			return false;

		if(_youMightLike)
		{
			if(info.cardType == CardTypeEnum.Location)
				return false;

			if(GameManager.GetLibraryCount(cardNumberAndSet) >= 4)
				return false;

			if(GameManager.GetPlayerMoney() < GameManager.MerchantPrice(cardNumberAndSet))
				return false;
		}

		int set_count = 0;
		foreach( CardSet cs in _sets )
			if( info.cardSet == cs )
				set_count++;
		
		if(set_count == 0)
			return false;
		
		int type_count = 0;
		foreach( TypeSearch ts in _types )
			if( !QuasaRelCard.filterCards( info.cardNumber, info.cardSet, ts ) )
				type_count++;
		
		// type_count counts the filters that reject the card, so the card is dropped only when
		// every entry in _types rejects it; an empty _types list also drops it.
		if(type_count == _types.Count)
			return false;
		
		if(_youMightLike)
			return QuasaRelCard.CheckCard(GameManager.GetPlayerDeck()[0], cardNumberAndSet) == 1;
		return true;
	}
	
	/// <summary>
	/// Case-insensitive substring match over the cached card names, after trimming the query; only
	/// cards the merchant has in stock are added.
	/// </summary>
	private void _SearchByName( string str )
	{
		str = str.Trim();
		str = str.ToLower();
		
		if( str.Equals(string.Empty) )
			return;
		
		foreach( DictionaryEntry de in QuasaRelCard.nameCache )
			if( ((string)de.Value).ToLower().Contains(str) && GameManager.MerchantInventory((int)de.Key) > 0)
				_filtredCards.Add( (int)de.Key );
    }
	
	#region GUI
	private void _DrawFilterButton()
	{
		int GUIScale = GameManager.GetGUIScale();
		GameManager.GetNewGUISkin();
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		GUILayout.Space( Screen.width - 89 * GUIScale );
		if( GUILayout.Button( "filters   ", GUILayout.Width(GUIScale * 120) ) )
		{
			GameManager.PressedGUIButton();	
			_showFiltersPopUp = true;			
		}
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();	
		
		GameManager.GetGUISkin();
	}
	/// <summary>
	/// Brings _sets and _types in line with the toggles without adding duplicates. TypeSearch.all
	/// is put back only when _all is set, and any ticked specific type removes it.
	/// </summary>
	private void _FilterCards()
	{
		if(_crystals)
		{
			if(!_sets.Contains(CardSet.Crystals))
				_sets.Add(CardSet.Crystals);
		}
		else
			_sets.Remove(CardSet.Crystals);
		
		if(_prophecies)
		{
			if(!_sets.Contains(CardSet.Prophecies))
				_sets.Add(CardSet.Prophecies);
		}
		else
			_sets.Remove(CardSet.Prophecies);
		
		if(_fates)
		{
			if(!_sets.Contains(CardSet.Fates))
				_sets.Add(CardSet.Fates);
		}
		else
			_sets.Remove(CardSet.Fates);
		
		if(_lands)
		{
			if(!_sets.Contains(CardSet.Lands))
				_sets.Add(CardSet.Lands);
		}
		else
			_sets.Remove(CardSet.Lands);
		
		if(_all)
		{
			_types.Clear();
			_types.Add(TypeSearch.all);
		}
		
		if(_allies)
		{
			_types.Remove(TypeSearch.all);
			if(!_types.Contains(TypeSearch.allies))
				_types.Add(TypeSearch.allies);
		}
		else
			_types.Remove(TypeSearch.allies);
		
		if(_abilities)
		{
			_types.Remove(TypeSearch.all);
			if(!_types.Contains(TypeSearch.abilities))
				_types.Add(TypeSearch.abilities);
		}
		else
			_types.Remove(TypeSearch.abilities);
		
		if(_items)
		{
			_types.Remove(TypeSearch.all);
			if(!_types.Contains(TypeSearch.items))
				_types.Add(TypeSearch.items);
		}
		else
			_types.Remove(TypeSearch.items);
		
		if(_armors)
		{
			_types.Remove(TypeSearch.all);
			if(!_types.Contains(TypeSearch.armors))
				_types.Add(TypeSearch.armors);
		}
		else
			_types.Remove(TypeSearch.armors);
		
		if(_weapons)
		{
			_types.Remove(TypeSearch.all);
			if(!_types.Contains(TypeSearch.weapons))
				_types.Add(TypeSearch.weapons);
		}
		else
			_types.Remove(TypeSearch.weapons);
	}
	private void _DrawSearchButton()
	{
		GameManager.GetNewGUISkin();
		
		int GUIScale = GameManager.GetGUIScale();
		
		GUILayout.BeginArea(GameManager.GetScreenRect());
		GUILayout.BeginHorizontal();
		GUILayout.Space( -31 * GUIScale );
		if( GUILayout.Button( "   search", GUILayout.Width( GUIScale * 120) ) )
		{
			_showSearchPopUp = true;
			GameManager.PressedGUIButton();			
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		
		GameManager.GetGUISkin();
	}
	
	
	/// <summary>
	/// Page arrows sit 45 units in from each screen edge and are 250 tall, centred vertically. On
	/// 480- or 960-wide screens, or at scale 2 below 768 high, the height is recomputed: at scale 1
	/// and height 320 it becomes 480 - 160 - 150 = 170, with y = 75.
	/// </summary>
	private void DrawButtons( )
	{
		int GUIScale		= GameManager.GetGUIScale();

		Rect rectLeft	    = new Rect( 45 * GUIScale, Screen.height / 2 - 125 * GUIScale, 25 * GUIScale, 250 * GUIScale );
		Rect rectRight		= new Rect( Screen.width - 45 * GUIScale - 25 * GUIScale, Screen.height / 2 - 125 * GUIScale, 25 * GUIScale, 250 * GUIScale );
		
		if( Screen.width == 480 || Screen.width == 960 || ( GUIScale == 2 && Screen.height < 768 ) )
		{
			rectLeft.height = 480 * GUIScale  - Screen.height / 2 - 150 * GUIScale;
			rectLeft.y = ( Screen.height - rectLeft.height ) / 2;
			rectRight.height = rectLeft.height;
			rectRight.y = rectLeft.y;
		}
		
		GUIStyle guiStyle = new GUIStyle();
		guiStyle.stretchHeight = true;
		guiStyle.stretchWidth = true;
		
		// While a lifted card rests away from its grid slot, the arrows are hidden so the page
		// can't change under it.
		if(blockedInput && clickedLastCard != null && !sTween.IsMoving(clickedLastCard) && clickedLastCard.transform.position != firstPosition)
			return;

		if( !HeaderMenu.IsShowingMessage() )
		{
			GameManager.GetGUISkin();
			// Page 0 shows only the right arrow (if a second page exists), middle pages show both,
			// and the last page shows only the left. Clicks are ignored while input is blocked.
			if( currentPage == 0 && maxPage >= 1 )
			{
				if( GUI.Button( rectRight, ">", "button_box_arial" ) && !blockedInput )
				{
					currentPage++;
					DrawCards( currentPage );
				}
			}
			else if( currentPage < maxPage && currentPage > 0 )
			{
				if( GUI.Button( rectLeft, "<", "button_box_arial" ) && !blockedInput )
				{
					currentPage--;
					DrawCards( currentPage );
				}
				if( GUI.Button( rectRight, ">", "button_box_arial" ) && !blockedInput )
				{
					currentPage++;
					DrawCards( currentPage );
				}
			}
			else if( currentPage == maxPage && currentPage > 0 )
			{
				if( GUI.Button( rectLeft, "<", "button_box_arial" ) && !blockedInput )
				{
					currentPage--;
					DrawCards( currentPage );
				}
			}
			GameManager.GetNewGUISkin();
		}
	}
	
	private void DrawBuyButtons()
	{
		int GUIScale = GameManager.GetGUIScale();
		// The buy panel appears only once the lifted card has stopped away from its slot. Its area
		// starts 100 pixels left of the card's left edge on screen (half of the 34-unit card width
		// left of its centre) and spans the full screen height.
		if(blockedInput && clickedLastCard != null && !sTween.IsMoving(clickedLastCard) && clickedLastCard.transform.position != firstPosition)
		{
			float CARD_WIDTH = 34;
			Vector3 card_pos = clickedLastCard.transform.position;
			card_pos.x -= CARD_WIDTH/2f;
			
			Vector3 card_pos_scr = Camera.main.WorldToScreenPoint(card_pos);
			
			Rect buyRectSize = new Rect(card_pos_scr.x-100f, 0, Screen.width-card_pos_scr.x+200f, Screen.height);
			int card = clickedLastCard.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
			
			GameManager.buttons.Add(buyRectSize);
			GUILayout.BeginArea(buyRectSize);
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			
			GUILayout.FlexibleSpace();
			
			// BUY is hidden while the quantity popup, a server request or a message is showing.
			if(!showQty && !GameManager.isServerProcessing && !HeaderMenu.IsShowingMessage())
				if(GUILayout.Button("BUY - " + GameManager.MerchantPrice(card) + "g", "button_red") && !GameManager.isServerProcessing)
				{
					// Every outcome leaves blockedInput true: the two message boxes clear it
					// through OnOK, and the quantity popup's OK clears it after the purchase
					// finishes.
					if(GameManager.GetPlayerMoney() >= GameManager.MerchantPrice(card))
					{
						if(!GameManager.CanBuyCard(card))
						{
							HeaderMenu.ShowMessageOK("The Merchant sighs and reminds you that you don't own a Hero that can use this card. Heroes can only use cards of the same faction or class.",OnOK);
						}
						else
						{
							showQty = true;
							qty = 1;
						}
						blockedInput = true;
					}
					else
					{
						blockedInput = true;
						HeaderMenu.ShowMessageOK("You don't have enough gold to buy this card.",OnOK);
					}
				}
			
			GUILayout.FlexibleSpace();
			
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			
			GUILayout.FlexibleSpace();
			// The owned count is drawn twice, first in black and then in white shifted one scaled
			// unit up and left, so the text has a dark shadow.
			GUI.color = Color.black;
			GUILayout.Label("owned: "+GameManager.GetLibraryCount(card));
			
			Rect rectSc = GUILayoutUtility.GetLastRect();
			GUI.color = Color.white;
			rectSc.x -=(1*GUIScale);
			rectSc.y -=(1*GUIScale);
			
			GUI.Label(rectSc, "owned: "+GameManager.GetLibraryCount(card));
			GUILayout.FlexibleSpace();
			
			GUILayout.EndHorizontal();
			
			GUILayout.FlexibleSpace();
			
			GUILayout.EndVertical();
			
			GUILayout.FlexibleSpace();
			
			GUILayout.EndArea();
		}
	}
	#endregion
}
