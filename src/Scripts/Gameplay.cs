using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The match screen: it sets up the match from the decks GameManager holds, runs the rules
// engine (GameModel) and the two controllers each frame, and shows the cards.
public class Gameplay : MonoBehaviour
{
	public delegate void CallbackFunction();

	public static Gameplay Instance;

	public GameController[] controllers = new GameController[2];
	public QuasaRelCard clickedCard;
	public QuasaRelCard clickedCardAttachment;
	public bool blockedInput;
	public float blockedInputCountdown;
	public bool waitForInput;
	public bool isTesting;
	public bool exiting;
	public bool firstPing = true;
	public GameObject gameMenu;
	public GameObject playerGraveyard;
	public List<QuasaRelCard>[] drawQueue = { new List<QuasaRelCard>(), new List<QuasaRelCard>() };

	private float pauseControllersCountdown;

	void Awake()
	{
		Instance = this;
		GameModel.game = this;
	}

	public void BlockInput(float seconds)
	{
		blockedInputCountdown = Mathf.Max(blockedInputCountdown, seconds);
	}

	public void BlockInput(bool block)
	{
		blockedInput = block;
	}

	public void BlockPopups(float seconds)
	{
		BlockInput(seconds);
	}

	public void PauseControllers()
	{
		PauseControllers(1.0f);
	}

	public void PauseControllers(float seconds)
	{
		pauseControllersCountdown = Mathf.Max(pauseControllersCountdown, seconds);
	}

	public void UpdateHand()
	{
		UpdateHand(false);
	}

	public void UpdateHand(bool instant)
	{
		UpdateHand(0, instant ? 0 : 1, true);
		UpdateHand(1, instant ? 0 : 1, true);
	}

	public void UpdateHand(int side)
	{
		UpdateHand(side, 1, true);
	}

	public void UpdateHand(int side, float speed, bool all)
	{
	}

	public void DrawCard(QuasaRelCard card, int side)
	{
	}

	public void DrawHighlightedCards()
	{
	}

	public void ShowCard(QuasaRelCard card)
	{
	}

	public void HideCard()
	{
	}

	public void ShowHelp(HeaderMenu.HelpID helpID)
	{
	}

	public void CardClick(QuasaRelCard card)
	{
		clickedCard = card;
	}

	public void StartAttack(QuasaRelCard card)
	{
	}

	public bool IsMoving(QuasaRelCard card)
	{
		return false;
	}

	public bool IsAnimationsDone()
	{
		return true;
	}

	public void StartMPGame()
	{
	}

	public void OnVictory()
	{
	}

	public void OnDefeat()
	{
	}

	public void OnDraw()
	{
	}

	public void OnMouseOver(GameObject obj)
	{
	}

	public void OnMouseOut(GameObject obj)
	{
	}

	public void DoEffect(string sfx, QuasaRelCard target, float time)
	{
		DoEffect(sfx, target, time, null, false);
	}

	public void DoEffect(string sfx, QuasaRelCard target, float time, CallbackFunction callback, bool rotated)
	{
		if (callback != null)
			callback();
	}
}
