/*
 * Makes a Shadow artifact item that can come back as a 3/3 Ravager ally. OnTargeted records the
 * last item or ability targeted this turn, and OnTurnEnd clears that record. OnDestroyed sets
 * returnToPlay only if the destroyed card is this one and it was that recorded target.
 * OnEnterGraveyard then pulls it out of the graveyard and rebuilds it as an ally. It also stores
 * the card in a static field, so OnRevived, on whichever instance matches it, reapplies the ally
 * stats once.
 */
using UnityEngine;


public class ThrissCrucible : SpecificCard
{
    /// <summary>
    /// Last item or ability targeted this turn, with its targeter below; compared against the
    /// destroyed card in OnDestroyed.
    /// </summary>
    private QuasaRelCard lastTargetedItemOrAbility;
    private QuasaRelCard lastTargeter;
    private bool returnToPlay;
    /// <summary>
    /// Static, so it is shared by every Thriss Crucible instance; it holds the card revived most
    /// recently until that card's OnRevived clears it.
    /// </summary>
    private static QuasaRelCard cardToReturnToPlay = null;

    public override void Init()
    {
        parent.cardName = "Thriss Crucible";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 3;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override void OnTargeted(QuasaRelCard targeter, QuasaRelCard target)
    {
        // Any item or ability target replaces the record, not only this card; a non-item target
        // from a different targeter wipes it, while one from the same targeter leaves it.
        if (target.cardType == CardTypeEnum.Item || target.cardType == CardTypeEnum.Ability)
        {
            lastTargetedItemOrAbility = target;
            lastTargeter = targeter;

        }
        else if (lastTargeter != targeter)
        {
            lastTargetedItemOrAbility = null;
            lastTargeter = null;
        }
    }

    public override void OnTurnEnd()
    {
        lastTargetedItemOrAbility = null;
        lastTargeter = null;
    }

    public override void OnDestroyed(QuasaRelCard card)
    {
        if (card != parent)
        {
            return;
        }
        // Destruction only counts when this card was the last item or ability targeted before it
        // was destroyed.
        if (lastTargetedItemOrAbility != card)
        {
            return;
        }
        returnToPlay = true;
    }

    public override void OnEnterGraveyard(QuasaRelCard check)
    {
        if (check != parent)
        {
            return;
        }
        if (returnToPlay)
        {
            // If the card already left the graveyard, the pending return is dropped rather than
            // kept for a later entry.
            if (GameModel.GraveyardContains(check))
            {
                // Attachments are removed and the card leaves the graveyard before its type and
                // stats are rewritten as a 3/3 Claw Ravager ally.
                check.RemoveAttachCards(-1);
                GameModel.RemoveGraveyard(check, true);
                parent.cardType = CardTypeEnum.Ally;
                parent.cardSubType = CardSubTypeEnum.Ravager;
                parent.attackType = AttackTypeEnum.Claw;
                parent.baseAttack = 3;
                parent.attack = 3;
                parent.originalAttack = 3;
                parent.originalHealth = 3;
                parent.maxHealth = 3;
                parent.baseHealth = 3;
                parent.curHealth = 3;
                parent.UpdateHealth();
                // Texture swap and foil removal happen only when a scene object exists; the model
                // changes below run either way.
                if (parent.gameObject != null)
                {
                    Transform front = parent.gameObject.GetComponent<CardObject>().cardFront;

                    AssetBundleManager.LoadTextureForObjectAsync(front.gameObject, "ll133");

                    Transform foilObject = parent.gameObject.GetComponent<CardObject>().foil;
                    if (foilObject)
                    {
                        foilObject.gameObject.SetActive(false);
                    }
                    parent.cardFlag = CardFlag.Normal;
                }
                // Marked as already summoned and added without a summon step, then readied so it
                // can act at once.
                parent.summonedAlready = true;
                GameModel.AddAllyWithoutSummoning(parent);
                parent.UpdateAttack();
                parent.MakeReadied();

                check.revived = true;
                check.revivedBy = parent;
                // Recorded so that only the OnRevived of the matching card reapplies the stats.
                cardToReturnToPlay = check;
                returnToPlay = false;
            }
            else
            {
                returnToPlay = false;
            }
        }
    }

    /// <summary>
    /// Same ally stats as in OnEnterGraveyard, without the graveyard, texture or board changes.
    /// </summary>
    private void ReviveCrucible()
    {
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Ravager;
        parent.attackType = AttackTypeEnum.Claw;
        parent.baseAttack = 3;
        parent.attack = 3;
        parent.originalAttack = 3;
        parent.originalHealth = 3;
        parent.maxHealth = 3;
        parent.baseHealth = 3;
        parent.curHealth = 3;
        parent.UpdateHealth();
        parent.UpdateAttack();
        parent.MakeReadied();
    }

    public override void OnRevived()
    {
        if (cardToReturnToPlay != parent)
        {
            return;
        }
        // Cleared before reapplying, so a second OnRevived call on this card returns early.
        cardToReturnToPlay = null;
        ReviveCrucible();
    }
}
