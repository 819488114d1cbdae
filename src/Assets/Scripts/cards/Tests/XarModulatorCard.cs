/*
 * An ally whose free ability moves an attachment card from the graveyard onto itself.
 * GetAbilityTargets lists graveyard attachments that could be cast now and would accept this card
 * as a target. CanUseAbility also requires that nothing is attached yet. OnUseAbility attaches the
 * chosen card and starts FixAttachedCard to settle its game object under this card.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class XarModulatorCard : SpecificCard
{
    public XarModulatorCard()
    {
    }

    public override void Init()
    {
        parent.cardName = "Xar Modulator";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 2;
        parent.maxHealth = 6;
        parent.attackType = AttackTypeEnum.Claw;
    }

    public override int AbilityCost()
    {
        return 0;
    }

    public override bool CanUseAbility()
    {
        // Allows one attachment at most, which also keeps the new card at attachedCards[0], the
        // index FixAttachedCard relies on.
        if (parent.attachedCards.Count > 0)
        {
            return false;
        }

        if (GetAbilityTargets().Count == 0)     //  don't even allow clicking if there are no targets
        {
            return false;
        }

        return true;
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> returnList = new List<QuasaRelCard>();

        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            QuasaRelCard check = GameModel.GetGraveyard(i);

            if (check.cardSubType != CardSubTypeEnum.Attachment)
            {
                continue;
            }
            
            List<QuasaRelCard> possibleTargets = check.GetTargets();

            // The candidate's own GetTargets and CanCast decide, so an attachment that could not
            // legally be cast onto this card is left out.
            if (possibleTargets.Contains(parent) && check.CanCast())   
            {
                returnList.Add(check);
            }
        }

        return returnList;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override void OnUseAbility()
    {
        // Closes the graveyard view before the chosen card is pulled out of it.
        GraveyardListDisplay.CloseGraveyard();

        GameModel.RemoveGraveyard(targets[0], true);
        parent.AttachCard(targets[0]);

        // There is nothing to reposition without a game object.
        if (targets[0].gameObject != null)
        {
            CoroutineManager.Start(FixAttachedCard());
        }

        // Input is blocked for 0.5, the same value as the delay and tween length used in
        // FixAttachedCard.
        BlockInput(0.5f);
    }
	
	public System.Collections.IEnumerator FixAttachedCard()
	{
		// Waits a frame, then stops any tween still running on the attached object before it is
		// reparented.
		yield return null;
						
		sTween.stop(parent.attachedCards[0].gameObject);
						
		yield return 0.5f;
		
		// Checked again because the object may have gone during the wait.
		if (parent.attachedCards[0].gameObject != null)
		{
			GameObject targetObject = parent.attachedCards[0].gameObject;
			
			sTween.stop(targetObject);
			
			// The object is parented to this card with unit scale before the tweens move and
			// rotate it.
			targetObject.transform.parent = parent.gameObject.transform;
			targetObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            sTween.moveTo(targetObject, 0.5f, 0.0f, 0.0f, -0.5f, -3.5f);
			sTween.rotateTo(targetObject, 0.5f, 0.0f, 0.0f, 0.0f, 0.0f);
		}
	}
}
