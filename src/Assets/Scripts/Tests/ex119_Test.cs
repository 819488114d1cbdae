/*
 * Tests the Prophecies card numbered 119 in a fresh GameModel made in SetUp. SampleTest casts it
 * on a player ally, updates an enemy ally, ends the turn and casts the enemy hero. It then expects
 * the targeted ally to be at full health. After that, a side-1 card numbered 71 cast on the same
 * ally should leave the enemy hero at 8 shadow energy, down from 10. TestWithNormalAbility casts
 * it on an ally and expects an enemy card's ability to take exactly 4 health from that ally.
 */
using SharpUnit;
public class ex119_Test : TestCase
{

    private QuasaRelCard testCard;
	
	public ex119_Test()
	{
	}
	
	public override void SetUp()
	{
		// A new model per test keeps state from leaking, since every call goes through static
		// GameModel methods.
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(119, CardSet.Prophecies, 0);		
	}

	public override void TearDown()
	{

	}

	[Test]
    public void SampleTest()
    {

        QuasaRelCard heroCard = new QuasaRelCard(1, 0);
        GameModel.SetHero(heroCard);
        QuasaRelCard enemyHeroCard = new QuasaRelCard(5, 1);
        GameModel.SetHero(enemyHeroCard);
        enemyHeroCard.shadowEnergy = 10;

        QuasaRelCard target = new QuasaRelCard(26, 0);
        GameModel.AddAlly(target);

        QuasaRelCard target2 = new QuasaRelCard(26, 1);
        GameModel.AddAlly(target2);

        target2.curHealth = 10;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(target);
        testCard.OnCast();

        target2.Update(5f);

        GameModel.EndTurn();

        GameModel.Cast(enemyHeroCard);

        Assert.AreEqual(target.maxHealth, target.curHealth);

        enemyHeroCard.shadowEnergy = 10;
        GameModel.GameStateActivate(GameState.GameStateType.action);
        QuasaRelCard usedCard = new QuasaRelCard(71, 1);
        GameModel.AddHand(usedCard);
        GameModel.Cast(usedCard);
        usedCard.SetTarget(target);
        usedCard.OnCast();

        Assert.AreEqual(8, enemyHeroCard.shadowEnergy);


    }

    [Test]
    public void TestWithNormalAbility()
    {
        QuasaRelCard heroCard = new QuasaRelCard(1, 0);
        GameModel.SetHero(heroCard);
        QuasaRelCard enemyHeroCard = new QuasaRelCard(5, 1);
        GameModel.SetHero(enemyHeroCard);

        QuasaRelCard ally = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(ally);
        testCard.OnCast();

        QuasaRelCard abilityTester = new QuasaRelCard(45, 1);
        GameModel.AddHand(abilityTester);
        GameModel.Cast(abilityTester);
        // The ally is readied between the two Cast calls, before the ability is used on it.
        ally.MakeReadied();
        GameModel.Cast(abilityTester);
        abilityTester.SetTarget(ally);
        abilityTester.OnUseAbility();

        Assert.AreEqual((ally.maxHealth - 4), ally.curHealth);


    }

}
