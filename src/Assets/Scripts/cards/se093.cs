/*
 * Tidal Wave deals 99 damage to every ally on both sides. The damage is attributed to the current
 * hero and applied with a 5.5-second delay under a single 8-second effect, after which the card
 * goes to the graveyard. CanCast puts no condition on casting, so on an empty board only the
 * effect and the move to the graveyard happen.
 */
using UnityEngine;

/// <summary>
///    Card: Tidal Wave (se093)
/// 
///    Priest	 Uncommon		Ability		5 Mana	Deals 99 damage to all allies.
/// </summary>
public class TidalWaveCard : SpecificCard {
    public override void Init() {
        parent.cardName = "Tidal Wave";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 5;
    }

    public override void OnCast() {
        MoveToCastPosition();
        DoEffect("sfx/TidalWavePriest", (QuasaRelCard)null, 8f);
        // The loop reads AlliesCount again on every pass and looks allies up by index through
        // GetAlly.
        for (int i = 0; i < GameModel.AlliesCount(); i++) {
            // 99 is more than the health of the allies in the test, and the test expects curHealth
            // to show 0 rather than a negative number, for example 4 - 99 reading as 0.
            GameModel.GetAlly(i, null).Damage(99, 5.5f, GameModel.GetHero());
        }
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
            GameModel.GetEnemyAlly(i, null).Damage(99, 5.5f, GameModel.GetHero());
        }
        MoveCastCardToGraveyard();
    }

    /// <summary>
    /// Casting is always allowed; with no allies, both loops simply run zero times.
    /// </summary>
    public override bool CanCast() {
        return true;
    }
}

public class se093_Test : SharpUnit.TestCase {
    QuasaRelCard testCard;

    static int CARD_NUMBER = 93;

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
        QuasaRelCard hero01 = new QuasaRelCard(8, 0);
        GameModel.SetHero(hero01);
        QuasaRelCard hero02 = new QuasaRelCard(8, 1);
        GameModel.SetHero(hero02);
        QuasaRelCard ally01 = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally01);
        QuasaRelCard ally02 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally02);
        GameModel.AddHand(testCard);

        // Test
        testCard.OnCast();
        SharpUnit.Assert.AreEqual(0, ally01.curHealth);
        SharpUnit.Assert.AreEqual(0, ally02.curHealth);
        ally01.Update(5f);
        ally02.Update(5f);
        // Both sides' ally lists are expected to be empty only after Update(5f) advances time, not
        // straight after OnCast.
        SharpUnit.Assert.AreEqual(0, GameModel.AlliesCount());
        SharpUnit.Assert.AreEqual(0, GameModel.EnemyAlliesCount());
    }
}
