/*
 * Defines a 3/1 Claw Valnotec ally whose on-summon step returns one Valnotec ally from the
 * graveyard to hand. GetTargets lists graveyard Valnotec allies that may go back to hand, skipping
 * copies of this card. NumberOfTargets asks for one only when that list is non-empty and passives
 * are usable. OnCast closes the graveyard view, moves the chosen card to hand, then places this
 * ally.
 */
using System.Collections.Generic;

//When summoned, target Valnotec Ally card in the Graveyard is returned to hand.
public class BloodpackShaman : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Bloodpack Shaman";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Valnotec;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Valnotec;
        parent.castCost = 2;
        parent.attack = 3;
        parent.maxHealth = 1;
        parent.attackType = AttackTypeEnum.Claw;
    }

    public override bool CanCast()
    {
        return true;
    }

    public bool OnSummonAbilityActive()
    {
        bool b = true;
        return GetTargets().Count > 0 && GameModel.CheckCanUsePassiveAbilities(parent) == b;
    }
    
    public override int NumberOfTargets()
    {
        return OnSummonAbilityActive() ? 1 : 0;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> targets = new List<QuasaRelCard>();
        for(int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            QuasaRelCard graveyardCard = GameModel.GetGraveyard(i);
            if(graveyardCard.cardType == CardTypeEnum.Ally && graveyardCard.cardSubType == CardSubTypeEnum.Valnotec)
            {
                // A copy is matched by card number and set, so another Bloodpack Shaman is never
                // offered.
                if(graveyardCard.cardNumber == parent.cardNumber && graveyardCard.cardSet == parent.cardSet)
                {
                    continue;
                }
                if(GameModel.CheckCanReturnToHandFromGraveyard(graveyardCard))
                {
                    targets.Add(graveyardCard);
                }
            }
        }
        return targets;
    }

    public override void StartTargeting()
    {
        MoveToCastPosition();
        MoveCameraToAll();
    }

    public override void OnCast()
    {
        GraveyardListDisplay.CloseGraveyard();
        if(targets.Count > 0)
        {
            GameModel.RemoveGraveyard(targets[0], true);
            // Skipped when no target was chosen; the ally is still summoned below.
            GameModel.AddHand(targets[0]);
        }
        GameModel.AddAlly(parent);
        
        targets.Clear();
    }
}
