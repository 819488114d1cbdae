/*
 * Defines a hero card whose ability spends 5 energy on one chosen card and removes it from the
 * game, unless that card is immune to shadow abilities. GetAbilityTargets builds the candidate
 * list by scanning both sides: allies without steadfast, items and their attachments, attachments
 * on each hero, and attachments on allies. CanUseAbility depends on that list not being empty, and
 * OnUseAbility reads only the first entry of targets. The test class gives each test a fresh
 * GameModel with two heroes and five deck cards per side. The tests then play out turns, use the
 * ability on attachments and items, and check health, hand, deck and removal results.
 */
using System.Collections.Generic;
using SharpUnit;

public class LoestSaviorOfLayar : SpecificCard {
    public LoestSaviorOfLayar():base(){
    }

    /// <summary>
    /// Sets the card's fields on parent; the tests rely on the 26 max health, asserting it as the
    /// hero's starting curHealth.
    /// </summary>
    public override void Init(){
        parent.cardName = "Loest, Savior of Layar";
        parent.rarity = RarityEnum.Hero;
        parent.usableBy = UsableBy.Human | UsableBy.Elf;
        parent.cardType = CardTypeEnum.Hero;
        parent.cardSubType = CardSubTypeEnum.None;
        parent.maxHealth = 26;
        parent.usesShadowEnergy = true;
    }
    
    public override int AbilityCost(){
        return 5;
    }

    public override int NumberOfAbilityTargets(){
        return 1;
    }

    /// <summary>
    /// Runs the full target scan on every check, so the ability is only usable while at least one
    /// candidate exists anywhere on the board.
    /// </summary>
    public override bool CanUseAbility(){
        return GetAbilityTargets().Count > 0;
    }

    /// <summary>
    /// Scans in this order: allies, enemy allies, items with their attachments, enemy items with
    /// theirs, hero attachments, enemy hero attachments, then ally and enemy ally attachments.
    /// Neither hero is ever added itself; a hero only gates whether its attachments are looked at.
    /// </summary>
    public override List<QuasaRelCard> GetAbilityTargets(){
        List<QuasaRelCard> result = new List<QuasaRelCard>();
        for (int i=0;i<GameModel.AlliesCount();i++){
            QuasaRelCard ally = GameModel.GetAlly(i);
            // Steadfast allies are skipped as targets here, but the later attachment pass does not
            // check steadfast, so cards attached to a steadfast ally can still be chosen.
            if (ally.CanBeTargetedBy(parent) && !GameModel.CheckHasSteadfast(ally)){
                result.Add(ally);
            }
        }
        for (int i=0;i<GameModel.EnemyAlliesCount();i++){
            QuasaRelCard ally = GameModel.GetEnemyAlly(i);
            if (ally.CanBeTargetedBy(parent) && !GameModel.CheckHasSteadfast(ally)){
                result.Add(ally);
            }
        }
        for (int i=0;i<GameModel.ItemsCount();i++){
            QuasaRelCard item = GameModel.GetItem(i);
            // An item's attachments are examined only when the item itself can be targeted; a
            // non-targetable item hides everything attached to it.
            if (item.CanBeTargetedBy(parent)){
                result.Add(item);
                for (int j=0;j<item.attachedCards.Count;j++){
                    if (item.attachedCards[j].CanBeTargetedBy(parent)){
                        result.Add(item.attachedCards[j]);
                    }
                }
            }
        }
        for (int i=0;i<GameModel.EnemyItemsCount();i++){
            QuasaRelCard item = GameModel.GetEnemyItem(i);
            if (item.CanBeTargetedBy(parent)){
                result.Add(item);
                for (int j=0;j<item.attachedCards.Count;j++){
                    if (item.attachedCards[j].CanBeTargetedBy(parent)){
                        result.Add(item.attachedCards[j]);
                    }
                }
            }
        }
        QuasaRelCard hero = GameModel.GetHero();
        // The null check lets the scan continue when no hero is set on that side.
        if (hero != null && hero.CanBeTargetedBy(parent)){
            for (int j=0;j<hero.attachedCards.Count;j++){
                QuasaRelCard att = hero.attachedCards[j];
                if (att.CanBeTargetedBy(parent)){
                    result.Add(att);
                }
            }
        }
        QuasaRelCard enemyHero = GameModel.GetEnemyHero();
        if (enemyHero != null && enemyHero.CanBeTargetedBy(parent)){
            for (int j=0;j<enemyHero.attachedCards.Count;j++){
                QuasaRelCard att = enemyHero.attachedCards[j];
                if (att.CanBeTargetedBy(parent)){
                    result.Add(att);
                }
            }
        }
        // A separate pass over the same allies collects only their attachments. That is why the
        // steadfast filter from the first pass does not apply here.
        for (int i=0;i<GameModel.AlliesCount();i++){
            QuasaRelCard ally = GameModel.GetAlly(i);
            if (ally.CanBeTargetedBy(parent)){
                for (int j=0;j<ally.attachedCards.Count;j++){
                    if (ally.attachedCards[j].CanBeTargetedBy(parent)){
                        result.Add(ally.attachedCards[j]);
                    }
                }
            }
        }
        for (int i=0;i<GameModel.EnemyAlliesCount();i++){
            QuasaRelCard ally = GameModel.GetEnemyAlly(i);
            if (ally.CanBeTargetedBy(parent)){
                for (int j=0;j<ally.attachedCards.Count;j++){
                    if (ally.attachedCards[j].CanBeTargetedBy(parent)){
                        result.Add(ally.attachedCards[j]);
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Only targets[0] is used, matching the single target from NumberOfAbilityTargets. An immune
    /// target is left in place and nothing else happens.
    /// </summary>
    public override void OnUseAbility(){
        if (!targets[0].cardScript.IsImmuneToShadowAbilities()){
            GameModel.RemoveFromTheGame(targets[0], true);
        }
    }
}

public class LoestSaviorOfLayar_Test: TestCase{
	QuasaRelCard hero;
    QuasaRelCard enemyHero;

    public LoestSaviorOfLayar_Test(){
    }

    /// <summary>
    /// Replacing GameModel.model resets all shared static state, so each test starts clean. The
    /// tests assert five cards in each deck and starting health of 26 and 30.
    /// </summary>
    public override void SetUp(){
        GameModel.model = new GameModel();
        hero = new QuasaRelCard(201, CardSet.Fates);
        GameModel.SetHero(hero);
        enemyHero = new QuasaRelCard(1, CardSet.Crystals, 1);
        GameModel.SetHero(enemyHero);
        GameModel.AddDeck(new QuasaRelCard(21, CardSet.Crystals, 0));
        GameModel.AddDeck(new QuasaRelCard(21, CardSet.Crystals, 0));
        GameModel.AddDeck(new QuasaRelCard(21, CardSet.Crystals, 0));
        GameModel.AddDeck(new QuasaRelCard(21, CardSet.Crystals, 0));
        GameModel.AddDeck(new QuasaRelCard(21, CardSet.Crystals, 0));
        GameModel.AddDeck(new QuasaRelCard(47, CardSet.Crystals, 1));
        GameModel.AddDeck(new QuasaRelCard(47, CardSet.Crystals, 1));
        GameModel.AddDeck(new QuasaRelCard(47, CardSet.Crystals, 1));
        GameModel.AddDeck(new QuasaRelCard(47, CardSet.Crystals, 1));
        GameModel.AddDeck(new QuasaRelCard(47, CardSet.Crystals, 1));
    }
    public override void TearDown(){

    }

    [Test()]
    public void TestAbilityOnAttachments(){
        Assert.AreEqual(0, GameModel.HandCount());
        Assert.AreEqual(0, GameModel.EnemyHandCount());
        Assert.AreEqual(26, hero.curHealth);
        Assert.AreEqual(30, enemyHero.curHealth);
        Assert.AreEqual(5, GameModel.DeckCount());
        Assert.AreEqual(5, GameModel.EnemyDeckCount());
        // This attachment lands on the hero, as asserted, so it becomes a target through the
        // hero-attachment pass.
        QuasaRelCard botp = new QuasaRelCard(70, CardSet.Crystals, 0);
        botp.OnCast();
        Assert.True(botp.attachedTo == hero);
        GameModel.EndTurn();
        GameModel.Update(5);
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(30, enemyHero.curHealth);
        Assert.AreEqual(4, GameModel.DeckCount());
        QuasaRelCard ocultist = new QuasaRelCard(21, CardSet.Crystals, 1);
        GameModel.AddAlly(ocultist);
        QuasaRelCard candyBrain = new QuasaRelCard(63, CardSet.Crystals, 1);
        GameModel.AddItem(candyBrain);
        GameModel.EndTurn();
        Assert.AreEqual(2, GameModel.HandCount());
        Assert.AreEqual(25, hero.curHealth);
        Assert.AreEqual(3, GameModel.DeckCount());
        QuasaRelCard creepyInfusion = new QuasaRelCard(69, CardSet.Fates);
        creepyInfusion.SetTarget(ocultist);
        creepyInfusion.OnCast();
        Assert.AreEqual(1, ocultist.attack);
        Assert.AreEqual(1, ocultist.curHealth);
        // The ability removes the attachment on the hero. The hero's health then stays at 25
        // through the next two turn changes.
        GameModel.Cast(hero);
        hero.SetTarget(botp);
        hero.OnUseAbility();
        GameModel.EndTurn();
        Assert.AreEqual(2, GameModel.HandCount());
        Assert.AreEqual(30, enemyHero.curHealth);
        Assert.AreEqual(3, GameModel.DeckCount());
        GameModel.EndTurn();
        Assert.AreEqual(3, GameModel.HandCount());
        Assert.AreEqual(25, hero.curHealth);
        Assert.AreEqual(2, GameModel.DeckCount());
        QuasaRelCard criticals = new QuasaRelCard(75, CardSet.Fates);
        criticals.SetTarget(candyBrain);
        criticals.OnCast();
        GameModel.EndTurn();
        Assert.AreEqual(29, enemyHero.curHealth);
        GameModel.EndTurn();
        GameModel.Cast(hero);
        // Removing the infusion from the ally changes its stats from 1/1 to 4/4 after the turn
        // ends.
        hero.SetTarget(creepyInfusion);
        hero.OnUseAbility();
        Assert.True(GameModel.RemovedContains(creepyInfusion));
        GameModel.EndTurn();
        Assert.AreEqual(4, ocultist.attack);
        Assert.AreEqual(4, ocultist.curHealth);
        Assert.AreEqual(26, enemyHero.curHealth);
        GameModel.Cast(hero);
        // Removing the attachment on the enemy item moves the enemy hero from 26 to 23 after the
        // next turn ends, instead of the 1-point drop seen earlier.
        hero.SetTarget(criticals);
        hero.OnUseAbility();
        GameModel.EndTurn();
        Assert.AreEqual(23, enemyHero.curHealth);
    }
	
	[Test()]
    public void TestAbilityOnItems(){
        Assert.AreEqual(0, GameModel.HandCount());
        Assert.AreEqual(0, GameModel.EnemyHandCount());
        Assert.AreEqual(26, hero.curHealth);
        Assert.AreEqual(30, enemyHero.curHealth);
        Assert.AreEqual(5, GameModel.DeckCount());
        Assert.AreEqual(5, GameModel.EnemyDeckCount());
        QuasaRelCard gos = new QuasaRelCard(129, CardSet.Prophecies);
        GameModel.AddItem(gos);
        Assert.AreEqual(1, GameModel.ItemsCount());
        GameModel.EndTurn();
        Assert.AreEqual(1, GameModel.EnemyResourcesCount());
        GameModel.EndTurn();
        GameModel.Cast(hero);
        hero.SetTarget(gos);
        hero.OnUseAbility();
        // Removing this item leaves zero resources, checked right after.
        Assert.True(GameModel.RemovedContains(gos));
        Assert.AreEqual(0, GameModel.ResourcesCount());
        QuasaRelCard ocultist = new QuasaRelCard(21, CardSet.Crystals, 0);
        GameModel.AddAlly(ocultist);
        QuasaRelCard candyBrain = new QuasaRelCard(63, CardSet.Crystals, 0);
        GameModel.AddItem(candyBrain);
        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(4, ocultist.attack);
        Assert.True(hero.cardScript.CanUseAbility());
        GameModel.Cast(hero);
        hero.SetTarget(candyBrain);
        hero.OnUseAbility();
        Assert.True(GameModel.RemovedContains(candyBrain));
        // The ally's attack is only recomputed after RefreshStatus, which brings it from 4 back to
        // 3.
        GameModel.RefreshStatus();
        Assert.AreEqual(3, ocultist.attack);
    }
}
