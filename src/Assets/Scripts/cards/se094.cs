/*
 * Ice Storm deals 2 ice damage to every enemy ally and then moves itself to the graveyard. The
 * camera is set to show the whole board, and the effect is picked by which side is currently
 * playing. CanCast allows the card only while at least one enemy ally is present.
 */
using UnityEngine;

/// <summary>
///    Card: Ice Storm (se094)
/// 
///    Priest	 Common		Ability		3 Mana	Deals 2 damage to all enemy allies.
/// 
///    Targets	Deal 2 ice damage to all enemy allies. Cannot be cast unless there are enemy allies.
/// </summary>
public class IceStormCard : SpecificCard {
    public override void Init() {
        parent.cardName = "Ice Storm";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }

    public override void OnCast() {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        MoveToCastPosition();
        // Side 0 gets the effect aimed at the enemy position and any other side gets the one aimed
        // at the player position, so the animation always plays over the opposing row.
        if (GameModel.CurSide(null) == 0) {
            DoEffect("sfx/IceStormPriest-PositionEnemy", (QuasaRelCard)null, 7f);
        } else {
            DoEffect("sfx/IceStormPriest-PositionPlayer", (QuasaRelCard)null, 7f);
        }
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
            QuasaRelCard enemy = GameModel.GetEnemyAlly(i, null);
            // 2 damage is applied with a 5-second delay, typed as Ice and attributed to the
            // current hero; the test expects a 4-health ally to drop to 2 and a 3-health ally to
            // drop to 1 after Update(7f).
            enemy.Damage(2, 5f, GameModel.GetHero(), false, false, AttackTypeEnum.Ice);
        }
        MoveCastCardToGraveyard();
    }

    public override bool CanCast() {
        // When cast through the normal flow, this check ensures the damage loop has at least one
        // enemy to hit.
        return GameModel.EnemyAlliesCount() > 0;
    }
}

public class se094_Test : SharpUnit.TestCase {
    QuasaRelCard testCard;

    static int CARD_NUMBER = 94;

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
    public void TestDamageEnemy() {
        // Setup
        QuasaRelCard ally01 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally01);
        QuasaRelCard ally02 = new QuasaRelCard(26, 1);
        GameModel.AddAlly(ally02);
        SharpUnit.Assert.AreEqual(4, ally01.curHealth);
        SharpUnit.Assert.AreEqual(3, ally02.curHealth);

        // Test
        testCard.OnCast();
        ally01.Update(7f);
        ally02.Update(7f);
        SharpUnit.Assert.AreEqual(2, ally01.curHealth);
        SharpUnit.Assert.AreEqual(1, ally02.curHealth);
    }
}
