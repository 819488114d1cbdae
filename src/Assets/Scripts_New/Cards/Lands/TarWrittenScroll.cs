/*
 * Shadow artifact item costing 2 with 3 durability and a two-step ability that costs 1. The first
 * step offers Fire-attack allies from the graveyard, and the chosen one is removed from the game.
 * The second step offers enemy allies, and the chosen one takes 2 Fire damage credited to the
 * owner's hero. Each use lowers durability by one, so three uses take it from 3 to 0.
 */
using System.Collections.Generic;
using UnityEngine;
using SharpUnit;

public class TarWrittenScroll : SpecificCard
{
    #region Constructors and initialization

    public TarWrittenScroll() { }

    public override void Init()
    {
        // General card info
        parent.cardName = "Tar-written Scroll";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 2;
        parent.durability = 3;
        parent.usesDurability = true;
    }

    #endregion

    #region Equip effects

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    #endregion

    #region Ability

    public override bool CanUseAbility()
    {
        // Checked with the current targets. Right after StartTargeting has cleared them, this
        // means a Fire-attack ally is in the graveyard.
        return GetAbilityTargets().Count > 0;
    }

    public override int AbilityCost()
    {
        return 1;
    }

    public override int NumberOfAbilityTargets()
    {
        return 2;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        // The camera shows both sides because the first choice comes from the graveyard and the
        // second from the enemy allies.
        MoveCameraToAll();
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> list = new List<QuasaRelCard>();

        // The first step returns here, so the display and camera changes below only happen once a
        // graveyard card is chosen.
        if(targets.Count == 0)
        {
            for (int i = 0; i < GameModel.GraveyardCount(); i++)
            {
                QuasaRelCard card = GameModel.GetGraveyard(i);

                if(card.cardType == CardTypeEnum.Ally &&
                    card.attackType == AttackTypeEnum.Fire)
                {
                    list.Add(card);
                }
            }

            return list;
        }

        // Reaching this point closes the graveyard view and moves the camera to the enemy on every
        // call, not only the first.
        GraveyardListDisplay.CloseGraveyard();

        MoveCameraToEnemy();
        return GetTargets_EnemyAllies();
    }

    public override void OnUseAbility()
    {
        // Each effect is guarded by the target count, so an empty list skips both. Even then,
        // durability is still lowered and the targets are cleared.
        if (targets.Count > 0)
        {
            GameModel.RemoveGraveyard(targets[0], true);
            GameModel.RemoveFromTheGame(targets[0], true);
        }
        
        // The damage needs both targets. With only the graveyard ally chosen, that ally is removed
        // and no damage is dealt.
        if(targets.Count == 2)
        {
            targets[1].Damage(2, 1, GameModel.GetHero(parent), 
                false, false, AttackTypeEnum.Fire);
        }

        parent.DecreaseDurability();
        targets.Clear();
    }

    #endregion
}

#region Unit Tests

public class TarWrittenScrollTest : TestCase
{
    QuasaRelCard testCard;

    public TarWrittenScrollTest() { }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(132, CardSet.Lands, 0);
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
