/*
 * Inner Strength is an attachment ability that raises one friendly ally's attack by 2 for as long
 * as it stays attached. OnCast links the card and its target in both directions and then asks the
 * target to recalculate its attack. GetAttackValueChange adds the bonus only while this card is in
 * the target's attachedCards. Because of that, detaching the card is enough to remove the bonus,
 * as the test shows going 3 to 5 and back to 3.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
///    Card: Inner Strength (se092)
/// 
///    Priest	 Common		Attachment Ability		3 Mana	Gives a friendly ally +2/+0 until this card leaves play.
/// 
///    Targets	Add to a friendly ally to give them +2/+0 until this card leaves play.
/// </summary>
public class InnerStrengthCard : SpecificCard {
    public override void Init() {
        parent.cardName = "Inner Strength";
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
        return GetTargets_FriendlyAllies_ForAttachment();
    }

    public override void OnCast() {
        // The caller fills targets before OnCast, either through StartTargeting and selection or
        // through SetTarget in the tests, and NumberOfTargets limits it to one entry.
        QuasaRelCard target = targets[0];
        parent.attachedTo = target;
        target.AttachCard(parent);
        // UpdateAttack has to run after AttachCard so that GetAttackValueChange already finds this
        // card in attachedCards; for a card-21 ally this gives 3 + 2 = 5.
        target.UpdateAttack();
        DoEffect("sfx/PriestBuff", target, 3f);
    }

    public override int GetAttackValueChange(QuasaRelCard card) {
        // The bonus depends only on the card being in the list, so once RemoveAttachedCard takes
        // it out the result is 0 and no other state needs resetting.
        if (!card.attachedCards.Contains(parent)) {
            return 0;
        }
        return 2;
    }
}

public class se092_Test : SharpUnit.TestCase {
    QuasaRelCard testCard;

    static int CARD_NUMBER = 92;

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
    public void TestUse() {
        // Setup
        QuasaRelCard ally = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally);
        SharpUnit.Assert.AreEqual(3, ally.attack);

        // Test
        testCard.SetTarget(ally);
        testCard.OnCast();
        SharpUnit.Assert.AreEqual(1, ally.attachedCards.Count);
        SharpUnit.Assert.AreEqual(5, ally.attack);
        // The test checks that removal alone brings attack back from 5 to 3, which means the
        // recalculation also happens on removal.
        ally.RemoveAttachedCard(testCard);
        SharpUnit.Assert.AreEqual(0, ally.attachedCards.Count);
        SharpUnit.Assert.AreEqual(3, ally.attack);
    }
}
