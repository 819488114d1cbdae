/*
 * Passes a mouse click on this portrait to ChooseHero.CardClick with its cardNumber.
 */
using UnityEngine;

public class ChoosePortrait : MonoBehaviour
{
    public int cardNumber;
	
	void		OnMouseDown()
	{
		ChooseHero.CardClick(cardNumber);
	}
}
