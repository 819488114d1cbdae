/*
 * Base input controller for gameplay. It keeps the longest requested pause, a target list, and two
 * static card slots shared across instances, which each constructor clears. Update fetches
 * Gameplay.Instance on first use, and StartAttack relies on that having happened. SacrificeCard
 * and Cast hand their work to GameModel.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameController
{
    protected Gameplay game;
    protected float pauseDelay;

    public static QuasaRelCard prevClickedCard;
    public bool drawingTargetingLines;

    public List<QuasaRelCard> targetList = new List<QuasaRelCard>();

    public GameController()
    {
        queuedClickedCard = null;
        prevClickedCard = null;
    }
	public static QuasaRelCard queuedClickedCard = null;
    
    public virtual void Pause(float delay)
    {
        // Keeps the longest request: Pause(0.5) then Pause(0.2) leaves 0.5.
        if (this.pauseDelay < delay)
        {
            this.pauseDelay = delay;
        }
    }

    public virtual bool IsPaused()
    {
        if (this.pauseDelay > 0)
        {
            return true;
        }
        return false;
    }

    public virtual void Update(float deltaTime)
    {
        if (game == null)
        {
            game = Gameplay.Instance;
        }
    }

    public virtual void OnGUI()
    {

    }

    public void SacrificeCard(QuasaRelCard obj)
    {
        // Only a card in hand can be sacrificed. It then adds its resource, fires the sacrifice
        // step and switches the game state to action, in that order.
        if (!GameModel.HandContains(obj, null)) return;

        GameModel.AddResource(obj);
        GameModel.OnSacrifice(obj);
        GameModel.GameStateActivate(GameState.GameStateType.action);
    }

    public void StartAttack(QuasaRelCard card)
    {
        game.StartAttack(card);
    }

    public bool CastPartTwo(QuasaRelCard card)
    {
        return Cast(card);
    }

    public bool Cast(QuasaRelCard card)
    {
        GameModel.gameData.isAttacking = false;

        // Whether a card was queued is captured before GameModel.Cast and passed to it. Afterwards
        // a queued card is replaced by prevClickedCard, which is then cleared, or is cleared
        // outright when none was recorded.
        bool qClickedCardExists = (queuedClickedCard != null);

        GameModel.Cast(card, qClickedCardExists);

        if (qClickedCardExists)
        {
            if (prevClickedCard != null)
            {
                queuedClickedCard = prevClickedCard;
                prevClickedCard = null;
                if (queuedClickedCard != null)
                {
                    Debug.Log("There is something queued up (was before)!");
                }
            }
            else
            {
                Debug.Log("There is now nothing queued up (was before)!");
                queuedClickedCard = null;
            }
        }
        else
        {
            if (queuedClickedCard != null)
            {
                Debug.Log("There is something queued up (wasn't before)!");
            }
        }

        // Cast always returns false, and so does CastPartTwo, which forwards to it.
        return false;
    }

    public void UseAbility(QuasaRelCard card)
    {
        
    }

    public void FinishedTargeting()
    {
    }

    public virtual void CancelTargeting()
    {
    }

}
