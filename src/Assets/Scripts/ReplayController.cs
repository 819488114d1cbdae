/*
 * Replays a multiplayer match by reading two-character commands from GameManager.mpHistory and
 * applying each to the game model as if a player had made the move. Update drives it. It waits out
 * pauses, targeting animations and blocked input, then pulls the next command through GetNextCmd.
 * It resolves the command's card index with CardIndex against the currently highlighted cards and
 * dispatches on the command letter to sacrifice, cast, target, attack or end-turn handling. Target
 * commands run SetTargetAnimated as a coroutine, and Update reads no further commands until that
 * coroutine clears drawingTargetingLines. OnGUI draws a bottom bar naming whose turn it is, or how
 * long that player has been disconnected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ReplayController : GameController
{
    /// <summary>
    /// Seconds between lobby pings; Update compares it against the time elapsed since lastPing.
    /// </summary>
    private const float PING_DELAY = 5.0f;
    
    /// <summary>
    /// Card put on display by a cast command; the next Update after game.waitForInput goes false
    /// casts it and clears this field.
    /// </summary>
    public QuasaRelCard showingCard;
    /// <summary>
    /// Card whose cast or ability a later "C-" command completes, and the origin of targeting lines
    /// for non-attack target commands.
    /// </summary>
    private QuasaRelCard castCard;
    /// <summary>
    /// Last command read; kept between frames because the showingCard check in Update inspects it
    /// before the next one is fetched.
    /// </summary>
    private string nextCmd;
    /// <summary>
    /// Starts at construction time, so the first ping comes PING_DELAY seconds after the controller
    /// is built rather than on the first frame.
    /// </summary>
    private DateTime lastPing = DateTime.Now;
    
    /// <summary>
    /// Set once the end-of-match state has been activated, so victory, defeat or tie is triggered
    /// only one time.
    /// </summary>
    private bool doneReplay;
    
    /// <summary>
    /// Filled lazily on the first OnGUI call and never recomputed afterwards.
    /// </summary>
    private string playerName = string.Empty;
    
    /// <summary>
    /// Guard shared with ResendCmdLimitor so that only one resend request runs at a time.
    /// </summary>
    private bool resendingCmd;
    
    public ReplayController() : base()
    {
        // Update re-fetches the instance when this is still null, since it may not exist yet at
        // construction.
        this.game = Gameplay.Instance;
    }
    
    /// <summary>
    /// Count of target commands still expected for the current cast or attack. It is static, so it
    /// is shared by every instance. Cast sets it to targetsNeeded and attack sets it to 1. Each
    /// non-attack target decrements it, and S, E, "Tt" and "T-" reset it to 0.
    /// </summary>
    static int targetCommandsWanted = 0;
    public override void OnGUI()
    {
        // Nothing is drawn while a header message is up, and playerName is not resolved in that
        // case either.
        if(HeaderMenu.IsShowingMessage())
            return;
        
        int scale = GameManager.GetGUIScale();
        
        // Chooses which of the two match names to show, from the current side and the local
        // player's name. With side 0, when mpName2 equals the local name, mpName2 is shown;
        // otherwise mpName1 is shown. Side 1 reverses the choice.
        if(playerName == string.Empty)
        {
            if(GameModel.CurSide() == 0)
            {
                if(GameManager.mpName2 == GameManager.Instance.playerName)
                    playerName = GameManager.mpName2;
                else
                    playerName = GameManager.mpName1;
            }
            else
            {
                if(GameManager.mpName2 == GameManager.Instance.playerName)
                    playerName = GameManager.mpName1;
                else
                    playerName = GameManager.mpName2;
            }
        }
        
        // The turn bar is hidden during the sticky, dealing and waiting states.
        if(GameModel.CurGameState() != GameState.GameStateType.sticky &&
            GameModel.CurGameState() != GameState.GameStateType.dealing &&
            GameModel.CurGameState() != GameState.GameStateType.waiting)
        {
            // Strip 20 * scale pixels tall along the bottom edge; the flexible spaces around the
            // label centre it both ways.
            Rect awesomeAreaRect = new Rect(0, Screen.height - (20 * scale), Screen.width, 20 * scale);
            GUILayout.BeginArea(awesomeAreaRect);
            GUILayout.FlexibleSpace();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            if(GameManager.opponentDisconnected)
            {
                // Elapsed time is measured from the recorded disconnect moment and redrawn every
                // GUI pass, so the label counts up live.
                TimeSpan ts = DateTime.Now - GameManager.opponentDisconnectTime;
                int seconds = (int)ts.TotalSeconds;
                
                string time = Utility.SecondsToString(seconds);
                GUILayout.Label("- " + playerName + " disconnected " + time + " -");
            }
            else
            {
                GUILayout.Label("- " + playerName + "'s Turn -");
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.EndArea();
        }
    }
    
    /// <summary>
    /// Returns the next two-character command and advances mpTurnIndex by 2. For example, with
    /// history "C3T0ET" and index 0 it returns "C3" and leaves the index at 2. An empty string
    /// means there is nothing to replay yet.
    /// </summary>
    string GetNextCmd()
    {
        // Index equal to the length means the replay has caught up with the received history.
        if(GameManager.mpTurnIndex == GameManager.mpHistory.Length)
            return string.Empty;
        
        // An index past the end means the local history is behind, so a resend is requested
        // through the rate-limited coroutine.
        if(GameManager.mpTurnIndex > GameManager.mpHistory.Length)
        {
            CoroutineManager.Start(ResendCmdLimitor());
            return string.Empty;
        }
        
        // Assumes commands are always two characters and mpHistory has even length from the
        // current index.
        string ret = GameManager.mpHistory.Substring(GameManager.mpTurnIndex,2);
        GameManager.mpTurnIndex += 2;
        return ret;
    }
    
    /// <summary>
    /// Sends a command request through GameManager.SFSCommand. The resendingCmd flag stays set
    /// until the coroutine resumes after its yield, so calls made in between exit at once instead
    /// of sending again.
    /// </summary>
    IEnumerator ResendCmdLimitor()
    {
        if(resendingCmd)
            yield break;
        
        resendingCmd = true;
        GameManager.SFSCommand();
        yield return 2;
        resendingCmd = false;
    }
    
    /// <summary>
    /// Decodes the second character as a base-36 style digit: '0'..'9' give 0..9 and 'A' onward
    /// gives 10 upward, so "C7" yields 7 and "TB" yields 11. Callers skip commands whose second
    /// character is '-' or that are "ET" or "Tt", which are not indices.
    /// </summary>
    int CardIndex(string cmd)
    {
        int val = 0;
        char next = cmd[1];
        if(next >= '0' && next <= '9')
            val = next - '0';
        else
            val = 10 + (next - 'A');
        
        return val;
    }
    
    /// <summary>
    /// Processes at most one new command per call, and only when no animation, pause or input block
    /// is pending.
    /// </summary>
    public override void Update(float deltaTime)
    {
        if(game == null)
            game = Gameplay.Instance;
    
        // SetTargetAnimated holds this flag true, so commands stay strictly ordered behind each
        // targeting animation.
        if(drawingTargetingLines)
            return;
        
        // Counts down a pause across frames; the frame on which it reaches zero or below continues
        // into command processing.
        if(pauseDelay > 0)
        {
            pauseDelay -= deltaTime;
            if(pauseDelay > 0)
                return;
        }
        
        // Commands are replayed only in the action, sacrifice and target states; other states
        // return before the lobby ping below.
        if(GameModel.CurGameState() != GameState.GameStateType.action &&
            GameModel.CurGameState() != GameState.GameStateType.sacrifice &&
            GameModel.CurGameState() != GameState.GameStateType.target)
            return;
        
        if(Gameplay.Instance.blockedInputCountdown > 0)
            return;
        
        TimeSpan ts = DateTime.Now - lastPing;
        double s = ts.TotalSeconds;
        // Pings are sent only while observing, but lastPing resets on every elapsed interval
        // before the match finishes.
        if(s > PING_DELAY)
        {
            if(GameManager.mpState != "finished")
            {
                if(GameManager.mpIsObserving)
                    GameManager.LobbyPing();
                
                lastPing = DateTime.Now;
            }
        }
        
        // A card shown by a cast command is cast only once the game has stopped waiting for input
        // on it, then a pause of 1 is set.
        if(showingCard != null && !game.waitForInput)
        {
            castCard = showingCard;
            if(nextCmd[0]=='c')
                Cast(showingCard);
            else
                Cast(showingCard);
            
            showingCard = null;
            
            pauseDelay = 1;

            
            // If this frame's deltaTime is smaller than the pause, the remainder is waited out by
            // the countdown above. For example, deltaTime 0.016 returns here and later frames
            // subtract from pauseDelay.
            if(deltaTime < pauseDelay)
            {
                return;
            }
            deltaTime -= pauseDelay;
            pauseDelay = 0;
        }
        
        // nextCmd is replaced here; castCard keeps the card needed by a following "C-".
        nextCmd = GetNextCmd();
        if(nextCmd == string.Empty)
        {
            // The end-of-match result is decided only when mid is non-zero, the whole history is
            // consumed and mpState is "finished".
            if(GameManager.mid != 0)
            {
                if(GameManager.mpTurnIndex == GameManager.mpHistory.Length)
                {
                    if(GameManager.mpState == "finished")
                    {
                        if(doneReplay == false)
                        {
                            doneReplay = true;
                            
                            // The victor name is compared with the local name after removing every
                            // '*' from both, so "Name*" and "Name" count as the same player.
                            if(GameManager.mpVictor == "DRAW")
                                GameModel.GameStateActivate(GameState.GameStateType.tie);
                            else if(GameManager.mpVictor.Replace("*","") == GameManager.Instance.playerName.Replace("*",""))
                                GameModel.GameStateActivate(GameState.GameStateType.victory);
                            else
                                GameModel.GameStateActivate(GameState.GameStateType.defeat);
                        }
                    }
                }
            }
            return;
        }
        
        Debug.Log("Processing cmd "+nextCmd);
        
        // Puts the model in the state matching the command letter before HighlightCards runs, so
        // the highlighted list is the candidate set the recorded index refers to. For a target
        // command the list is rebuilt from the attacker's attack, ability or plain targets.
        if(nextCmd[1]!='-' && nextCmd!="ET")
        {
            if(nextCmd[0]=='S')
                GameModel.GameStateActivate(GameState.GameStateType.sacrifice);
            else if(nextCmd[0]=='T')
            {
                if(GameModel.gameData.isAttacking)
                    GameModel.gameData.highlightedCards = GameModel.GetAttackTargets(GameModel.gameData.attacker);
                else if(GameModel.gameData.isAbility)
                    GameModel.gameData.highlightedCards = GameModel.gameData.attacker.GetAbilityTargets();
                else
                    GameModel.gameData.highlightedCards = GameModel.gameData.attacker.GetTargets();
            }
            else if(nextCmd[0]=='C' || nextCmd[0]=='A')
                GameModel.GameStateActivate(GameState.GameStateType.action);
        }
        
        GameModel.HighlightCards();
        QuasaRelCard targ = null;
        // "Tt" is excluded as well, because its 't' is not a card index.
        if(nextCmd[1]!='-' && nextCmd!="ET" && nextCmd!="Tt")
        {
            int val = CardIndex(nextCmd);
            
            // An index beyond the highlighted list means local and recorded state have drifted
            // apart. One recovery is tried: unlock the state, re-activate it for the command
            // letter and rebuild the list. If the index still does not fit, the match is declared
            // a draw.
            if(val >= GameModel.gameData.highlightedCards.Count)
            {
                Debug.LogWarning("*** Attempting to recover from a sync error, target "+val+" count "+GameModel.gameData.highlightedCards.Count+" blockedInputCountdown "+game.blockedInputCountdown);
                
                GameModel.LockGameState(false);
                
                if(nextCmd[0]=='S')
                    GameModel.GameStateActivate(GameState.GameStateType.sacrifice);
                else if(nextCmd[0]=='T')
                {
                    GameModel.GameStateActivate(GameState.GameStateType.target);
                    
                    if(GameModel.gameData.isAttacking)
                        GameModel.gameData.highlightedCards = GameModel.GetAttackTargets(GameModel.gameData.attacker);
                    else if(GameModel.gameData.isAbility)
                        GameModel.gameData.highlightedCards = GameModel.gameData.attacker.GetAbilityTargets();
                    else
                        GameModel.gameData.highlightedCards = GameModel.gameData.attacker.GetTargets();
                }
                else if(nextCmd[0]=='C' || nextCmd[0]=='A')
                    GameModel.GameStateActivate(GameState.GameStateType.action);
                
                val = CardIndex(nextCmd);
                if(val >= GameModel.gameData.highlightedCards.Count)
                {
                    HeaderMenu.ShowMessageOK("Sorry, a sync error has been detected. The game has ended in a draw.",null);
                    GameModel.GameStateActivate(GameState.GameStateType.tie);
                    
                    return;
                }
            }
            
            // targ is the card at the recorded index; it stays null for '-' commands and for "ET"
            // and "Tt".
            targ = GameModel.gameData.highlightedCards[CardIndex(nextCmd)];
            
            // Debug listing of every candidate with its index, built only in the editor.
            if(Application.isEditor)
            {
                string all = string.Empty;
                
                for(int i=0;i<GameModel.gameData.highlightedCards.Count;i++)
                {
                    all += string.Empty;
                    all += i+": "+GameModel.gameData.highlightedCards[i].GetCardName()+"  ";
                }
                
                Debug.Log("  - target is "+targ.GetCardName()+"\n"+all);
            }
        }
        
        switch(nextCmd[0])
        {
            case 'S':    // Sacrifice
            {
                targetCommandsWanted = 0;
                
                // "S-" means no sacrifice was made, so play returns to the action state.
                if(nextCmd == "S-")
                {
                    GameModel.GameStateActivate(GameState.GameStateType.action);
                }
                else
                {
                    // The final argument, -.5f, matches the one in the cast branches.
                    sTween.rotateBy(targ.gameObject, 0f, 0f, 0f, 0f, -.5f);
                    this.SacrificeCard(targ);
                }
                break;
            }
            case 'C':   // Cast
            case 'c':
            {
                // "C-" completes the card in castCard. OnBeforeCardCast runs with cancelCast reset
                // to false, so any handler that sets cancelCast skips the cast or ability effects.
                // The game returns to the action state either way.
                if(nextCmd == "C-" || nextCmd == "c-")
                {
                    GameModel.gameData.cancelCast = false;
                    GameModel.OnBeforeCardCast(GameModel.gameData.attacker, GameModel.gameData.isAbility);
                    GameModel.gameData.attacker.cardObjectScript.UnhighlightTargetedCards();
                    GameModel.gameData.CastedCard = null;
                    
                    castCard.cardObjectScript.RemoveTargetingLinesAi();
                    if(!GameModel.gameData.cancelCast)
                    {
                        if(GameModel.gameData.isAbility)
                        {
                            castCard.OnUseAbility();
                            GameModel.OnCardAbility(castCard);
                        }
                        else
                        {
                            castCard.OnCast();
                            GameModel.OnCardCast(castCard);
                        }
                        
                        // The shadow energy hook runs only for casts that were not cancelled.
                        if(GameModel.gameData.usedShadowEnergy)
                        {
                            GameModel.OnUsedShadowEnergy(GameModel.gameData.attacker);
                        }
                    }
                    
                    GameModel.GameStateActivate(GameState.GameStateType.action);
                }
                else
                {
                    // Resets attack and ability flags, then picks how the card is shown. An
                    // Ability card played with 'c' that is not among items, or any card in hand,
                    // uses NumberOfTargets. Any other card is treated as a board ability:
                    // isAbility is set and NumberOfAbilityTargets is used.
                    castCard = targ;
                    GameModel.gameData.isAttacking=false;
                    GameModel.gameData.isAbility=false;
                    if(nextCmd[0] == 'c' && castCard.cardType == CardTypeEnum.Ability && !GameModel.ItemsContains(castCard))
                    {
                        if(targ.gameObject != null)
                        {
                            sTween.rotateBy(targ.gameObject, .5f, 0f, 0f, 0f, -.5f);
                        }
                        game.ShowCard(targ);
                        showingCard=targ;
                        game.waitForInput=true;
                        GameModel.gameData.targetsNeeded = targ.NumberOfTargets();
                        GameModel.gameData.targetsPicked = 0;
                        
                        
                    }
                    else if(GameModel.HandContains(targ))
                    {
                        if(targ.gameObject != null)
                        {
                            sTween.rotateBy(targ.gameObject, .5f, 0f, 0f, 0f, -.5f);
                        }
                        game.ShowCard(targ);
                        showingCard=targ;
                        game.waitForInput=true;
                        GameModel.gameData.targetsNeeded = targ.NumberOfTargets();
                        GameModel.gameData.targetsPicked = 0;
                        
                        
                    }
                    else
                    {
                        game.ShowCard(targ);
                        showingCard=targ;
                        castCard = targ;
                        game.waitForInput=true;
                        GameModel.gameData.isAbility=true;
                        GameModel.gameData.targetsNeeded = targ.NumberOfAbilityTargets();
                        GameModel.gameData.targetsPicked = 0;
                        
                        
                    }
                    
                    // A card needing no targets leaves targetCommandsWanted unchanged.
                    if(GameModel.gameData.targetsNeeded > 0)
                    {
                        targetCommandsWanted = GameModel.gameData.targetsNeeded;
                    }
                }
                break;
            }
            case 'T':    // Target
            {
                if(targetCommandsWanted == 0)
                    Debug.Log("BLUURRGGH - Target command without wanting a target!");
                
                // "Tt" ends targeting, with the attacker's CleanUpWhenNoSecondsLeft run first, and
                // returns to action without refunds.
                if(nextCmd == "Tt")
                {
                    GameModel.gameData.attacker.CleanUpWhenNoSecondsLeft();
                    targetCommandsWanted = 0;
                    GameModel.GameStateActivate(GameState.GameStateType.action);
                    
                    return;
                }
                // "T-" cancels targeting. An ally not yet among allies, or an item not yet among
                // items, is still cast instead of refunded.
                if(nextCmd == "T-")
                {
                    GameModel.gameData.attacker.ClearTargets();
                    
                    if(GameModel.gameData.attacker.cardType == CardTypeEnum.Ally && !GameModel.AlliesContains(GameModel.gameData.attacker))
                    {
                        GameModel.gameData.attacker.OnCast();
                        GameModel.OnCardCast(GameModel.gameData.attacker);
                        GameModel.GameStateActivate(GameState.GameStateType.action);
                        return;
                    }
                    else if(GameModel.gameData.attacker.cardType == CardTypeEnum.Item && !GameModel.ItemsContains(GameModel.gameData.attacker))
                    {
                        GameModel.gameData.attacker.OnCast();
                        GameModel.OnCardCast(GameModel.gameData.attacker);
                        GameModel.GameStateActivate(GameState.GameStateType.action);
                        return;
                    }
                    
                    int refundCost = 0;
                    bool shadow = false;
                    
                    // Refund rules for a non-attack cancel. A card on the board (ally, hero, item
                    // or active location) refunds its AbilityCost only when OnCanceled returns
                    // true; the refund is shadow energy for abilities, weapons, armor or cards
                    // flagged usesShadowEnergy. Any other card refunds only when OnCanceled
                    // returns true. It is then exiled with no refund if it exiles on going to the
                    // graveyard, or else returned to hand with its summoning cost refunded.
                    if(!GameModel.gameData.isAttacking &&
                       (GameModel.AlliesContains(GameModel.gameData.attacker) ||
                        GameModel.GetHero() == GameModel.gameData.attacker ||
                        GameModel.ItemsContains(GameModel.gameData.attacker) ||
                        GameModel.GetActiveLocation() == GameModel.gameData.attacker))
                    {
                        if(!GameModel.gameData.attacker.cardScript.OnCanceled())
                        {
                            refundCost = 0;
                        }
                        else
                        {
                            refundCost = GameModel.gameData.attacker.AbilityCost();
                            if(GameModel.gameData.attacker.cardType == CardTypeEnum.Ability ||
                               GameModel.gameData.attacker.cardSubType == CardSubTypeEnum.Weapon ||
                               GameModel.gameData.attacker.cardSubType == CardSubTypeEnum.Armor)
                                shadow = true;
                            if(GameModel.gameData.attacker.usesShadowEnergy)
                                shadow = true;
                        }
                    }
                    else if(!GameModel.gameData.isAttacking)
                    {
                        if(GameModel.gameData.attacker.cardScript.OnCanceled())
                        {
                            if(GameModel.gameData.attacker.exileWhenMovedToGraveyard)
                            {
                                refundCost = 0;
                                GameModel.RemoveFromTheGame(GameModel.gameData.attacker, true);
                            }
                            else
                            {
                                refundCost = GameModel.GetSummoningCost(GameModel.gameData.attacker);
                                GameModel.AddHand(GameModel.gameData.attacker);
                            }
                        }
                        else
                            refundCost = 0;
                    }
                    
                    // Durability cards never get a refund. A shadow refund also requires
                    // CanBeCanceled and goes to the hero's shadow energy; any other refund goes
                    // through RenewResources.
                    if(shadow)
                    {
                        if(!GameModel.gameData.attacker.usesDurability && GameModel.gameData.attacker.CanBeCanceled())
                            GameModel.GetHero().SetShadowEnergy(GameModel.GetHero().shadowEnergy  + refundCost);
                    }
                    else if(!GameModel.gameData.attacker.usesDurability)
                    {
                        GameModel.RenewResources(refundCost);
                    }
                    targetCommandsWanted = 0;
                    GameModel.GameStateActivate(GameState.GameStateType.action);
                    return;
                }
                
                // Attack targeting rebuilds the attack targets with the extra true argument and
                // adds a Pause. It does not touch targetCommandsWanted, which A set to 1.
                // Non-attack targeting consumes one expected target and draws from castCard rather
                // than from the attacker.
                if(GameModel.gameData.isAttacking)
                {
                    drawingTargetingLines = true;
                    GameModel.gameData.highlightedCards = GameModel.GetAttackTargets(GameModel.gameData.attacker,true);
                    CoroutineManager.Start(SetTargetAnimated(GameModel.gameData.attacker,targ));
                    Pause(0.5f/GameManager.oneSecond);
                }
                else
                {
                    drawingTargetingLines = true;
                    targetCommandsWanted--;
                    
                    CoroutineManager.Start(SetTargetAnimated(castCard,targ));
                }
                break;
            }
            case 'A':    // Attack
            {
                // An attack always expects exactly one following target command.
                targetCommandsWanted = 1;
                StartAttack(targ);
                break;
            }
            case 'E':    // End turn
            {
                targetCommandsWanted = 0;
                // "ET" moves the game to the discard state and clears any expected targets.
                GameModel.GameStateActivate(GameState.GameStateType.discard);
                break;
            }
        }
    }
    
    /// <summary>
    /// Records targ as the model's target and, when the card has a scene object, animates a
    /// targeting line from card to target over about one oneSecond of waits. It then adds targ to
    /// targetList and calls SetTarget. It clears drawingTargetingLines at the end so Update can
    /// resume.
    /// </summary>
    IEnumerator SetTargetAnimated(QuasaRelCard card,QuasaRelCard targ)
    {
        GameModel.gameData.target = targ;
        if(card.gameObject != null)
        {
            // The line prefab is parented to the card so it follows the card, and its Target end
            // starts on the card before being moved to targ.
            GameObject targeting = UnityEngine.Object.Instantiate(Resources.Load("Targeting"), card.gameObject.transform.position, Quaternion.Euler(Vector3.zero)) as GameObject;
            targeting.transform.parent = card.gameObject.transform;

            RayCastMouseDrag rayCastMouseDrag = targeting.GetComponent<RayCastMouseDrag>();
            rayCastMouseDrag.Target.position = card.gameObject.transform.position;

            Vector3 newPosition = targ.gameObject.transform.position;
            // Attacks recolour the particles and line materials to a red scheme; other targeting
            // keeps the prefab's colours.
            if(GameModel.gameData.isAttacking)
            {
                targeting.transform.FindChild("target").GetComponent<ParticleSystem>().startColor = new Color(225f/255f, 101f/255f, 101f/255f, 107f/255f);
                targeting.transform.FindChild("origin").GetComponent<ParticleSystem>().startColor = new Color(225f/255f, 101f/255f, 101f/255f, 107f/255f);
                targeting.GetComponent<LineRenderer>().materials[0].color = new Color(169f/255f, 156f/255f, 156f/255f, 224f/255f);
                targeting.GetComponent<LineRenderer>().materials[1].color = new Color(118f/255f, 0f/255f, 0f/255f, 255f/255f); 
                targeting.GetComponent<LineRenderer>().materials[2].color = new Color(176f/255f, 39f/255f, 39f/255f, 71f/255f);
            }
            rayCastMouseDrag.BlockedInput = true;

            // From the second picked target on, the origin particles are switched off so several
            // lines from one card show a single origin burst.
            if(GameModel.gameData.targetsPicked >= 1)
            {
                ((GameObject) rayCastMouseDrag.Origin.gameObject).GetComponent<ParticleSystem>().enableEmission = false;                
            }

            targ.HighlightCard(true);    
            card.HighlightCard(true);

            if(GameModel.gameData.isAttacking)
            {
                card.SetHighlightColor("red");
            }
            else
            {
                card.SetHighlightColor("purple");
            }

            // The target end travels over 0.5 * oneSecond while the coroutine waits 0.4, then 0.6,
            // of the same unit.
            iTween.MoveTo(rayCastMouseDrag.Target.gameObject, newPosition, 0.5f * GameManager.oneSecond);

            yield return 0.4f * GameManager.oneSecond;

            // The target may be destroyed during the wait. Unity's null check catches that, and
            // the coroutine exits without recording the target but still releases Update.
            if(targ == null || targ.gameObject == null)
            {
                drawingTargetingLines = false;
                yield break;
            }

            if(GameModel.gameData.isAttacking)
            {
                targ.SetHighlightColor("red");
            }
            else
            {
                targ.SetHighlightColor("purple");
            }     

            yield return 0.6f  * GameManager.oneSecond;

            if(targ == null || targ.gameObject == null)
            {
                drawingTargetingLines = false;
                yield break;
            }

            // Both highlights return to "auto" once the line has settled.
            targ.SetHighlightColor("auto");

            card.SetHighlightColor("auto");
        }
            // Also reached when the card has no scene object, so the target is recorded without
            // animation.
            targetList.Add(targ);
            GameModel.SetTarget(targ);
            
        // Targeting lines are removed only once as many targets as targetsNeeded have been picked,
        // so multi-target casts keep earlier lines visible.
        if(GameModel.gameData.targetsPicked >= GameModel.gameData.targetsNeeded)
        {
            card.cardObjectScript.RemoveTargetingLinesAi();
        }

        // Releases Update to read the next command.
        drawingTargetingLines = false;
    }
}
