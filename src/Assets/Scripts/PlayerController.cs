/*
 * Drives the local player's on-screen turn buttons for the three game states sacrifice, action and
 * target. Each frame Update puts button rectangles into GameManager.buttons and, while observing a
 * multiplayer match, sends a lobby ping at most once per PING_DELAY. OnGUI draws the buttons for
 * the current state. On a press it records the move with GameManager.RecordMove before changing
 * state through GameModel. CancelTargeting backs out of a pending cast or ability, returns its
 * cost or card, and goes back to the action state. Both per-frame methods read game.clickedCard
 * and GameModel.gameData.highlightedCards, and both stop early while input is blocked.
 */
using UnityEngine;
using System;

public class PlayerController : GameController {
	const float PING_DELAY = 15; // seconds between pings to hold open lobby table
	/// <summary>
	/// Local wall-clock time of the last ping, or of construction if no ping has been sent yet.
	/// </summary>
	DateTime lastPing;

	public PlayerController() {
		lastPing = DateTime.Now; // initialize clock
	}

	// Update is called once per frame
	public override void Update (float deltaTime) {
		// The game reference is fetched lazily and tried again each frame until Gameplay.Instance
		// supplies one.
		if (game == null)
			game = Gameplay.Instance;
		
		// Only Update counts pauseDelay down; OnGUI just checks it. The frame that takes it to
		// zero or below carries on. For example, 0.05 with frames of 0.02 gives 0.03 and 0.01,
		// which both return, then -0.01, which continues.
		if (pauseDelay > 0) {
			pauseDelay -= deltaTime;
			if (pauseDelay > 0)
				return;
		}
		
		int scale = GameManager.GetGUIScale();
		// Bottom-left strip, 115x35 units scaled. With scale 2 on a 1080-high screen it sits at
		// y=1010 and is 230 wide and 70 tall.
		Rect actionButtonRect = new Rect(0, Screen.height - 35 * scale, 115 * scale, 35 * scale);
		// Added on every unpaused frame, before the game check below, so it is registered even
		// when no game is present.
		GameManager.buttons.Add(actionButtonRect);

		Rect passButtonRect = new Rect(Screen.width - 115 * scale, Screen.height - 35 * scale, 115 * scale, 35 * scale);
		
		// Centred at the bottom: 160*scale/2 is exactly 80*scale. With width 1280 and scale 1, x =
		// 640 - 80 = 560.
		Rect castButtonRect = new Rect(Screen.width / 2 - 160 * scale / 2, Screen.height - 50 * scale, 160 * scale, 46 * scale);
		// At exactly these two widths the cast button moves to the right edge and is centred
		// vertically.
		if (Screen.width == 480 || Screen.width == 960)
			castButtonRect = new Rect(Screen.width - 156 * scale, Screen.height / 2 - 46 * scale / 2, 160 * scale, 46 * scale);
		
		// The rectangles above are built before this check, so the action rect is already
		// registered when this returns.
		if (!game)
			return;
		
		// The card the player has selected, or null when nothing is selected.
		QuasaRelCard card = game.clickedCard;
		if (game.blockedInput || game.blockedInputCountdown > 0)
			return;
		
		switch (GameModel.CurGameState()) {
			// Sacrifice state: the pass rect appears only when nothing is selected and no
			// graveyard or deck list is open. The cast rect appears only for a highlighted card
			// that is not moving.
			case GameState.GameStateType.sacrifice:
				// pass button
				if (card == null && !GraveyardListDisplay.isShowingGraveYard && !DeckListDisplay.isShowingDeck)
					GameManager.buttons.Add(passButtonRect);

				if (card != null && !game.IsMoving(card) && GameModel.gameData.highlightedCards.Contains(card))
					GameManager.buttons.Add(castButtonRect);

				break;
			case GameState.GameStateType.action:
				// pass button
				if (card == null && !GraveyardListDisplay.isShowingGraveYard && !DeckListDisplay.isShowingDeck)
					GameManager.buttons.Add(passButtonRect);

				if (card != null && !game.IsMoving(card) && GameModel.gameData.highlightedCards.Contains(card)) {
					bool showCast = false;
					bool showAttack = false;
					bool showAbility = false;
					bool showAbilityAndOneOfAbove = false;

					if (GameModel.HandContains(card)) {
						showCast = true;
					} else if (GameModel.AlliesContains(card) && card.CanAttack()) {
						showAttack = true;
					}

					// This checks only CanAttack. OnGUI also requires the hero to have a weapon
					// with attack above zero.
					if (GameModel.GetHero() == card && card.CanAttack())
						showAttack = true;
					
					// Resources, weapons, armor and shadow-energy cards pay from the hero's shadow
					// energy; other cards pay from available mana, and cards that use durability
					// skip the cost check. For example, a weapon ability costing 3 with 2 shadow
					// energy gives no button, while another card with cost 3 and 4 mana does.
					if (card != null && !GameModel.HandContains(card) && card.CanUseAbility() && ((card.cardType == CardTypeEnum.Resource || card.cardSubType == CardSubTypeEnum.Weapon || card.cardSubType == CardSubTypeEnum.Armor || card.usesShadowEnergy) ? card.AbilityCost() <= GameModel.GetHero().shadowEnergy : (card.AbilityCost() <= GameModel.availableMana || card.usesDurability)))
						showAbility = true;

					if (showAbility) {
						if (showCast || showAttack)
							showAbilityAndOneOfAbove = true;
					}

					// in case we're on mobile and need to show 2 buttons...
					int buttonX = (Screen.width - 160 * scale) / 2;
					// With two buttons they split around the centre. With width 1280 and scale 1,
					// buttonX drops from 560 to 480 and buttonX2 becomes 640, so the buttons span
					// 480-640 and 640-800.
					int buttonX2 = 0;
					int buttonY = Screen.height - 50 * scale;
					int buttonY2 = Screen.height - 50 * scale;
					if (showAbilityAndOneOfAbove) {
						buttonX2 = buttonX + (160 * scale / 2);
						buttonX -= 160 * scale / 2;
					}
					// At these widths buttons stack at the right edge: buttonX2 equals buttonX,
					// and a pair sits 23*scale above and below the vertical centre.
					if (Screen.width == 480 || Screen.width == 960) {
						buttonX = Screen.width - 156 * scale;
						buttonX2 = buttonX;
						buttonY = Screen.height / 2 - 46 * scale / 2;
						if (showAbilityAndOneOfAbove) {
							buttonY2 = buttonY + (46 * scale / 2);
							buttonY -= 46 * scale / 2;
						}
					}

					// Cast and attack both use the primary slot (buttonX, buttonY).
					if (showCast) {
						actionButtonRect = new Rect(buttonX, buttonY, 160 * scale, 46 * scale);
						GameManager.buttons.Add(actionButtonRect);
					}

					if (showAttack) {
						actionButtonRect = new Rect(buttonX, buttonY, 160 * scale, 46 * scale);
						GameManager.buttons.Add(actionButtonRect);
					}

					// When it shares the screen with cast or attack, the ability button takes the
					// second slot.
					if (showAbility) {
						if (showAbilityAndOneOfAbove) {
							buttonX = buttonX2;
							buttonY = buttonY2;
						}
						actionButtonRect = new Rect(buttonX, buttonY, 160 * scale, 46 * scale);
						GameManager.buttons.Add(actionButtonRect);
					}
				}

				break;
			// Unlike the other states, the pass rect here ignores whether the graveyard or deck
			// list is open.
			case GameState.GameStateType.target:
				// pass button
				if (card == null)
					GameManager.buttons.Add(passButtonRect);

				if (card != null && !game.IsMoving(card) && GameModel.gameData.highlightedCards.Contains(card)) {
					GameManager.buttons.Add(castButtonRect);
				}
				
				break;
		}
		
		// announce that player is still active to keep lobby table open
		if (GameManager.mid != 0 && GameManager.mpIsObserving && GameManager.mpVictor == String.Empty && GameManager.mpState != "finished") {
			// Elapsed time is measured with the local clock. With the last ping 16 s ago, 16 > 15
			// sends a ping and resets lastPing; at exactly 15 nothing is sent.
			double dif = (DateTime.Now - lastPing).TotalSeconds;
			if (dif > PING_DELAY) {
				GameManager.LobbyPing();
				lastPing = DateTime.Now;
			}
		}
	}
	
	/// <summary>
	/// Draws and handles the buttons. The checks below run in this order: GUI shown, header menu,
	/// game present, input or attack animation blocked, pause, then the button-press countdown.
	/// </summary>
	public override void OnGUI () {
		if (!GameManager.Instance.showGUI)
			return;
		
		if (!HeaderMenu.CanDrawOtherGUI())
			return;
		
		if (HeaderMenu.IsShowingMessage())
			return;

		int scale = GameManager.GetGUIScale();
		// Bottom-right 160x40. With scale 1 on a 720-high screen newRect starts at y=680, and
		// newSacrificeRect starts at 630 and ends at 670, leaving a 10-unit gap above newRect.
		Rect newRect = new Rect(Screen.width - 160 * scale, Screen.height - 40 * scale, 160 * scale, 40 * scale);
		Rect newSacrificeRect = new Rect(Screen.width - 160 * scale, Screen.height - 80 * scale - 10 * scale, 160 * scale, 40 * scale);
		Rect newTargetRect = new Rect(Screen.width / 2 - 160 * scale / 2, Screen.height - 40 * scale, 160 * scale, 40 * scale);
		Rect r = new Rect();
		
		if (!game)
			return;
	
		QuasaRelCard card = game.clickedCard;
		QuasaRelCard attachment = game.clickedCardAttachment;
		if (game.blockedInput || game.blockedInputCountdown > 0 || GameModel.gameData.doingAttackAnimation)
			return;
		
		if (pauseDelay > 0)
			return;
		
		if (GameManager.buttonPressCountdown > 0)
			return;

		// No return comes between this call and GetGUISkin after the switch, so any pass that
		// reaches here also makes that second call.
		GameManager.GetNewGUISkin();
		
		switch (GameModel.CurGameState()) {
			case GameState.GameStateType.sacrifice:
				if (card == null && !GraveyardListDisplay.isShowingGraveYard && !DeckListDisplay.isShowingDeck) {
					GameManager.GUILayoutBottomRight();
					GUILayout.BeginVertical();
					// Skipping records a sacrifice with a null card and moves straight to the
					// action state.
					if (GUILayout.Button(I2.Loc.ScriptLocalization.SKIP, ("button_red"))) {
						GameManager.PressedGUIButton();
						GameManager.RecordMove(GameManager.MoveTypeEnum.sacrifice, null);
						GameModel.GameStateActivate(GameState.GameStateType.action);
					}
					GUILayout.Space(32 * scale);
					GUILayout.EndVertical();
					GameManager.GUILayoutBottomRightEnd();
				}
				
				if (card != null && !game.IsMoving(card) && GameModel.gameData.highlightedCards.Contains(card)) {
					GameManager.buttons.Add(newTargetRect);
					// Records the sacrifice with the card before SacrificeCard acts on it.
					if (GUI.Button(newTargetRect, I2.Loc.ScriptLocalization.SACRIFICE, ("button_red"))) {
						GameManager.PressedGUIButton();
						GameManager.RecordMove(GameManager.MoveTypeEnum.sacrifice, card);
						SacrificeCard(card);
						card = null;
					}
				}
				
				break;
			case GameState.GameStateType.action:
				// End turn is offered only with no queued card, no selection, no list open and all
				// animations finished. It resets the multiplayer turn timers to 60 and records
				// endTurn before entering the discard state.
				if (queuedClickedCard == null && card == null && !GraveyardListDisplay.isShowingGraveYard && !DeckListDisplay.isShowingDeck && game.IsAnimationsDone()) {
					GameManager.GUILayoutBottomRight();
					if (GUILayout.Button(I2.Loc.ScriptLocalization.END_TURN)) {
						GameManager.PressedGUIButton();
						GameManager.mpLastMoveTime = Time.realtimeSinceStartup;
						GameManager.mpLastSecondsLeft = 60;
						GameManager.mpTurnTime = 60;
						GameManager.RecordMove(GameManager.MoveTypeEnum.endTurn, null);
						GameModel.GameStateActivate(GameState.GameStateType.discard);
					}
					GameManager.GUILayoutBottomRightEnd();
				}

				// This branch needs no queued card. A hero can attack only with a weapon whose
				// attack is above zero. The ability check here has no cost condition, unlike
				// Update.
				if (queuedClickedCard == null && card != null && !game.IsMoving(card) && GameModel.gameData.highlightedCards.Contains(card)) {
					bool showCast = false;
					bool showAttack = false;
					bool showAbility = false;
					bool showAbilityAndOneOfAbove = false;

					if (GameModel.HandContains(card)) {
						showCast = true;

					} else if (GameModel.AlliesContains(card)) {
						if (card.CanAttack())
							showAttack = true;
					
					} else if (GameModel.GetHero() == card) {
						QuasaRelCard weaponCard = GameModel.GetWeapon(GameModel.GetHero());
						if (weaponCard != null && weaponCard.attack > 0 && GameModel.GetHero().CanAttack()) {
							showAttack = true;
						}
					}

					if (card != null && !GameModel.HandContains(card) && card.CanUseAbility())
						showAbility = true;
					
					if (showAbility) {
						if (showCast || showAttack)
							showAbilityAndOneOfAbove = true;
					}
					
					// in case we're on mobile and need to show 2 buttons...
					int buttonX = (Screen.width - 160 * scale) / 2;
					int buttonX2 = 0;
					int buttonY = Screen.height - 40 * scale;
					int buttonY2 = Screen.height - 40 * scale;
					if (showAbilityAndOneOfAbove) {
						buttonX2 = buttonX + (160 * scale / 2);
						buttonX -= 160 * scale / 2;
					}

					if (showCast) {
						r = new Rect(buttonX, buttonY, 160 * scale, 40 * scale);
						GameManager.buttons.Add(r);
						// The move is recorded, and the attack and ability flags cleared, before
						// Cast. castedFromButton is set only on this path.
						if (GUI.Button(r, I2.Loc.ScriptLocalization.Cast)) {
							GameManager.PressedGUIButton();
							GameManager.RecordMove(GameManager.MoveTypeEnum.cast, card);
							GameModel.gameData.isAttacking = false;
							GameModel.gameData.isAbility = false;
							GameModel.gameData.castedFromButton = true;
						
							Cast(card);
						}
					}

					if (showAttack) {
						r = new Rect(buttonX, buttonY, 160 * scale, 40 * scale);
						GameManager.buttons.Add(r);
						if (GUI.Button(r, I2.Loc.ScriptLocalization.Attack)) {
							GameManager.PressedGUIButton();
							game.HideCard();
							GameManager.RecordMove(GameManager.MoveTypeEnum.attack, card);
					
							StartAttack(card);
						}
					}

					if (showAbility) {
						if (showAbilityAndOneOfAbove) {
							buttonX = buttonX2;
							buttonY = buttonY2;
						}
						r = new Rect(buttonX, buttonY, 160 * scale, 40 * scale);
						GameManager.buttons.Add(r);
						// Recorded with the same cast move type as a cast. It differs from the
						// cast path only by setting isAbility true and calling HideCard.
						if (GUI.Button(r, I2.Loc.ScriptLocalization.Ability)) {
							GameManager.PressedGUIButton();
							game.HideCard();
							GameManager.RecordMove(GameManager.MoveTypeEnum.cast, card);
							GameModel.gameData.isAttacking = false;
							GameModel.gameData.isAbility = true;

							Cast(card);
						}
					}
				
				// got here from queued ability
				} else if (queuedClickedCard != null && !game.IsMoving(queuedClickedCard)) {
					bool showCast = false;
					bool showAttack = false;
					bool showAbility = false;
					bool showAbilityAndOneOfAbove = false;
					card = queuedClickedCard;
					
					// Exactly one of showCast and showAbility ends up true here: ability cards
					// outside items, or cards in hand, cast, and any other card uses its ability.
					// So only one CastPartTwo call runs.
					if (queuedClickedCard.cardType == CardTypeEnum.Ability && !GameModel.ItemsContains(queuedClickedCard)) {
						showCast = true;
					} else {
						if (GameModel.HandContains(card))
							showCast = true;
						
						if (card != null && !GameModel.HandContains(card))
							showAbility = true;

					}
					
					if (showAbility) {
						if (showCast || showAttack)
							showAbilityAndOneOfAbove = true;
					}
					
					// in case we're on mobile and need to show 2 buttons...
					int buttonX = (Screen.width - 160 * scale) / 2;
					int buttonX2 = 0;
					int buttonY = Screen.height - 40 * scale;
					int buttonY2 = Screen.height - 40 * scale;
					if (showAbilityAndOneOfAbove) {
						buttonX2 = buttonX + (160 * scale / 2);
						buttonX -= 160 * scale / 2;
					}

					if (showCast) {
						r = new Rect(buttonX, buttonY, 160 * scale, 40 * scale);
						GameManager.buttons.Add(r);
						GameManager.PressedGUIButton();
						GameManager.RecordMove(GameManager.MoveTypeEnum.cast, card, true);
						GameModel.gameData.isAttacking = false;
						GameModel.gameData.isAbility = false;

						CastPartTwo(card);
					}
					
					if (showAbility) {
						if (showAbilityAndOneOfAbove) {
							buttonX = buttonX2;
							buttonY = buttonY2;
						}
						r = new Rect(buttonX, buttonY, 160 * scale, 40 * scale);
						GameManager.buttons.Add(r);
						GameManager.PressedGUIButton();
						game.HideCard();
						GameManager.RecordMove(GameManager.MoveTypeEnum.cast, card, true);
						GameModel.gameData.isAttacking = false;
						GameModel.gameData.isAbility = true;
						
						CastPartTwo(card);
					}
				}

				break;
			case GameState.GameStateType.target:
				// pass default target button
				if (card == null) {
					// With single targeting, or before any target is picked, a Cancel or DONE
					// button appears only if the attacker can be cancelled or is attacking.
					if (!GameModel.gameData.isMultipleTargets || GameModel.gameData.targetsPicked == 0) {
						if (GameModel.gameData.attacker.CanBeCanceled() || GameModel.gameData.isAttacking) {
							string targetString = I2.Loc.ScriptLocalization.Cancel;
							// DONE is shown for an ally not yet among allies or an item not yet
							// among items, because CancelTargeting completes the cast for those
							// cards instead of refunding it. It is also shown when the card script
							// asks for it.
							if (GameModel.gameData.attacker.cardType == CardTypeEnum.Ally && !GameModel.AlliesContains(GameModel.gameData.attacker)) {
								targetString = I2.Loc.ScriptLocalization.DONE;
							} else if (GameModel.gameData.attacker.cardType == CardTypeEnum.Item && !GameModel.ItemsContains(GameModel.gameData.attacker)) {
								targetString = I2.Loc.ScriptLocalization.DONE;
							} else if (GameModel.gameData.attacker.cardScript.ShowDoneInsteadOfCancel())
								targetString = I2.Loc.ScriptLocalization.DONE;
							
							if (GUI.Button(newRect, targetString)) {
								GameManager.PressedGUIButton();
								GameModel.gameData.CastedCard = null;
								GameModel.gameData.castedFromButton = false;

								CancelTargeting();
							}
						}
					} else {
						// Multiple targets with at least one picked: DONE finishes the cast and
						// adds 15 to the turn time.
						if (GUI.Button(newRect, I2.Loc.ScriptLocalization.DONE)) {
							GameManager.PressedGUIButton();
							GameManager.mpTurnTime += 15;
							GameManager.RecordMove(GameManager.MoveTypeEnum.cast, null);
							// cancelCast is cleared before OnBeforeCardCast and the cleanup calls,
							// then read after them. If it has become true, the cast or ability
							// hooks are skipped, but the state still returns to action.
							GameModel.gameData.cancelCast = false;
							GameModel.OnBeforeCardCast(GameModel.gameData.attacker, GameModel.gameData.isAbility);
							GameModel.gameData.attacker.cardObjectScript.RemoveTargetingLines();
							GameModel.gameData.attacker.cardObjectScript.UnhighlightTargetedCards();
							GameModel.gameData.CastedCard = null;
							
							if (!GameModel.gameData.cancelCast) {
								if (GameModel.gameData.isAbility) {
									GameModel.gameData.attacker.OnUseAbility();
									GameModel.OnCardAbility(GameModel.gameData.attacker);
								} else {
									GameModel.gameData.attacker.OnCast();
									GameModel.OnCardCast(GameModel.gameData.attacker);
								}
							
								if (GameModel.gameData.usedShadowEnergy)
									GameModel.OnUsedShadowEnergy(GameModel.gameData.attacker);
							}
							GameModel.GameStateActivate(GameState.GameStateType.action);
						}
						
						// A second Cancel sits in newSacrificeRect, just above DONE.
						if (GameModel.gameData.attacker.CanBeCanceled() && GUI.Button(newSacrificeRect, I2.Loc.ScriptLocalization.Cancel)) {
							GameModel.gameData.CastedCard = null;
							GameModel.gameData.castedFromButton = false;

							CancelTargeting();
						}
					}
				}

				// The attachment == null condition keeps this button and the attachment button
				// below from both appearing.
				if (card != null && !game.IsMoving(card) && GameModel.gameData.highlightedCards.Contains(card) && attachment == null) {
					GameManager.buttons.Add(newTargetRect);
					int value = GameModel.gameData.attacker.cardScript.ShowXForTargetButton();
					// A nonzero value is appended to the label: a value of 3 gives TARGET followed
					// by " (x=3)".
					if (GUI.Button(newTargetRect, value == 0 ? I2.Loc.ScriptLocalization.TARGET : I2.Loc.ScriptLocalization.TARGET + " (x=" + value + ")")) {
						GameManager.PressedGUIButton();
						GameModel.SetTarget(card, true);
						if (!GameModel.gameData.isAttacking) {
							// The targeting line is drawn only for casts and abilities, not
							// attacks.
							GameModel.gameData.attacker.cardObjectScript.CreateDelayedTargetingLine(card);
						}
					}
				}
				
				// When an attachment is selected, that attachment is targeted instead of its card.
				if (attachment != null && !game.IsMoving(attachment) && GameModel.gameData.highlightedCards.Contains(attachment)) {
					GameManager.buttons.Add(newTargetRect);
					if (GUI.Button(newTargetRect, I2.Loc.ScriptLocalization.TARGET)) {
						GameManager.PressedGUIButton();
						GameModel.SetTarget(attachment, true);
					}
				}
				
				break;
		}
		GameManager.GetGUISkin();
	}
	

	/// <summary>
	/// Clears targets and targeting visuals. The targeting lines are removed only when the attacker
	/// has a card object script.
	/// </summary>
	public override void CancelTargeting() {
		GameManager.RecordMove(GameManager.MoveTypeEnum.target, null);
		GraveyardListDisplay.CloseGraveyard();
		GameModel.gameData.attacker.ClearTargets();
		
		if (GameModel.gameData.attacker.cardObjectScript != null) {
			GameModel.gameData.attacker.cardObjectScript.RemoveTargetingLines();
			GameModel.gameData.attacker.cardObjectScript.UnhighlightTargetedCards();
		}
		
		// An ally or item not yet in play ends as a completed cast, with no refund, and the method
		// returns.
		if (GameModel.gameData.attacker.cardType == CardTypeEnum.Ally && !GameModel.AlliesContains(GameModel.gameData.attacker)) {
			GameModel.gameData.attacker.OnCast();
			GameModel.OnCardCast(GameModel.gameData.attacker);
			GameModel.GameStateActivate(GameState.GameStateType.action);
			return;
			
		} else if (GameModel.gameData.attacker.cardType == CardTypeEnum.Item && !GameModel.ItemsContains(GameModel.gameData.attacker)) {
			GameModel.gameData.attacker.OnCast();
			GameModel.OnCardCast(GameModel.gameData.attacker);
			GameModel.GameStateActivate(GameState.GameStateType.action);
			return;
		}

		// summonCost stays 0 when attacking. For a card already in play (ally, hero, item or
		// active location), a refund needs OnCanceled to return true. Resource, weapon, armor and
		// shadow-energy cards are marked to get the cost back as shadow energy.
		int summonCost = 0;
		bool giveBackEnergy = false;
		if (!GameModel.gameData.isAttacking && (GameModel.AlliesContains(GameModel.gameData.attacker) || GameModel.GetHero() == GameModel.gameData.attacker || GameModel.ItemsContains(GameModel.gameData.attacker) || GameModel.GetActiveLocation() == GameModel.gameData.attacker)) {
			if (!GameModel.gameData.attacker.cardScript.OnCanceled())
				summonCost = 0;
			else {
				summonCost = GameModel.gameData.attacker.AbilityCost();
				if (GameModel.gameData.attacker.cardType == CardTypeEnum.Resource || GameModel.gameData.attacker.cardSubType == CardSubTypeEnum.Weapon || GameModel.gameData.attacker.cardSubType == CardSubTypeEnum.Armor)
					giveBackEnergy = true;
				
				if (GameModel.gameData.attacker.usesShadowEnergy)
					giveBackEnergy = true;
			}
		
		} else if (!GameModel.gameData.isAttacking) {
			// For a card elsewhere, the refund also needs OnCanceled to return true. An
			// exile-on-graveyard card is removed from the game with no refund; any other card
			// returns to hand and refunds its summoning cost.
			if (GameModel.gameData.attacker.cardScript.OnCanceled()) {
				if (GameModel.gameData.attacker.exileWhenMovedToGraveyard) {
					summonCost = 0;
					GameModel.RemoveFromTheGame(GameModel.gameData.attacker, true);
				
				} else {
					summonCost = GameModel.GetSummoningCost(GameModel.gameData.attacker);
					GameModel.AddHand(GameModel.gameData.attacker);
				}
			} else
				summonCost = 0;
		}

		// An energy refund needs both no durability and CanBeCanceled; otherwise nothing comes
		// back. For example, a weapon ability costing 2 with 1 energy leaves 3. Other cards
		// without durability call RenewResources even when summonCost is 0.
		if (giveBackEnergy) {
			if (!GameModel.gameData.attacker.usesDurability && GameModel.gameData.attacker.CanBeCanceled())
				GameModel.GetHero().SetShadowEnergy(GameModel.GetHero().shadowEnergy + summonCost);
		} else if (!GameModel.gameData.attacker.usesDurability)
			GameModel.RenewResources(summonCost);
		
		GameModel.gameData.isAttacking = false;
		GameModel.GameStateActivate(GameState.GameStateType.action);
	}

}
