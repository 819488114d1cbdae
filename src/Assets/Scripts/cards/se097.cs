/*
 * Holy Shield attaches to any friendly card and stops it from being damaged until the next turn
 * starts. OnCast attaches the card, records the host and starts a one-turn countdown. While the
 * card is attached, CanBeDamaged returns false for the host. OnTurnStart counts down and detaches
 * the card when the count reaches zero. The tests check that attacks, item spells and ability
 * damage do nothing, that armor still loses durability, and that damage works again after the next
 * turn start.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
///    Card: Holy Shield (se097)
/// 
///    Priest	 Common		Attachment Ability		3 Mana	The attached card cannot be damaged until the next turn.
/// 
///    Targets	Add to a friendly card so that it cannot be damaged until the next turn.
/// </summary>
public class HolyShieldCard : SpecificCard {
    /// <summary>
    /// Set to 1 in OnCast, so the first OnTurnStart after casting brings it to 0 and detaches the
    /// card.
    /// </summary>
    int turnCountdown;

    public override void Init() {
        parent.cardName = "Holy Shield";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 3;
    }

    public override int NumberOfTargets() {
        return 1;
    }

    public override void StartTargeting() {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override List<QuasaRelCard> GetTargets() {
        return GetTargets_AllFriendly_ForAttachment();
    }

    public override bool CanBeDamaged(QuasaRelCard check) {
        // The check compares against the stored host, so it blocks damage only for that card and
        // returns true for any other.
        return check != parent.attachedTo;
    }

    public override void OnCast() {
        QuasaRelCard target = targets[0];
        target.AttachCard(parent);
        parent.attachedTo = target;
        // With a countdown of 1, the shield lasts until the next call to OnTurnStart, whichever
        // side's turn that is.
        turnCountdown = 1;
        DoEffect("sfx/HolyShieldPriest", target, 4f);
    }

    public override void OnTurnStart() {
        turnCountdown--;
        // The test is exactly zero, so the detach happens only once; further calls push the count
        // below zero and do nothing.
        if (turnCountdown == 0) {
            // This relies on attachedTo having been set in OnCast before any turn starts.
            parent.attachedTo.RemoveAttachedCard(parent);
        }
    }
}

public class se097_Test : SharpUnit.TestCase {
    QuasaRelCard testCard;

    static int CARD_NUMBER = 97;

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
    public void TargetGetAttackedBySpellAndPhysical() {
        // Setup
        QuasaRelCard hero01 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero01);
        QuasaRelCard hero02 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero02);
        QuasaRelCard ally01 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally01);
        QuasaRelCard ally02 = new QuasaRelCard(22, 0);
        GameModel.AddAlly(ally02);
        QuasaRelCard item = new QuasaRelCard(71, 0);
        GameModel.AddItem(item);
        GameModel.AddItem(testCard);

        // Set Holy Shield
        testCard.SetTarget(ally02);
        testCard.OnCast();
        ally02.Update(5f);

        // Test - Takes physical damage
        GameModel.Attack(ally01, ally02);
        // Card 22 has 2 health here, and the attack leaves it at 2.
        SharpUnit.Assert.AreEqual(2, ally02.curHealth);

        // Test - Takes spell damage
        item.SetTarget(ally02);
        item.OnCast();
        ally02.Update(5f);
        SharpUnit.Assert.AreEqual(2, ally02.curHealth);

        // Test - Taking physical damage from the card isn't possible
        ally01.SetTarget(ally02);
        ally01.OnUseAbility();
        ally02.Update(5f);
        SharpUnit.Assert.AreEqual(2, ally02.curHealth);

        // Holy Shield effect is gone
        testCard.OnTurnStart();
        GameModel.Attack(ally01, ally02);
        // After OnTurnStart the shield is detached, so the same attack now brings health from 2 to
        // 0.
        SharpUnit.Assert.AreEqual(0, ally02.curHealth);
    }

    [SharpUnit.Test]
    public void TestWithArmor() {
        // Setup
        QuasaRelCard hero01 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero01);
        QuasaRelCard item = new QuasaRelCard(164, 0);
        GameModel.AddItem(item);
        int dur = item.durability;
        SharpUnit.Assert.True(GameModel.GetArmor(hero01) == item);
        QuasaRelCard ally01 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally01);

        // Test
        GameModel.Attack(ally01, hero01);
        // Without the shield, one attack costs the armor 1 durability.
        SharpUnit.Assert.AreEqual(dur - 1, item.durability);
        testCard.SetTarget(hero01);
        testCard.OnCast();

        // Test
        SharpUnit.Assert.False(hero01.CanBeDamaged());
        GameModel.Attack(ally01, hero01);
        // While shielded, the hero cannot be damaged, but the test still expects the armor to lose
        // 1 more durability, ending at dur - 2.
        SharpUnit.Assert.AreEqual(dur - 2, item.durability);
    }
}
