/*
 * Tracks which phase a card match is in and runs the side effects of entering and staying in each
 * phase. GameStateActivate is the entry point for changes: it drops requests blocked by an input
 * countdown, an attack animation or the lock flag, clears card highlighting, keeps victory, defeat
 * and tie final (a victory plus a defeat becomes a tie), then moves the camera, draws cards and
 * shows help for the new phase. Update is driven with elapsed time and advances phases on timers,
 * resolves queued attacks in draw, and reports the result once the match has ended. Shared data
 * lives in the static GameModel and GameManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameState
{
    public GameState()
    {
    }

    /// <summary>
    /// Copies the phase, lock flag and elapsed time; all three are value types, so the new instance
    /// does not follow later changes to the source.
    /// </summary>
    public GameState(GameState copy)
    {
        this.gameState = copy.gameState;
        this.lockGameState = copy.lockGameState;
        this.stateTime = copy.stateTime;
    }

    /// <summary>
    /// victory, defeat and tie are end states: GameStateActivate lets them through the lock and
    /// animation guards, and once one is set the other phases can no longer be entered.
    /// </summary>
    public enum GameStateType { initializing, dealing, draw, sacrifice, action, target, discard, victory, defeat, tie, waiting, sticky };
    private GameStateType gameState;
    /// <summary>
    /// When true, GameStateActivate ignores every request except victory, defeat and tie.
    /// </summary>
    private bool lockGameState = false;
    /// <summary>
    /// Seconds since the current phase was entered; Update adds to it, and SetGameState,
    /// ResetStateTime and a successful GameStateActivate set it back to 0.
    /// </summary>
    private float stateTime;

    public GameStateType CurGameState()
    {
        return gameState;
    }
    public void LockGameState(bool isLocked)
    {
        lockGameState = isLocked;
    }
    public void ResetStateTime()
    {
        stateTime = 0.0f;
    }
    /// <summary>
    /// Skips every guard and entry side effect of GameStateActivate; only the phase and the timer
    /// change.
    /// </summary>
    public void SetGameState(GameStateType newState)
    {
        gameState = newState;
        stateTime = 0.0f;
    }
    /// <summary>
    /// With softChange, the phase changes only from action or target. From sacrifice, every hand
    /// card is added to highlightedCards again and the phase stays the same. From any other phase
    /// the request is dropped after the highlight reset below.
    /// </summary>
    public void GameStateActivate(GameStateType newState, bool softChange = false)
    {
        // Runs before the guards, so controllers are paused even when the request is then
        // rejected.
        if ( GameModel.game != null )
        {
            GameModel.game.PauseControllers();
        }

        // While blockedInputCountdown is positive, only victory, defeat, tie and draw get through;
        // draw is exempt here but not from the animation and lock checks below.
        if ( GameModel.game != null && GameModel.game.blockedInputCountdown > 0 && newState != GameState.GameStateType.victory && newState != GameState.GameStateType.defeat && newState != GameState.GameStateType.tie && newState != GameState.GameStateType.draw )
        {
            return;
        }
        if ( GameModel.gameData.doingAttackAnimation && newState != GameState.GameStateType.victory && newState != GameState.GameStateType.defeat && newState != GameState.GameStateType.tie)
        {
            return;
        }
        if (lockGameState && newState != GameStateType.victory && newState != GameStateType.defeat && newState != GameStateType.tie)
        {
            return;
        }

		// Every request that passes the guards clears highlights and CastedCard, even one that the
		// end-state rules or softChange later drop.
		GameModel.UnhighlightCards();
		GameModel.gameData.CastedCard = null;

        if ( GameModel.game != null )
        {
            GameModel.game.HideCard();
            GameModel.game.UpdateHand();
        }
        // curSide is read once and decides the branches below: side 0 gets camera moves to its own
        // side, drawn highlights and help prompts, while side 1 only has highlightedCards filled.
        int curSide = GameModel.CurSide();

        // End states merge instead of replacing each other: in defeat, a victory request becomes
        // tie, and any other request is ignored. The victory block below mirrors this, and tie
        // accepts nothing.
        if (gameState == GameStateType.defeat)
        {
            if (newState == GameStateType.victory)
            {
                newState = GameStateType.tie;
            }
            else
            {
                return;
            }
        }

        if (gameState == GameStateType.victory)
        {
            if (newState == GameStateType.defeat)
            {
                newState = GameStateType.tie;
            }
            else
            {
                return;
            }
        }

        if (gameState == GameStateType.tie)
        {
            return;
        }

        if (softChange)
        {
            if (gameState == GameStateType.action || gameState == GameStateType.target)
            {
                gameState = newState;
            }
            else if (gameState == GameStateType.sacrifice)
            {
                if (curSide == 0)
                {
                    for (int i = 0; i < GameModel.HandCount(); i++)
                    {
                        GameModel.gameData.highlightedCards.Add(GameModel.GetHand(i));
                    }
                    if (GameModel.game != null)
                    {
                        GameModel.game.DrawHighlightedCards();
                    }
				}
				else
				{
					for (int i = 0; i < GameModel.HandCount(); i++)
					{
						GameModel.gameData.highlightedCards.Add(GameModel.GetHand(i));
					}
				}
				return;
			}
			else
			{
				return;
			}
		}
		else
		{
			gameState = newState;
		}
		// Reached only by a hard change or a soft change out of action or target, so the entry
		// side effects below run just in those cases.
		stateTime = 0.0f;


		switch ( gameState )
		{
		case GameStateType.waiting:
            if (GameModel.game != null)
            {
                CameraControl.MoveCamera(CameraControl.CameraPosition.All);
            }
			break;
		case GameStateType.initializing:
			// Resetting both counters to 0 means a draw phase entered while turnCounter is still 0
			// draws no card, because the marker already matches the counter.
			GameModel.turnCounter = 0;
            GameModel.model.lastTurnCounterWhenStandardDrawHappened = 0;
            if (GameModel.game != null)
            {
                CameraControl.MoveCamera(CameraControl.CameraPosition.All);
            }
            // Offline, or when GameManager.mid is 0, the first side is random; Random.Range with
            // int bounds excludes 2, so the result is 0 or 1. Otherwise the side is mid % 2,
            // flipped for the player whose name equals mpName2. With mid = 7 that player gets 0
            // and the other gets 1, so both clients pick the same starting player, each from its
            // own point of view.
            if ( GameModel.game == null || GameManager.mid == 0 )
            {
                GameModel.SetCurSide( Random.Range( 0, 2 ) );
            }
            else
            {
                int iscore = GameManager.mid % 2;
                if ( GameManager.mpName2 == GameManager.Instance.playerName )
                {
                    iscore = 1 - iscore;
                }
                GameModel.SetCurSide( iscore );
            }
            break;

		case GameStateType.dealing:
            if (GameModel.game != null)
            {
                CameraControl.MoveCamera(CameraControl.CameraPosition.All);
            }
            // The dealing, draw and sacrifice entries all restart the move clock at the current
            // time with 60 seconds left.
            GameManager.mpLastMoveTime = Time.realtimeSinceStartup;
            GameManager.mpLastSecondsLeft = 60;
			break;

		case GameStateType.draw:
            if (GameModel.game != null)
            {
                if (curSide == 0)
                {
                    CameraControl.MoveCamera(CameraControl.CameraPosition.Player);
                }
                else
                {
                    CameraControl.MoveCamera(CameraControl.CameraPosition.Enemy);
                }
                GameModel.UpdateAvailableMana();
            }

			//make sure player only draws once per his turn
			if (GameModel.model.lastTurnCounterWhenStandardDrawHappened != GameModel.turnCounter)
            {
			    GameModel.Draw(curSide);
			    GameModel.model.lastTurnCounterWhenStandardDrawHappened = GameModel.turnCounter;
            }

            GameManager.mpLastMoveTime = Time.realtimeSinceStartup;
            GameManager.mpLastSecondsLeft = 60;
            break;

		case GameStateType.sacrifice:
            if (GameModel.game != null)
            {
                if (curSide == 0)
                {
                    CameraControl.MoveCamera(CameraControl.CameraPosition.Hero);
                }
                else
                {
                    CameraControl.MoveCamera(CameraControl.CameraPosition.Enemy);
                }
            }
            // For side 0, more than one help prompt can fire on the same entry. With 1 resource
            // and 2 cards in hand, both sacrificeMore and sacrificeSkip are shown.
            if (curSide == 0)
			{
				for (int i=0; i < GameModel.HandCount(); i++)
				{
					GameModel.gameData.highlightedCards.Add(GameModel.GetHand(i));
				}
                if (GameModel.game != null)
				{
					GameModel.game.DrawHighlightedCards();

                    if (GameModel.ResourcesCount() == 0)
                    {
                        GameModel.game.ShowHelp(HeaderMenu.HelpID.sacrifice);
                    }
                    if (GameModel.ResourcesCount() == 1) 
                    {
                        GameModel.game.ShowHelp(HeaderMenu.HelpID.sacrificeMore);
                    }
                    if (GameModel.ResourcesCount() > 5 || GameModel.HandCount() < 3)
                    {
                        GameModel.game.ShowHelp(HeaderMenu.HelpID.sacrificeSkip);
                    }
                    if (GameModel.AlliesCount() > 0 && GameModel.ResourcesCount() > 3)
                    {
                        GameModel.game.ShowHelp(HeaderMenu.HelpID.dragAndDrop);
                    }
                }
			}
			else
			{
				for (int i=0; i < GameModel.HandCount(); i++)
				{
					GameModel.gameData.highlightedCards.Add(GameModel.GetHand(i));
				}
			}

            GameManager.mpLastMoveTime = Time.realtimeSinceStartup;
            GameManager.mpLastSecondsLeft = 60;
			break;
                
		case GameStateType.action:
            CameraControl.MoveCamera(CameraControl.CameraPosition.All, true);
            // Per-action flags are cleared before GetActionReadyCards runs. The help shown then
            // depends on whether highlightedCards is empty after that call, and observers get
            // none.
            GameModel.gameData.isAbility = false;
			GameModel.gameData.isAttacking = false;
            GameModel.gameData.usedShadowEnergy = false;
            GameModel.RefreshStatus();
			GameModel.GetActionReadyCards();
			if (curSide == 0)
			{
                if (GameModel.game != null)
				{
					GameModel.game.DrawHighlightedCards();
                    if (!GameManager.mpIsObserving)
                    {
                        if (GameModel.gameData.highlightedCards.Count == 0)
                        {
                            GameModel.game.ShowHelp(HeaderMenu.HelpID.action0);
                        }
                        else
                        {
                            GameModel.game.ShowHelp(HeaderMenu.HelpID.action1);
                        }
                    }
				}
			}
			break;
                
		case GameStateType.target:
            if ( GameModel.game != null )
            {
                if ( curSide == 0 )
                {
                    GameModel.game.ShowHelp( HeaderMenu.HelpID.target );
                }
                // The card doing the attack is moved to its cast position while a target is
                // chosen.
                if ( GameModel.gameData.attacker != null )
                {
                    GameModel.gameData.attacker.cardScript.MoveToCastPosition();
                }
            }

			break;
				
		// The camera points the opposite way from the draw phase: side 0 looks at the Enemy
		// position.
		case GameStateType.discard:
            if (GameModel.game != null)
            {
                if (curSide == 0)
                {
                    CameraControl.MoveCamera(CameraControl.CameraPosition.Enemy);
                }
                else
                {
                    CameraControl.MoveCamera(CameraControl.CameraPosition.Player);
                }
            }
            break;
				
		case GameStateType.defeat:
			Debug.Log("GameStateActivate Defeat");
			break;
				
		default:
			break;
		}
	}

	public void Update(float deltaTime)
    {
		// Must be called once per frame with that frame's elapsed seconds; every timed transition
		// below compares against this sum.
		stateTime += deltaTime;
		switch (CurGameState())
		{
		case GameStateType.waiting:
				// The move clock is kept at the current time on every frame while waiting.
				GameManager.mpLastMoveTime = Time.realtimeSinceStartup;
			// This branch resets stateTime each time it passes 5 seconds while mpState is not
			// "finished". Because of that, the 10-second result check below can only be reached
			// once mpState is "finished". Names are compared with every '*' removed.
			if (GameModel.game.firstPing || (stateTime > 5.0f && GameManager.mpState != "finished"))
            {
                GameModel.game.firstPing = false;
				if (GameManager.mpIsObserving)
				{
					GameManager.LobbyPing();
				}

                stateTime = 0.0f;
			}
			else if (GameManager.mpName2 != string.Empty && GameManager.mpName1 != string.Empty)
			{
				GameModel.game.StartMPGame();
			}
			else if (stateTime > 10.0f)
			{
                if (GameManager.mpState == "finished")
                {
                    if(GameManager.mpVictor == "DRAW")
                    {
                        GameModel.GameStateActivate(GameState.GameStateType.tie);
                    }
                    else if ((GameManager.mpVictor.Replace("*", string.Empty) == GameManager.Instance.playerName.Replace("*", string.Empty)))
                    {
                        GameModel.GameStateActivate(GameState.GameStateType.victory);
                    }
                    else
                    {
                        GameModel.GameStateActivate(GameState.GameStateType.defeat);
                    }
				}
			}
			break;

		case GameStateType.initializing:
			// After 2 seconds, match statistics are reset and dealing begins.
			if (stateTime > 2f)
			{
				MatchStats.Instance.Reset();
				GameStateActivate(GameStateType.dealing);
			}
			break;
                
		case GameStateType.dealing:
				// stateTime equals deltaTime only on the first Update after entering dealing,
				// since the timer starts at 0. On that frame, 6 cards go to each side, alternating
				// side 0 and side 1.
				if (stateTime == deltaTime)
				{
					for (int i=0; i<6; i++)
					{
						GameModel.Draw(0);
						GameModel.Draw(1);
					}
                GameModel.gameData.opposingPlayerHasDrawnACardThisTurn = false;
			}
				// After 6 seconds of dealing, play moves to sacrifice.
				if (stateTime > 6f) 
				{
					GameStateActivate(GameStateType.sacrifice);
				}
				break;
				
		case GameStateType.draw:
                // Queued attacks replay one per second while no attack animation runs.
                // queuedAttackers and queuedTargets are parallel lists, used first-in first-out
                // and removed together. An attacker no longer among the allies is dropped without
                // attacking. When the list is empty, play moves to sacrifice.
                if (stateTime > 1.0 && (GameModel.gameData.doingAttackAnimation == false))
				{
                    if (GameModel.model.queuedAttackers.Count > 0)
                    {
                        if (GameModel.AlliesContains(GameModel.model.queuedAttackers[0]))
                        {
                            if (GameModel.AlliesContains(GameModel.model.queuedTargets[0]))
                            {
                                GameModel.Attack(GameModel.model.queuedAttackers[0], GameModel.model.queuedTargets[0]);
                            }
                            else
                            {
                                // If the queued target is gone, a replacement is chosen among the
                                // allies other than the attacker. The index is mid % count, or qid
                                // % count when mid is 0; with mid = 7 and 3 candidates, index 1 is
                                // chosen.
                                List<QuasaRelCard> targetList = new List<QuasaRelCard>();
                                for (int i = 0; i < GameModel.AlliesCount(); i++)
                                {
                                    if (GameModel.GetAlly(i) != GameModel.model.queuedAttackers[0])
                                    {
                                        targetList.Add(GameModel.GetAlly(i));
                                    }
                                }
                                if (targetList.Count > 0 && GameModel.model.queuedAttackers[0].CanAttack())
                                {
                                    int targetIS = 0;
                                    if (GameManager.mid != 0)
                                    {
                                        targetIS = GameManager.mid % targetList.Count;
                                    }
                                    else
                                    {
                                        targetIS = GameManager.qid % targetList.Count;
                                    }
                                    GameModel.Attack(GameModel.model.queuedAttackers[0], targetList[targetIS]);
                                }
                            }
						}

                        // Restarting the timer makes the next queued attack wait another second.
                        stateTime = 0.0f;
                        GameModel.model.queuedAttackers.RemoveAt(0);
                        GameModel.model.queuedTargets.RemoveAt(0);
                    }
                    else
                    {
                        GameStateActivate(GameStateType.sacrifice);
                    }
                }
				break;
				
		case GameStateType.discard:
				// The turn ends after 1 second in discard, but only once blockedInputCountdown is
				// no longer positive.
				if (stateTime > 1.0f && GameModel.game != null && GameModel.game.blockedInputCountdown <= 0)
				{
                    GameModel.EndTurn();
				}
				break;

		case GameStateType.victory:
				if (stateTime > 1.0f && GameModel.game != null)
				{
                    // In an online match that is not being observed, SFSEndGame is sent once,
                    // guarded by exiting. The name chosen is the local player's name, assuming the
                    // player is either mpName1 or mpName2. Otherwise the local OnVictory handler
                    // is called.
                    if (GameManager.mid != 0 && !GameManager.mpIsObserving)
                    {
                        if (GameModel.game.exiting == false)
                        {
                            if (GameManager.mpName1 != GameManager.Instance.playerName)
                            {
                                GameManager.SFSEndGame(GameManager.mpName2);
                            }
                            else
                            {
                                GameManager.SFSEndGame(GameManager.mpName1);
                            }
                            GameModel.game.exiting = true;
                        }
                    }
                    else
                    {
                        GameModel.game.OnVictory();
                    }
				}
				break;

		case GameStateType.defeat:
				if (stateTime > 1.0f && GameModel.game != null)
				{
					if (GameManager.mid != 0 && !GameManager.mpIsObserving)
					{
						if (GameModel.game.exiting == false)
						{
							
							// The mirror of the victory case: the other player's name is sent.
							if (GameManager.mpName1 != GameManager.Instance.playerName)
							{
								GameManager.SFSEndGame(GameManager.mpName1);
							}
							else
							{
								GameManager.SFSEndGame(GameManager.mpName2);
							}
							GameModel.game.exiting = true;
						}
					}
                    else
                    {
                        GameModel.game.OnDefeat();
                    }
				}
				break;

        case GameStateType.tie:
                if (stateTime > 1.0f && GameModel.game != null)
                {
                    if (GameManager.mid != 0 && !GameManager.mpIsObserving)
                    {
                        if (GameModel.game.exiting == false)
                        {
                            // "DRAW" is the same victor value that the waiting phase maps to a
                            // tie.
                            GameManager.SFSEndGame("DRAW");
                            GameModel.game.exiting = true;
                        }
                    }
                    else
                    {
                        GameModel.game.OnDraw();
                    }
                }
                break;
		}
	}
}
