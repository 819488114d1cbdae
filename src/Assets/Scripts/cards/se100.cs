/*
 * Book of Curses is an artifact item that lowers the attack of every enemy ally by 1 while it is
 * in play. When cast, it adds itself to the items and makes each enemy ally recalculate.
 * OnSummoned does the same for enemy cards that arrive later. GetAttackValueChange supplies the -1
 * through the killed flag and side and type checks. OnKilled sets killed, stops the effect and has
 * the allies recalculate so the penalty goes away.
 */
using UnityEngine;

/// <summary>
///    Card: Book of Curses (se100)
/// 
///    Priest	 Common		Artifact Item		3 Mana	All enemy allies have -1 attack.
/// </summary>
public class BookOfCursesCard : SpecificCard {
    /// <summary>
    /// killed is checked first in GetAttackValueChange, so once OnKilled has run, every
    /// recalculation returns 0. OnCast resets it so the card can be cast again.
    /// </summary>
    bool killed;

    public override void Init() {
        parent.cardName = "Book of Curses";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 3;
    }

    public override int NumberOfTargets() {
        return 0;
    }

    public override bool CanCast() {
        return CanCastOnlyOneItem();
    }

    public override void OnKilled() {
        killed = true;
        parent.StopEffect("sfx/CursePriest");
        // This loops over AlliesCount. The test calls SetCurSide(1) before killing the book so
        // that the side-1 allies it cursed are counted here and go back from 2 to 3.
        for (int i = 0; i < GameModel.AlliesCount(); i++) {
            QuasaRelCard ally = GameModel.GetAlly(i, null);
            ally.UpdateAttack();
        }
    }

    public override void OnSummoned(QuasaRelCard card) {
        // Cards on the book's own side never get a change from it, so only cards summoned for the
        // other side are recalculated.
        if (card.ownerSide != parent.ownerSide) {
            card.UpdateAttack();
        }
    }

    public override void OnCast() {
        killed = false;
        GameModel.AddItem(parent);
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
            QuasaRelCard enemy = GameModel.GetEnemyAlly(i, null);
            enemy.UpdateAttack();
        }
        parent.StartEffect("sfx/CursePriest");
    }

    public override int GetAttackValueChange(QuasaRelCard card) {
        if (killed) {
            return 0;
        }
        if (card.ownerSide == parent.ownerSide) {
            return 0;
        }
        // The type check leaves heroes alone; the enemy hero's attack stays at 2 while the book is
        // in play.
        if (card.cardType != CardTypeEnum.Ally) {
            return 0;
        }
        // For a card-21 enemy ally this gives 3 - 1 = 2.
        return -1;
    }

    public override float AI_ActionScore() {
        // The AI scores the card 100 when it can be cast and -100 otherwise.
        if (!CanCast()) {
            return -100f;
        }
        return 100f;
    }
}

public class se100_Test : SharpUnit.TestCase {
    QuasaRelCard testCard;

    static int CARD_NUMBER = 100;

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
    public void TargetIsCursed() {
        // Setup
        QuasaRelCard hero01 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero01);
        QuasaRelCard hero02 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero02);
        hero02.attack = 2;
        QuasaRelCard ally01 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally01);
        GameModel.AddHand(testCard);

        // Test
        GameModel.Cast(testCard);
        SharpUnit.Assert.AreEqual(2, ally01.attack);
        SharpUnit.Assert.AreEqual(2, hero02.attack);
        QuasaRelCard ally02 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally02);
        // An ally added after the cast is recalculated through OnSummoned and also starts at 2.
        SharpUnit.Assert.AreEqual(2, ally02.attack);
        GameModel.SetCurSide(1);
        testCard.Damage(99);
        SharpUnit.Assert.AreEqual(3, ally01.attack);
        SharpUnit.Assert.AreEqual(3, ally02.attack);
    }

    [SharpUnit.Test]
    public void TestWithHellsteed() {
        // Setup
        QuasaRelCard ally01 = new QuasaRelCard(51, 0);
        GameModel.AddAlly(ally01);
        QuasaRelCard item = new QuasaRelCard(100, 0);
        GameModel.AddHand(item);
        GameModel.Cast(item);
        // In the second test the card-51 ally is expected to show 0 attack with the book in play
        // and still 0 after the book is destroyed.
        SharpUnit.Assert.AreEqual(0, ally01.attack);

        // Test
        item.Damage(99);
        item.Update(5f);
        SharpUnit.Assert.AreEqual(0, ally01.attack);
    }
}
