/*
 * Tests card 40's effect on attack targeting. With side 1 to act, GetAttackTargets is expected to
 * list side 0's hero first. After the hero it lists only the copies of card 40 among side 0's
 * allies, hiding every other ally while any copy is in play. SetUp gives each side a card 1 hero
 * and one card 21 ally, and the checks expect copies in the order they were added.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class se040_Test : SharpUnit.TestCase {

    QuasaRelCard testCard;
    static int CARD_NUMBER = 40;
    QuasaRelCard hero;
    QuasaRelCard enemyHero;
    QuasaRelCard ally;
    QuasaRelCard enemyAlly;

    public override void SetUp()
    {
        // A fresh static model per test keeps heroes and allies from earlier tests out of the
        // target lists.
        GameModel.model = new GameModel();
        this.testCard = new QuasaRelCard(CARD_NUMBER, 0);

        this.hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(this.hero);
        this.enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(this.enemyHero);

        this.ally = new QuasaRelCard(21, 0);
        GameModel.AddAlly(this.ally);
        this.enemyAlly = new QuasaRelCard(21, 1);
        GameModel.AddAlly(this.enemyAlly);
    }

    public override void TearDown()
    {

    }

    [SharpUnit.Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [SharpUnit.Test]
    public void TestOneAeonStormcaller()
    {
        // Side 1 acts, so the targets come from side 0. Without card 40 in play, the list is the
        // hero and the plain ally.
        GameModel.SetCurSide(1);
        List<QuasaRelCard> targets = GameModel.GetAttackTargets(null, true);
        Assert.AreEqual(2, targets.Count);
        Assert.True(targets[0] == hero);
        Assert.True(targets[1] == this.ally);

        GameModel.AddAlly(this.testCard);
        GameModel.SetCurSide(1);
        targets = GameModel.GetAttackTargets(null, true);
        Assert.AreEqual(2, targets.Count);
        Assert.True(targets[0] == hero);
        // With one card 40 in play the plain ally is no longer a target. The count stays 2 because
        // card 40 takes its place.
        Assert.True(targets[1] == this.testCard);

        GameModel.RemoveAlly(this.testCard);
        // After RemoveAlly, a one-second Update runs before the plain ally is expected back in the
        // list.
        GameModel.Update(1.0f);
        targets = GameModel.GetAttackTargets(null, true);
        Assert.AreEqual(2, targets.Count);
        Assert.True(targets[0] == hero);
        Assert.True(targets[1] == this.ally);
    }

    [SharpUnit.Test]
    public void TestManyAeonStormcaller()
    {
        GameModel.SetCurSide(1);
        List<QuasaRelCard> targets = GameModel.GetAttackTargets(null, true);
        Assert.AreEqual(2, targets.Count);
        Assert.True(targets[0] == hero);
        Assert.True(targets[1] == this.ally);

        GameModel.AddAlly(this.testCard);
        QuasaRelCard card = new QuasaRelCard(CARD_NUMBER, 0);
        GameModel.AddAlly(card);

        GameModel.SetCurSide(1);
        targets = GameModel.GetAttackTargets(null, true);
        // Two copies give three targets, the hero and both copies, while the card 21 ally stays
        // hidden.
        Assert.AreEqual(3, targets.Count);
        Assert.True(targets[0] == hero);
        Assert.True(targets[1] == this.testCard);
        Assert.True(targets[2] == card);
    }
}
