using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The computer opponent. On its turn it sacrifices a card while it has few resources, then
// plays, one at a time, the move whose outcome, played out on a copy of the match
// (GameModel.CreateCopy), scores best for it, until no move betters its position; then it
// ends the turn. Its moves are the indices of gameData.highlightedCards, as in a replay.
public class AIController : GameController
{
	const float MOVE_DELAY = 1.0f; // seconds between moves, so that the player can follow them
	const float THINK_TIME = 0.4f; // seconds one choice may take
	const float DEATH_TIME = 3.0f; // seconds for the dying cards of a simulated move to die
	const int MAX_RESOURCES = 8; // no sacrifice from this many resources on
	const int LOOK_AHEAD = 3; // moves looked at in a row

	private DateTime timeout;

	public void ResetTimeout()
	{
		timeout = DateTime.Now.AddSeconds(THINK_TIME);
	}

	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);
		if (pauseDelay > 0)
		{
			pauseDelay -= deltaTime;
			return;
		}
		if (game == null || GameModel.CurSide() != 1 || game.blockedInput || game.blockedInputCountdown > 0
			|| GameModel.gameData.doingAttackAnimation || !game.IsAnimationsDone())
		{
			return;
		}

		switch (GameModel.CurGameState())
		{
			case GameState.GameStateType.sacrifice:
				DoSacrifice();
				if (GameModel.CurGameState() == GameState.GameStateType.sacrifice)
				{
					GameModel.GameStateActivate(GameState.GameStateType.action);
				}
				Pause(MOVE_DELAY);
				break;
			case GameState.GameStateType.action:
				ResetTimeout();
				IntData index = new IntData();
				IEnumerator thinking = GetBestCard(index);
				while (thinking.MoveNext())
				{
				}
				if (index == -1)
				{
					GameModel.GameStateActivate(GameState.GameStateType.discard);
				}
				else
				{
					Play(index);
				}
				Pause(MOVE_DELAY);
				break;
			case GameState.GameStateType.target:
				PickTargets();
				Pause(MOVE_DELAY);
				break;
		}
	}

	// Sacrifices the dearest card in hand while resources are few.
	public void DoSacrifice()
	{
		if (GameModel.ResourcesCount() >= MAX_RESOURCES || GameModel.HandCount() == 0)
		{
			return;
		}
		QuasaRelCard dearest = GameModel.GetHand(0);
		for (int i = 1; i < GameModel.HandCount(); i++)
		{
			if (GameModel.GetSummoningCost(GameModel.GetHand(i)) > GameModel.GetSummoningCost(dearest))
			{
				dearest = GameModel.GetHand(i);
			}
		}
		Log("sacrifices", dearest);
		SacrificeCard(dearest);
	}

	// The AI's moves in the match are shown in the log; simulated ones are not.
	private void Log(string move, QuasaRelCard card)
	{
		if (!GameModel.isSimulating && card != null)
		{
			Debug.Log("AI " + move + " " + card.GetCardName());
		}
	}

	// Sets index to the best move among the highlighted cards, or -1 when none betters the
	// current position. A move is judged by the best position it leads to with the moves
	// that can follow it, looked at while there is time.
	public IEnumerator GetBestCard(IntData index)
	{
		index.value = -1;
		GameModel.GetActionReadyCards();
		float bestScore = GameModel.GetRelativeScore();
		int moves = GameModel.gameData.highlightedCards.Count;
		for (int i = 0; i < moves; i++)
		{
			float score = ScoreMove(i, LOOK_AHEAD);
			if (score > bestScore)
			{
				bestScore = score;
				index.value = i;
			}
			yield return null;
		}
	}

	// The score of playing the move at that index, then the best moves after it.
	private float ScoreMove(int index, int depth)
	{
		GameModel.CreateCopy();
		float score = GameModel.gameData.highlightedCards[index].cardScript.AI_ActionScore();
		Play(index);
		GameModel.Simulate(DEATH_TIME);
		float best = GameModel.GetRelativeScore();
		if (depth > 1 && DateTime.Now < timeout && GameModel.CurGameState() == GameState.GameStateType.action)
		{
			GameModel.GetActionReadyCards();
			int moves = GameModel.gameData.highlightedCards.Count;
			for (int i = 0; i < moves; i++)
			{
				best = Mathf.Max(best, ScoreMove(i, depth - 1));
			}
		}
		GameModel.CleanupTesting();
		GameModel.GetActionReadyCards();
		return score + best;
	}

	// Plays the card as the move at that index: an attack, a cast from hand or an ability.
	public void UseCard(QuasaRelCard card)
	{
		GameModel.GetActionReadyCards();
		Play(GameModel.gameData.highlightedCards.IndexOf(card));
	}

	// The attack target whose outcome scores best.
	public QuasaRelCard GetBestAttackTarget(QuasaRelCard attacker)
	{
		List<QuasaRelCard> targets = GameModel.GetAttackTargets(attacker, false);
		List<QuasaRelCard> cards = CardsInPlay();
		int attackerIndex = cards.IndexOf(attacker);
		QuasaRelCard best = targets.Count > 0 ? targets[0] : null;
		float bestScore = float.MinValue;
		for (int i = 0; i < targets.Count && attackerIndex >= 0; i++)
		{
			GameModel.CreateCopy();
			QuasaRelCard copy = CardsInPlay()[attackerIndex];
			Attack(copy, GameModel.GetAttackTargets(copy, false)[i]);
			GameModel.Simulate(DEATH_TIME);
			float score = GameModel.GetRelativeScore();
			GameModel.CleanupTesting();
			if (score > bestScore)
			{
				bestScore = score;
				best = targets[i];
			}
		}
		return best;
	}

	private void Play(int index)
	{
		QuasaRelCard card = GameModel.gameData.highlightedCards[index];
		bool inHand = GameModel.HandContains(card);
		if (!inHand && GameModel.gameData.highlightedCards.IndexOf(card) == index && card.CanAttack()
			&& (GameModel.AlliesContains(card) || GameModel.GetHero() == card) && GameModel.GetAttackTargets(card, false).Count > 0)
		{
			QuasaRelCard target = GetBestAttackTarget(card);
			Log("attacks " + target.GetCardName() + " with", card);
			Attack(card, target);
			return;
		}
		Log(inHand ? "casts" : "uses", card);
		GameModel.gameData.isAttacking = false;
		GameModel.gameData.isAbility = !inHand;
		Cast(card);
		if (GameModel.isSimulating)
		{
			PickTargets();
		}
	}

	private void Attack(QuasaRelCard attacker, QuasaRelCard target)
	{
		if (game != null && !GameModel.isSimulating)
		{
			StartAttack(attacker);
		}
		else
		{
			GameModel.gameData.attacker = attacker;
			GameModel.gameData.isAttacking = true;
			GameModel.gameData.isAbility = false;
			GameModel.gameData.targetsNeeded = 1;
			GameModel.gameData.targetsPicked = 0;
		}
		GameModel.SetTarget(target);
	}

	// Picks the targets of the card being cast: the one its script prefers while it is a
	// valid target, else the first valid one; done when no valid target is left.
	private void PickTargets()
	{
		for (int picks = 0; picks < 10 && GameModel.CurGameState() == GameState.GameStateType.target; picks++)
		{
			List<QuasaRelCard> valid = GameModel.gameData.highlightedCards;
			QuasaRelCard target = valid.Count > 0 ? GameModel.gameData.attacker.cardScript.AI_PickBestTarget() : null;
			if (target == null || !valid.Contains(target))
			{
				target = valid.Count > 0 ? valid[0] : null;
			}
			Log("targets", target);
			GameModel.SetTarget(target);
		}
	}

	// The heroes, allies and items of both sides, in an order that a copy of the match keeps.
	private static List<QuasaRelCard> CardsInPlay()
	{
		List<QuasaRelCard> cards = new List<QuasaRelCard>();
		for (int side = 0; side < 2; side++)
		{
			cards.Add(GameModel.GetHero(side));
			for (int i = 0; i < GameModel.AlliesCount(side); i++)
			{
				cards.Add(GameModel.GetAlly(side, i));
			}
			for (int i = 0; i < GameModel.ItemsCount(side); i++)
			{
				cards.Add(GameModel.GetItem(side, i));
			}
		}
		return cards;
	}
}
