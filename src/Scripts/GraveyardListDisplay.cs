using System.Collections.Generic;
using UnityEngine;

// The graveyard shown as a card list, beside DeckListDisplay: cards close it when they
// change the match.
public class GraveyardListDisplay : MonoBehaviour
{
	public static List<QuasaRelCard> displayCard = new List<QuasaRelCard>();
	public static bool isShowingGraveYard;

	public static void CloseGraveyard()
	{
		isShowingGraveYard = false;
		displayCard.Clear();
	}
}
