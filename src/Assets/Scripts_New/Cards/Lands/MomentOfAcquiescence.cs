/*
 * Human support card costing 1 with shadow energy and a free two-step ability. The first target is
 * an ability card from hand, which is discarded. The second, optional target is a targetable enemy
 * ally, which is distracted and stoned for 1 unless it is immune to shadow abilities, and which
 * also takes damage if the owner controls a Templar ally. Casting adds the card as an item and
 * resets a turn counter. OnTurnStart counts up from there and deals 99 damage to the card on the
 * third call.
 */
using System.Collections.Generic;
using UnityEngine;
using SharpUnit;

public class MomentOfAcquiescence : SpecificCard
{
    /// <summary>
    /// Reset to 0 by OnCast and raised by each OnTurnStart. It equals 3 exactly once, on the third
    /// turn start after casting, and keeps climbing past 3 after that.
    /// </summary>
    private int turnCount;

    #region Constructors and initialization

    public MomentOfAcquiescence() { }

    public override void Init()
    {
        // General card info
        parent.cardName = "Moment of Acquiescence";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;
        parent.castCost = 1;
        parent.usesShadowEnergy = true;
    }

    public override int AbilityCost()
    {
        return 0;
    }

    /// <summary>
    /// Walks the owner's allies by index and returns true at the first one with the Templar
    /// subtype. It returns false when the owner has no allies.
    /// </summary>
    bool ControlTemplarAlly()
    {
        for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
        {
            if (GameModel.GetAlly(parent.ownerSide, i).cardSubType == CardSubTypeEnum.Templar)
                return true;
        }

        return false;
    }

    #endregion

    #region Ability

    public override int NumberOfAbilityTargets()
    {
        return 2;
    }

    public override void StartTargeting()
    {
        targets.Clear();

        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    /// <summary>
    /// Which list is returned depends on how many targets are already chosen, so the same method
    /// supplies the candidates for both steps of targeting.
    /// </summary>
    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> list = new List<QuasaRelCard>();

        // First step: every card in hand whose type is Ability is a candidate for discard.
        if(targets.Count == 0)
        {
            for(int i = 0; i < GameModel.HandCount(); i++)
            {
                QuasaRelCard card = GameModel.GetHand(i);

                if(card.cardType == CardTypeEnum.Ability)
                {
                    list.Add(card);
                }
            }
        }
        else
        {
            // Second step: only enemy allies that CanBeTargetedBy accepts for this card are
            // offered.
            for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
            {
                QuasaRelCard card = GameModel.GetEnemyAlly(i);

                if(card.CanBeTargetedBy(parent))
                {
                    list.Add(card);
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Checks against the current targets list. Right after StartTargeting has cleared it, this
    /// means at least one ability card is in hand.
    /// </summary>
    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count > 0;
    }

    public override void OnUseAbility()
    {
        // The first target leaves the hand and goes to the graveyard before any discard handlers
        // run.
        GameModel.RemoveHand(targets[0]);
        GameModel.AddGraveyard(targets[0]);

        // Technically this wouldn't count as a shadow energy discard
        bool usedShadowEnergy = GameModel.gameData.usedShadowEnergy;
        // The shadow-energy flag is forced false only around OnDiscardFromHand and then restored,
        // so discard handlers see false while later code sees the value it had before.
        GameModel.gameData.usedShadowEnergy = false;
        GameModel.OnDiscardFromHand(parent.ownerSide, targets[0]);
        GameModel.gameData.usedShadowEnergy = usedShadowEnergy;

        // Without a second target the ability ends after the discard. The enemy ally is skipped
        // entirely if it is immune to shadow abilities, including the damage below.
        if (targets.Count > 1 && 
            !targets[1].cardScript.IsImmuneToShadowAbilities())
        {
            targets[1].Distract(1);
            targets[1].Stone(1);

            // The damage is credited to the owner's hero and is Magic type, and it is dealt only
            // while a Templar ally is on the owner's side.
            if (ControlTemplarAlly())
            {
                targets[1].Damage(2, 0.5f, GameModel.GetHero(parent), false, false, AttackTypeEnum.Magic);
            }
        }

        // Clears the chosen targets so the next use starts again at the hand step.
        ClearTargets();
    }

    #endregion

    #region Equip effects

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);

        // Restarting the count at cast means the 99 damage lands on the third turn start after
        // each cast.
        turnCount = 0;
    }

    public override void OnTurnStart()
    {
        turnCount++;
        // Example: cast, then turn starts give counts 1, 2, 3. Only the third start triggers the
        // damage, and a fourth start gives 4 with no effect.
        if(turnCount == 3)
        {
            parent.Damage(99);
        }
    }

    #endregion
}

#region Unit Tests

public class MomentOfAcquiescenceTest : TestCase
{
    QuasaRelCard testCard;

    public MomentOfAcquiescenceTest() { }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(123, CardSet.Lands, 0);
    }
    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestAbility()
    {

    }
}

#endregion
