/*
 * Checks the AI controller's choice of action against small hand-built boards. Each test fills the
 * static GameModel with heroes, allies, items, resources, deck and hand cards, picks whose turn it
 * is with SetCurSide or EndTurn, then drives controller.GetBestCard as a coroutine to completion
 * and checks the index written into an IntData. An index of -1 means no action was chosen, and
 * other indices point into gameData.highlightedCards as rebuilt by GetActionReadyCards. A few
 * tests call GetBestAttackTarget or a card's AI_PickBestTarget directly instead. SetUp and
 * TearDown wrap every test so that each one starts from a newly created model and controller.
 */
using UnityEngine;
using System;
using SharpUnit;

public class AI_Test : TestCase {
    /// <summary>
    /// Recreated in SetUp before every test, so the timeout set by ResetTimeout starts fresh for
    /// each search.
    /// </summary>
    AIController controller;

    public AI_Test() {
    }

    /// <summary>
    /// The model is replaced first because every static GameModel call in the tests reads
    /// GameModel.model. CreateCopy runs only after that and before any cards are added.
    /// </summary>
    public override void SetUp() {
        GameModel.model = new GameModel();
        controller = new AIController();
        controller.ResetTimeout();
        GameModel.CreateCopy();
    }

    /// <summary>
    /// Runs after every test, pairing with the model set up in SetUp.
    /// </summary>
    public override void TearDown() {
        GameModel.CleanupTesting();
    }

    [Test]
    public void TestUseCard() {
        Debug.Log("*** AI_Test:TestUseCard start");
        // The second constructor argument is the side, going by the later comments that label the
        // side-0 hero as the player and the side-1 hero as the AI.
        QuasaRelCard hero1 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero1);
        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);
        GameModel.AddResource(new QuasaRelCard(0, 0));
        GameModel.AddResource(new QuasaRelCard(0, 0));
        GameModel.AddResource(new QuasaRelCard(0, 0));
        GameModel.AddResource(new QuasaRelCard(0, 0));

        QuasaRelCard ally = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally);

        QuasaRelCard card = new QuasaRelCard(67, 0);
        GameModel.AddHand(card);
        // The score is only logged, before and after, and never asserted. It is kept for reading
        // in the log.
        float score = GameModel.GetRelativeScore();
        Debug.Log("starting score = "+score);

        IntData index = new IntData();
        // GetBestCard is an iterator. RunAllUntilComplete steps it synchronously, so index holds
        // its final value before the assertion.
        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();
        // The single hand card is the only candidate, so index 0 is expected. UseCard is then
        // applied directly, without going through the coroutine.
        Assert.AreEqual(0, index);
        controller.UseCard(card);

        // After use, the hand is empty and the card is attached to the side-1 ally, and that
        // ally's attack has dropped to 0.
        Assert.AreEqual(0, GameModel.HandCount());
        Assert.True(card.attachedTo == ally);
        Assert.AreEqual(0, ally.attack);

        score = GameModel.GetRelativeScore();
        Debug.Log("ending score = "+score);
        Debug.Log("*** AI_Test:TestUseCard end");
    }

    [Test]
    public void TestAIAlly() {
        // The side is set before anything is added. Three resources face hand costs of 1, 3 and 6.
        GameModel.SetCurSide(1);

        GameModel.AddResource(new QuasaRelCard(0, 1));
        GameModel.AddResource(new QuasaRelCard(0, 1));
        GameModel.AddResource(new QuasaRelCard(0, 1));

        GameModel.AddHand(new QuasaRelCard(21, 1) {attack=1, castCost=1});
        GameModel.AddHand(new QuasaRelCard(21, 1) {attack=4, castCost=3});
        GameModel.AddHand(new QuasaRelCard(21, 1) {attack=6, castCost=6});

        IntData index = new IntData();
        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();
        // Index 1 is the attack-4, cost-3 card, which three resources can pay for. It is preferred
        // over the attack-1, cost-1 card, while the cost-6 card is out of reach.
        Assert.AreEqual(1, index);
    }

    [Test]
    public void TestAllyAttackHero() {
        // playet hero
        QuasaRelCard hero0 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero0);

        // AI hero
        QuasaRelCard ally = new QuasaRelCard(47, 1);
        GameModel.AddAlly(ally);

        // The ally is readied before the search so it can act, and its attack on the enemy hero is
        // the expected action at index 0.
        ally.MakeReadied();
        GameModel.SetCurSide(1);

        IntData index = new IntData();
        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();
        Assert.AreEqual(0, index);
    }

    [Test]
    public void TestAttackPlusAbility() {
        // player hero
        QuasaRelCard hero0 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero0);

        QuasaRelCard ally0 = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally0);

        // AI hero
        QuasaRelCard hero1 = new QuasaRelCard(13, 1);
        hero1.shadowEnergy = 3;
        GameModel.SetHero(hero1);

        QuasaRelCard ally = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally);

        ally.MakeReadied();
        GameModel.SetCurSide(1);

        IntData index = new IntData();
        CoroutineManager.Start(controller.GetBestCard(index));
        // This test makes no assertion. It passes if the search finishes without throwing while a
        // readied ally and a hero holding 3 shadowEnergy are both available.
        CoroutineManager.RunAllUntilComplete();
    }

    [Test]
    public void TestGetBestAttackTarget() {
        // playet hero
        QuasaRelCard hero0 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero0);

        // AI hero
        QuasaRelCard ally = new QuasaRelCard(47, 1);
        GameModel.AddAlly(ally);

        ally.MakeReadied();
        GameModel.SetCurSide(1);

        // The enemy hero is the only opposing card on the board, so it has to be the target.
        QuasaRelCard target = controller.GetBestAttackTarget(ally);
        Assert.True(target == hero0);
    }

    [Test]
    public void TestGetBestAttackTargetWithAlly() {
        // playet hero
        QuasaRelCard hero0 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero0);

        QuasaRelCard ally0 = new QuasaRelCard(21, 0);
        // Dropping this ally to 1 health is what makes it the preferred target over the enemy hero
        // in the assertion below.
        ally0.curHealth = 1;
        GameModel.AddAlly(ally0);
        ally0.MakeReadied();

        // AI hero
        QuasaRelCard ally = new QuasaRelCard(47, 1);
        GameModel.AddAlly(ally);

        ally.MakeReadied();
        GameModel.SetCurSide(1);

        QuasaRelCard target = controller.GetBestAttackTarget(ally);
        Assert.True(target == ally0);
    }

    [Test]
    public void TestAbility() {
        // playet hero
        QuasaRelCard hero0 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero0);

        QuasaRelCard ally0 = new QuasaRelCard(47, 0);
        GameModel.AddAlly(ally0);

        // AI hero1
        QuasaRelCard hero1 = new QuasaRelCard(13, 1);
        // Side 1 has no hand and no allies here, so index 0 can only be the hero's ability paid
        // from 3 shadowEnergy.
        hero1.shadowEnergy = 3;
        GameModel.SetHero(hero1);
        GameModel.SetCurSide(1);

        IntData index = new IntData();
        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();
        Assert.AreEqual(0, index);
    }

    [Test]
    public void TestRecursive() {
        // playet hero
        QuasaRelCard hero0 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero0);

        QuasaRelCard ally0 = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally0);
        QuasaRelCard card0 = new QuasaRelCard(21, 0);
        GameModel.AddHand(card0);
        QuasaRelCard card1 = new QuasaRelCard(21, 0);
        GameModel.AddHand(card1);
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));

        // AI hero
        QuasaRelCard hero1 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero1);
        QuasaRelCard card2 = new QuasaRelCard(74, 1);
        GameModel.AddHand(card2);
        QuasaRelCard card3 = new QuasaRelCard(79, 1);
        GameModel.AddHand(card3);

        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));

        // Both sides hold hands and four resources, so the search has several plays to weigh. No
        // assertion is made: the test checks only that it completes.
        GameModel.SetCurSide(1);
        IntData index = new IntData();
        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();
    }

    [Test]
    public void TestOverwhelmed() {
        // player hero
        QuasaRelCard hero0 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero0);

        QuasaRelCard ally0 = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally0);

        QuasaRelCard ally1 = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally1);

        QuasaRelCard card0 = new QuasaRelCard(47, 1);
        GameModel.AddHand(card0);

        // AI hero;
        QuasaRelCard hero1 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero1);

        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));

        GameModel.SetCurSide(1);

        IntData index = new IntData();
        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();
        // With two enemy allies on the board and four resources, the first action-ready card is
        // expected to be chosen.
        Assert.AreEqual(0, index);
    }

    [Test]
    public void TestIntoTheForest() {
        GameModel.SetCurSide(1);

        // ai hero
        QuasaRelCard hero1 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero1);
        QuasaRelCard card0 = new QuasaRelCard(86, 1);
        GameModel.AddHand(card0);

        GameModel.AddResource(new QuasaRelCard(21, 1)); // won't be able to cast it

        IntData index = new IntData();
        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();
        Assert.AreEqual(-1, index); // nothing to do

        // Add an ally so into the forest is useful
        QuasaRelCard ally1 = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally1);
        ally1.MakeReadied();

        // The same IntData is passed again, and GetBestCard overwrites the -1 from the first run.
        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();
        Assert.AreEqual(0, index);
    }

    [Test]
    public void TestDamageTarget() {
        QuasaRelCard card0 = new QuasaRelCard(134, 0);
        GameModel.AddHand(card0);

        QuasaRelCard hero = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero);
        QuasaRelCard ally0 = new QuasaRelCard(47, 1);
        GameModel.AddAlly(ally0);

        // AI_PickBestTarget is called on the card directly, without a search. With only the side-1
        // hero and one ally present, the hero is expected.
        QuasaRelCard target = card0.AI_PickBestTarget();
        Assert.True(target == hero);

        QuasaRelCard ally1 = new QuasaRelCard(45, 1);
        GameModel.AddAlly(ally1);
        // The second ally is left at 3 health, and the assertion expects it to replace the hero as
        // the target.
        ally1.curHealth = 3;

        target = card0.AI_PickBestTarget();
        Assert.True(target == ally1);
    }

    [Test]
    public void TestAI8Resources() {
        QuasaRelCard hero0 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero0);
        GameModel.SetCurSide(1);

        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));

        QuasaRelCard card = new QuasaRelCard(21, 1);
        GameModel.AddHand(card);

        // DoSacrifice runs before the search. The hand count staying at 1 shows that no card was
        // given up while eight resources were already in play. The same card is then expected as
        // the search result.
        controller.DoSacrifice();
        Assert.AreEqual(1, GameModel.HandCount()); // card didn't get sacrificed
        IntData index = new IntData();
        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();
        Assert.AreEqual(0, index);
    }

    [Test]
    public void TestExtraSharp() {
        QuasaRelCard hero0 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero0);
        GameModel.SetCurSide(1);
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));

        QuasaRelCard ally0 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally0);
        // A fully exhausted ally leaves the card with nothing to act on, so -1 is expected first.
        // Readying the ally turns it into a valid play.
        ally0.SetFullyExhausted(true);

        QuasaRelCard card = new QuasaRelCard(154, 1);
        GameModel.AddHand(card);

        IntData index = new IntData();
        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();
        Assert.AreEqual(-1, index);
        ally0.MakeReadied();

        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();
        // highlightedCards is rebuilt so that index can be mapped back to a card, and the chosen
        // card is checked rather than a position.
        GameModel.GetActionReadyCards();
        Assert.True(GameModel.gameData.highlightedCards[index] == card);
    }

    [Test]
    public void TestTerAdunAbility() {
        // SetCurSide is never called in this test. The -1 result is read by its comment as the
        // hero's ability going unused even with 4 shadowEnergy and an item on the board.
        QuasaRelCard hero0 = new QuasaRelCard(11, 1); // Ter-Adun
        hero0.shadowEnergy = 4;
        GameModel.SetHero(hero0);

        QuasaRelCard item0 = new QuasaRelCard(63, 1);
        GameModel.AddItem(item0);

        QuasaRelCard ally = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally);

        IntData index = new IntData();
        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();
        Assert.AreEqual(-1, index); // didn't use Ter-Adun's ability
    }

    [Test]
    public void TestAITime() {
        GameModel.SetHero(new QuasaRelCard(1, 0));
        GameModel.AddAlly(new QuasaRelCard(21, 0));
        GameModel.AddAlly(new QuasaRelCard(21, 0));
        GameModel.AddAlly(new QuasaRelCard(21, 0));
        GameModel.AddAlly(new QuasaRelCard(21, 0));
        GameModel.AddHand(new QuasaRelCard(71, 0));
        GameModel.AddHand(new QuasaRelCard(71, 0));

        GameModel.SetHero(new QuasaRelCard(1, 1));
        GameModel.AddAlly(new QuasaRelCard(21, 1));
        GameModel.AddAlly(new QuasaRelCard(21, 1));
        GameModel.AddAlly(new QuasaRelCard(21, 1));
        GameModel.AddAlly(new QuasaRelCard(21, 1));
        GameModel.AddHand(new QuasaRelCard(71, 1));
        GameModel.AddHand(new QuasaRelCard(71, 1));

        // EndTurn hands control to the other side, instead of calling SetCurSide.
        GameModel.EndTurn();
        // Wall-clock time is measured around both Start and RunAllUntilComplete. The whole search,
        // with four allies and two hand cards on each side, must take under 0.5 seconds.
        DateTime start = DateTime.Now;

        IntData index = new IntData();
        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();

        DateTime end = DateTime.Now;
        TimeSpan ts = end - start;
        Debug.Log("TestAITime finished in "+ts.TotalSeconds+"s");
        Assert.True(ts.TotalSeconds < 0.5);
    }

    [Test]
    public void TestFireballWithManyAllies() {
        QuasaRelCard hero0 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero0);

        // AI hero
        QuasaRelCard hero1 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero1);
        QuasaRelCard card2 = new QuasaRelCard(71, 1);
        GameModel.AddHand(card2);

        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));

        GameModel.AddAlly(new QuasaRelCard(21, 0));
        GameModel.AddAlly(new QuasaRelCard(21, 0));
        GameModel.AddAlly(new QuasaRelCard(21, 0));
        GameModel.AddAlly(new QuasaRelCard(21, 0));

        GameModel.SetCurSide(1);
        IntData index = new IntData();
        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();
        GameModel.GetActionReadyCards();
        // Four enemy allies are on the board, and the single hand card is expected to be the
        // chosen action.
        Assert.True(GameModel.gameData.highlightedCards[index] == card2);
    }

    [Test]
    public void TestRefuseToMove() {
        GameModel.SetHero(new QuasaRelCard(17, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddAlly(new QuasaRelCard(49, 0));
        GameModel.AddAlly(new QuasaRelCard(41, 0));
        GameModel.AddAlly(new QuasaRelCard(49, 0));
        GameModel.AddAlly(new QuasaRelCard(112, 0));
        GameModel.AddItem(new QuasaRelCard(155, 0));
        GameModel.AddHand(new QuasaRelCard(44, 0));
        GameModel.AddHand(new QuasaRelCard(114, 0));
        GameModel.AddHand(new QuasaRelCard(151, 0));
        GameModel.AddHand(new QuasaRelCard(154, 0));
        GameModel.AddHand(new QuasaRelCard(154, 0));
        GameModel.AddHand(new QuasaRelCard(155, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));

        GameModel.SetHero(new QuasaRelCard(5, 1));
        GameModel.AddAlly(new QuasaRelCard(30, 1));
        GameModel.AddItem(new QuasaRelCard(76, 1));
        GameModel.AddHand(new QuasaRelCard(71, 1));
        GameModel.AddHand(new QuasaRelCard(74, 1));
        GameModel.AddHand(new QuasaRelCard(79, 1));
        GameModel.AddHand(new QuasaRelCard(133, 1));
        GameModel.AddHand(new QuasaRelCard(134, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddDeck(new QuasaRelCard(71, 0));
        GameModel.AddDeck(new QuasaRelCard(71, 0));
        GameModel.AddDeck(new QuasaRelCard(71, 0));
        // This is a crowded board on both sides, reached through EndTurn. The only check is that
        // some action is chosen, i.e. the index is not -1.
        GameModel.EndTurn();

        IntData index = new IntData();
        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();
        Assert.True(index != -1);
    }

    [Test]
    public void TestNishavenAbility() {
        QuasaRelCard hero = new QuasaRelCard(5, 1);
        GameModel.SetHero(hero);
        // shadowEnergy is set after SetHero. The assertion on highlightedCards confirms that the
        // hero is action-ready before the search is expected to pick it at index 0.
        hero.shadowEnergy = 6;

        GameModel.AddAlly(new QuasaRelCard(21, 0));
        GameModel.AddAlly(new QuasaRelCard(21, 0));
        GameModel.AddAlly(new QuasaRelCard(21, 0));
        GameModel.AddAlly(new QuasaRelCard(21, 0));
        GameModel.AddHand(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.SetCurSide(1);
        GameModel.GetActionReadyCards();
        Assert.True(GameModel.gameData.highlightedCards.Contains(hero));

        IntData index = new IntData();
        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();
        Assert.AreEqual(0, index);
    }

    [Test]
    public void TestMultipleTargets() {
        Debug.Log("TestMultipleTargets start");
        QuasaRelCard hero0 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero0);

        QuasaRelCard hero = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero);
        GameModel.AddHand(new QuasaRelCard(21, 0));
        QuasaRelCard card = new QuasaRelCard(79, 1);
        GameModel.AddHand(card);

        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.SetCurSide(1);
        GameModel.GetActionReadyCards();
        // The card must be action-ready before the search, and then it is expected as the first
        // choice.
        Assert.True(GameModel.gameData.highlightedCards.Contains(card));

        IntData index = new IntData();
        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();
        Assert.AreEqual(0, index);
        Debug.Log("TestMultipleTargets end");
    }

    [Test]
    public void TestSpecificCase() {
        QuasaRelCard hero = new QuasaRelCard(17, 0);
        GameModel.SetHero(hero);
        GameModel.AddAlly(new QuasaRelCard(112, 0));
        GameModel.AddAlly(new QuasaRelCard(44, 0));
        GameModel.AddAlly(new QuasaRelCard(49, 0));

        QuasaRelCard hero1 = new QuasaRelCard(6, 1);
        GameModel.SetHero(hero1);
        // Shadow energy is set here through SetShadowEnergy, rather than by assigning the field as
        // the other tests do. The test asserts only that some action is chosen.
        hero1.SetShadowEnergy(4);
        GameModel.AddHand(new QuasaRelCard(74, 1));
        GameModel.AddHand(new QuasaRelCard(74, 1));
        GameModel.AddHand(new QuasaRelCard(79, 1));
        GameModel.AddHand(new QuasaRelCard(79, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));

        GameModel.SetCurSide(1);
        IntData index = new IntData();
        CoroutineManager.Start(controller.GetBestCard(index));
        CoroutineManager.RunAllUntilComplete();
        Assert.True(index != -1);
    }
}
