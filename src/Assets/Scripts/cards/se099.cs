/*
 * Smite deals 3 magic damage to one enemy card. Any card in the all-enemies list can be the
 * target. OnCast turns the camera to the enemy, plays a 6-second effect, applies the damage after
 * 4 seconds on behalf of the current hero, and moves the card to the graveyard. The AI chooses its
 * target by rating the same list against the same 3 damage.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
///    Card: Smite (se099)
/// 
///    Priest	 Common		Ability		3 Mana	Deals 3 damage to a card.
/// 
///    Targets	Deal 3 magic damage. Any enemy card can be targeted.
/// </summary>
public class SmiteCard : SpecificCard {
    public override void Init() {
        parent.cardName = "Smite";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }

    public override int NumberOfTargets() {
        return 1;
    }

    public override List<QuasaRelCard> GetTargets() {
        return GetTargets_AllEnemies();
    }

    public override void OnCast() {
        MoveCameraToEnemy();
        DoEffect("sfx/SmitePriest", targets[0], 6f);
        // The damage is dealt by the current hero with a 4-second delay; a card-21 ally drops from
        // 4 to 1 after Update(4f).
        targets[0].Damage(3, 4f, GameModel.GetHero(), false, false, AttackTypeEnum.Magic);
        MoveCastCardToGraveyard();
    }

    public override QuasaRelCard AI_PickBestTarget() {
        // The 3 here has to match the damage in OnCast, or the AI will judge targets by the wrong
        // amount.
        return BestTargetForDamage(GetTargets(), 3);
    }
}

public class se099_Test : SharpUnit.TestCase {
    QuasaRelCard testCard;

    static int CARD_NUMBER = 99;

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER, 0);
    }

    public override void TearDown() {
    }

    /************************
    *** INSTANCE METHODS ***
    ************************/

    [SharpUnit.Test]
    public void TestSetup() {
        SharpUnit.Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    /************************
    ***  SPECIFIC METHODS ***
    ************************/

    [SharpUnit.Test]
    public void TestValidTargets() {
        // Setup
        QuasaRelCard hero01 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero01);
        QuasaRelCard ally01 = new QuasaRelCard(21, 1);
        // The allies get cast costs 3 and 2, and the test expects them listed after the hero in
        // that order.
        ally01.castCost = 3;
        GameModel.AddAlly(ally01);
        QuasaRelCard ally02 = new QuasaRelCard(21, 1);
        ally02.castCost = 2;
        GameModel.AddAlly(ally02);

        // Test - Target priority order
        List<QuasaRelCard> targets = testCard.GetTargets();
        SharpUnit.Assert.AreEqual(3, targets.Count);
        SharpUnit.Assert.True(targets[0] == hero01);
        SharpUnit.Assert.True(targets[1] == ally01);
        SharpUnit.Assert.True(targets[2] == ally02);

        // AI priority order same as target order
        targets.Clear();
        targets.Add(testCard.AI_PickBestTarget());
        SharpUnit.Assert.AreEqual(1, targets.Count);
        // On this board, the AI's choice is expected to be the first card in the target list, the
        // hero.
        SharpUnit.Assert.True(targets[0] == hero01);
    }

    [SharpUnit.Test]
    public void TargetsIsSmited() {
        // Setup
        QuasaRelCard hero01 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero01);
        QuasaRelCard hero02 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero02);
        QuasaRelCard ally01 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally01);
        GameModel.AddItem(testCard);

        // Test
        testCard.SetTarget(ally01);
        testCard.OnCast();
        ally01.Update(4f);
        SharpUnit.Assert.AreEqual(1, ally01.curHealth);
        // The single graveyard entry is the cast card, moved there by MoveCastCardToGraveyard.
        SharpUnit.Assert.AreEqual(1, GameModel.GraveyardCount());
    }
}
