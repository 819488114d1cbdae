/*
 * Connects the auction screen to card events. Pointer releases go to a BaseAuction bound to the
 * Merchant instance, and every other event is ignored. Play(true) collects the player's library
 * and deck card numbers without duplicates and draws them; Play(false) removes the drawn cards.
 */
using UnityEngine;
using System.Collections.Generic;

public class BidManager 
{
	const int MAX_CARD_PER_PAGE = 15;
	
	List<int> 	store;
	
	BaseAuction auction;
	
	public BidManager(GameObject _gameObject)
	{
		auction = new BaseAuction (_gameObject, Merchant.Instance);
	}
	
	public void OnGUI()
	{
		GUISkin gskin = GameManager.GetGUISkin();
		
		auction._OnGUI();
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
	
	public void OnMouseUp(GameObject card)
	{
        auction.OnMouseUp(card);
	}

    public void OnSwipeLeft(float y)
    {
		
    }

    public void OnSwipeRight(float y)
    {
    }

	public void Play(bool isPlay)
	{
		if(isPlay) 
		{
			List<int> lst = new List<int>();
			
			// Library entries come first, then deck entries not already listed, each number once.
			foreach(int item in GameManager.GetPlayerLibrary()) {
				if(!lst.Contains(item)) {
					lst.Add(item);
				}
			}
			
			foreach(int item in GameManager.GetPlayerDeck()) {
				if(!lst.Contains(item)) {
					lst.Add(item);	
				}
			}
			
			auction.store = lst;			
			auction.DrawCards();
		}
		else if (!isPlay)
		{
			auction.DestroyCards();
		}
	}
}
