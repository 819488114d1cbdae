/*
 * Implements a rogue attachment that takes control of an enemy ally and hands it back when the
 * attachment leaves. OnCast moves the target to the caster's side unless it is immune to enemy
 * attachments, records that in switched, and attaches itself either way. Detatch reads switched to
 * decide whether to move the ally back. At turn end the attachment damages itself for 99, and the
 * tests expect control and its effects to end with the turn.
 */
using System.Collections.Generic;
using UnityEngine;

public class Coercion : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Coercion";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 5;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> cards = GetTargets_EnemyAllies_ForAttachment();
        for(int i = 0; i < cards.Count; i++)
        {
            // Drops enemy allies whose own CanCast is false; an empty result makes CanCast above
            // refuse the card.
            if(!cards[i].CanCast())
            {
                cards.RemoveAt(i);
                // Steps back after RemoveAt so the element shifted into slot i is also checked;
                // without it, adjacent uncastable allies would be skipped.
                i--;
            }
        }
        return cards;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        targets.Clear();

        MoveToCastPosition();
        MoveCameraToEnemy();
    }

    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
    {
        if(damagedCard != parent.attachedTo)
        {
            return;
        }
        if(di.damage < parent.attachedTo.curHealth)
        {
            return;
        }
    }
    
    /// <summary>
    /// Per-instance state set by OnCast and read by Detatch; it stays false for an immune target,
    /// so Detatch then leaves that ally's side alone.
    /// </summary>
    bool switched;

    public override void OnCast()
    {
        switched = false;
        if(!GameModel.CheckImmuneToEnemyAttachments(targets[0]))
        {
            GameModel.SwitchSidesAlly(targets[0], false);
            switched = true;
        }
        targets[0].AttachCard(parent);
    }

    public override void Detatch(bool dontKill, bool parentLeftPlay)
    {
        if(parent.gameObject)
        {
            parent.gameObject.transform.parent = null;
        }

        QuasaRelCard attachedTo = parent.attachedTo;
        // The ally is kept in a local before this card is removed from its attachment list, so the
        // switch below still has it.
        attachedTo.attachedCards.Remove(parent);
        if(!dontKill)
        {
            parent.DestroyCard();
        }
        
        if(switched)
        {
            // Switches the ally back only when OnCast switched it, passing parentLeftPlay through.
            GameModel.SwitchSidesAlly(attachedTo, parentLeftPlay);
        }
    }

    public override void OnTurnEnd()
    {
        // Damages the attachment itself, not the ally; the Aldon test expects the ally count to
        // fall from 2 to 1 after EndTurn.
        parent.Damage(99);
    }
}

public class Coercion_Test : SharpUnit.TestCase
{
    private QuasaRelCard testCard;
    
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(108, CardSet.Fates, 0);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {
    }
    
    [SharpUnit.Test]
    public void TestAbilityWithAldon()
    {
        QuasaRelCard aldon = new QuasaRelCard(32, 1);
        GameModel.AddAlly(aldon);
        aldon.MakeReadied();
        
        QuasaRelCard inspiration = new QuasaRelCard(21, 0);
        GameModel.AddHand(inspiration);
        GameModel.Cast(inspiration);
        
        int previousCardAttack = inspiration.attack;
        
        GameModel.Cast(testCard);
        
        testCard.SetTarget(aldon);
        testCard.OnCast();
        
        SharpUnit.Assert.AreEqual(2, GameModel.AlliesCount());
        SharpUnit.Assert.AreEqual(previousCardAttack+1, inspiration.attack);
        
        // Exhausting Aldon here lets the last assertion check it is still exhausted after control
        // returns.
        aldon.SetFullyExhausted(true);
        GameModel.EndTurn();
        
        SharpUnit.Assert.AreEqual(1, GameModel.AlliesCount());
        SharpUnit.Assert.AreEqual(previousCardAttack, inspiration.attack);
        SharpUnit.Assert.True(aldon.isEffectivelyExhausted());
    }
    
    [SharpUnit.Test]
    public void TestAbilityWithPlasmaBehemoth()
    {
        QuasaRelCard pb = new QuasaRelCard(45, 1);
        GameModel.AddAlly(pb);
        pb.MakeReadied();
        
        QuasaRelCard summoner = new QuasaRelCard(47, 1);
        GameModel.AddAlly(summoner);
        
        GameModel.Cast(testCard);
        
        testCard.SetTarget(pb);
        testCard.OnCast();
        
        SharpUnit.Assert.AreEqual(1, GameModel.AlliesCount());

        GameModel.Cast(pb);
        
        pb.SetTarget(summoner);
        pb.OnUseAbility();

        summoner.Update(10);
        
        SharpUnit.Assert.True(GameModel.GraveyardContains(summoner));

        GameModel.EndTurn();
        
        SharpUnit.Assert.AreEqual(1, GameModel.AlliesCount());
        SharpUnit.Assert.False(pb.isEffectivelyExhausted());
        SharpUnit.Assert.False(pb.CanUseAbility());
        SharpUnit.Assert.True(pb.CanAttack(true));
    }
}
