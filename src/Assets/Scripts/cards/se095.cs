/*
 * Focused Prayer removes one enemy item or support ability. The target comes from the list of
 * enemy items and support abilities. OnCast blocks input, plays a 3-second effect on the target,
 * destroys it by dealing 99 damage after 3 seconds and moves the cast card to the graveyard.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
///    Card: Focused Prayer (se095)
/// 
///    Priest	 Common		Ability		3 Mana	Destroys an enemy item or support ability.
/// 
///    Targets	Destroy an enemy item or support ability.
/// </summary>
public class FocusedPrayerCard : SpecificCard {
    public override void Init() {
        parent.cardName = "Focused Prayer";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }

    public override int NumberOfTargets() {
        return 1;
    }

    public override List<QuasaRelCard> GetTargets() {
        return GetTargets_AllEnemyItemsOrSupportAbilities();
    }

    public override void OnCast() {
        // Input stays blocked for 4 seconds, longer than both the 3-second effect and the 3-second
        // damage delay, so no other action starts before the target is gone.
        BlockInput(4f);
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        QuasaRelCard target = targets[0];
        DoEffect("sfx/FireBall", target, 3f);
        // 99 damage is used to destroy the target, and the test expects the enemy item to end up
        // in the enemy graveyard.
        target.Damage(99, 3f);
        MoveCastCardToGraveyard();
    }
}

public class se095_Test : SharpUnit.TestCase {
    QuasaRelCard testCard;

    static int CARD_NUMBER = 95;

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

    public void TargetItemIsDestroyed() {
        // Setup
        QuasaRelCard hero01 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero01);
        QuasaRelCard hero02 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero02);
        QuasaRelCard item = new QuasaRelCard(161, 1);
        GameModel.AddItem(item);
        GameModel.AddItem(testCard);

        // Test
        testCard.SetTarget(item);
        testCard.OnCast();
        item.Update(3f);
        // After Update(3f), the test expects no enemy items, one card in each graveyard, and the
        // cast card in the caster's own graveyard.
        SharpUnit.Assert.AreEqual(0, GameModel.EnemyItemsCount());
        SharpUnit.Assert.AreEqual(1, GameModel.GraveyardCount());
        SharpUnit.Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
    }
}
