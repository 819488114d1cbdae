/*
 * Tests the card from SetUp in three situations. While it is on the board, cards in hand cost less
 * to summon, and the costs return to normal once it reaches the graveyard. When attacked, it ends
 * with no attachments and 2 less health, and it can still receive an attachment that gives it
 * steadfast. After card 61 is cast onto it, it has steadfast, yet it still ends in the graveyard
 * together with an enemy once card 93 is cast.
 */
using UnityEngine;

public class ex063_Test : SharpUnit.TestCase
{
    QuasaRelCard testCard;

    public ex063_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(63, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestCostReducedBy1()
    {
        // setup
        QuasaRelCard target = new QuasaRelCard(22);
        QuasaRelCard ally = new QuasaRelCard(29);
        QuasaRelCard high = new QuasaRelCard(40);
        GameModel.AddHand(target);
        GameModel.AddHand(ally);
        GameModel.AddHand(high);
        GameModel.SetCurSide(0);

        // Base costs of 2, 5 and 6 are checked first, so the summoning costs below read as
        // reductions: 5 becomes 4 and 6 becomes 5, while 2 stays 2.
        SharpUnit.Assert.AreEqual(2, target.castCost);
        SharpUnit.Assert.AreEqual(5, ally.castCost);
        SharpUnit.Assert.AreEqual(6, high.castCost);
        GameModel.AddAlly(testCard);
        SharpUnit.Assert.True(GameModel.AlliesContains(testCard));

        // confirm
        SharpUnit.Assert.AreEqual(2, GameModel.GetSummoningCost(target));
        SharpUnit.Assert.AreEqual(4, GameModel.GetSummoningCost(ally));
        SharpUnit.Assert.AreEqual(5, GameModel.GetSummoningCost(high));

        // action
        testCard.Damage(10);
        testCard.Update(5);

        // confirm
        SharpUnit.Assert.True(GameModel.GraveyardContains(testCard));
        SharpUnit.Assert.AreEqual(2, GameModel.GetSummoningCost(target));
        SharpUnit.Assert.AreEqual(5, GameModel.GetSummoningCost(ally));
        SharpUnit.Assert.AreEqual(6, GameModel.GetSummoningCost(high));
    }

    [SharpUnit.Test]
    public void TestBearAttachment()
    {
        // setup
        GameModel.AddAlly(testCard);
        // beforeHealth is read after AddAlly, so the health check below measures only the attack.
        int beforeHealth = testCard.curHealth;
        QuasaRelCard target = new QuasaRelCard(132, 1);
        QuasaRelCard ally = new QuasaRelCard(94, 1);
        QuasaRelCard enemy = new QuasaRelCard(22, 1);
        GameModel.AddAlly(enemy);
        GameModel.AddHand(target);
        GameModel.AddHand(ally);
        // The current side is set to 1 before the enemy attacks. target and ally stay in hand so
        // that target's list of legal targets can be inspected.
        GameModel.SetCurSide(1);

        // action
        GameModel.Attack(enemy, testCard);
        testCard.Update(5);

        // confirm
        SharpUnit.Assert.AreEqual(0, testCard.attachedCards.Count);
        SharpUnit.Assert.AreEqual(beforeHealth - 2, testCard.curHealth);
        // target must list exactly 2 targets, one of them testCard, so testCard is still
        // targetable after the fight.
        SharpUnit.Assert.AreEqual(2, target.GetTargets().Count);
        SharpUnit.Assert.True(target.GetTargets().Contains(testCard));

        // (steadfast)

        // setup
        QuasaRelCard tauren = new QuasaRelCard(67, 1);
        GameModel.AddHand(tauren);

        // action
        tauren.SetTarget(testCard);
        // Casting card 67 onto testCard gives it exactly one attachment, and the steadfast check
        // depends on that attachment.
        tauren.OnCast();

        // confirm
        SharpUnit.Assert.AreEqual(1, testCard.attachedCards.Count);
        SharpUnit.Assert.True(GameModel.CheckHasSteadfast(testCard));
    }

    [SharpUnit.Test]
    public void TestWithTidalWave()
    {
        // setup
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);
        GameModel.AddHand(testCard);
        // action
        GameModel.Cast(testCard);

        // setup
        QuasaRelCard waterCard = new QuasaRelCard(61, CardSet.Prophecies, 0);
        // A second instance of card 61 is cast and aimed at testCard. The enemy added afterwards
        // is the control case that must not have steadfast.
        GameModel.Cast(waterCard);
        // action
        waterCard.SetTarget(testCard);
        waterCard.OnCast();
        QuasaRelCard enemy = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemy);
        // confirm
        SharpUnit.Assert.True(GameModel.CheckHasSteadfast(testCard));
        SharpUnit.Assert.False(GameModel.CheckHasSteadfast(enemy));

        // setup
        QuasaRelCard distortion = new QuasaRelCard(93, 0);
        GameModel.AddHand(distortion);
        // action
        GameModel.Cast(distortion);
        // Card 93 is cast and both cards are then updated. Both end in the graveyard, so steadfast
        // on testCard does not prevent this removal.
        testCard.Update(2);
        enemy.Update(2);
        // confirm
        SharpUnit.Assert.True(GameModel.GraveyardContains(testCard));
        SharpUnit.Assert.True(GameModel.GraveyardContains(enemy));
    }
}
