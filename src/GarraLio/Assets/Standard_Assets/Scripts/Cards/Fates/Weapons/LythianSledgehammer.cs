/*
 * Defines an epic weapon item: cost 6, attack 2, durability 5. When its owner's hero deals at
 * least lethal damage in combat to an enemy ally, OnDamage deals 1 damage to that ally's hero and
 * marks the ally to be exiled instead of staying in the graveyard. CheckCanItemBeDestroyed refuses
 * only for this card. CanBeTargeted makes this card untargetable on its owner's turn unless it
 * sits in the graveyard. The tests cover the one-weapon limit, a card that cannot be cast while it
 * is equipped, exile on a combat kill with and without another item, a mind-controlled ally, and a
 * kill while the hero is attacked.
 */
using UnityEngine;
using SharpUnit;

public class LythianSledgehammer : SpecificCard {
    public LythianSledgehammer():base(){
    }

    public override void Init(){
        parent.cardName = "Lythian Sledgehammer";
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Warrior | UsableBy.Wizard;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 6;
        parent.attack = 2;
        parent.durability = 5;
    }

    public override bool CanCast(){
        return true;
    }

    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di){
        // All five guards must pass. Damage from any source other than the owner's hero is
        // ignored.
        if (di.source != GameModel.GetHero(parent.ownerSide)){
            return;
        }
        // Compares the damage with curHealth at call time. For example, 3 damage on a 3-health
        // ally counts as a kill, and 2 damage does not.
        if (di.damage < damagedCard.curHealth){
            return;
        }
        if (!GameModel.gameData.inCombat){
            return;
        }
        if (damagedCard.cardType != CardTypeEnum.Ally){
            return;
        }
        if (damagedCard.ownerSide == parent.ownerSide){
            return;
        }
        // Damage to the killed ally's hero comes from the owner's hero, which is how the tests see
        // the enemy hero drop from 30 to 29.
        GameModel.GetHero(damagedCard).Damage(1, 0f, GameModel.GetHero(parent.ownerSide), false, false);
        damagedCard.exileWhenMovedToGraveyard = true;
    }
	
	/// <summary>
	/// Returns false for this card and true for any other card passed in.
	/// </summary>
	public override bool CheckCanItemBeDestroyed(QuasaRelCard card){
        if (card == parent){
            return false;
        }
        return true;
    }

    /// <summary>
    /// The hook is asked about other cards too, so it returns true for them and only restricts this
    /// card.
    /// </summary>
    public override bool CanBeTargeted(QuasaRelCard check, QuasaRelCard targeter){
        if (check != parent){
            return true;
        }
        if (GameModel.GraveyardContains(check)){
            return true;
        }
        if (check.ownerSide == GameModel.CurSide()){
            return false;
        }
        return true;
    }
}

public class LythianSledgehammer_Test: TestCase{
    QuasaRelCard testCard;
    public LythianSledgehammer_Test(){

    }
    public override void SetUp(){
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(199, CardSet.Fates);
        GameModel.AddHand(testCard);    
    }
    public override void TearDown(){

    }
    
    [Test()]
    public void TestOnlyOneWeapon(){
        GameModel.SetHero(new QuasaRelCard(1));
        GameModel.AddHand(testCard);
        QuasaRelCard weapon = new QuasaRelCard(200, CardSet.Fates);
        GameModel.AddHand(weapon);
        Assert.True(weapon.CanCast());
        GameModel.Cast(testCard);
        Assert.False(weapon.CanCast());
        testCard.durability = 1;
        testCard.DecreaseDurability();
        Assert.True(GameModel.GraveyardContains(testCard));
        Assert.True(weapon.CanCast());
    }

    [Test()]
    public void TestWithDesperateTactics(){
        GameModel.SetHero(new QuasaRelCard(1));
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        QuasaRelCard dt = new QuasaRelCard(68, CardSet.Fates);
        GameModel.AddHand(dt);
        Assert.False(dt.CanCast());
    }

    [Test()]
    public void TestSpeacialCase(){
        QuasaRelCard hero = new QuasaRelCard(1);
        hero.Damage(10);
        GameModel.SetHero(hero);
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);
        QuasaRelCard testAlly = new QuasaRelCard(25, 1);
        GameModel.AddAlly(testAlly);
        GameModel.AddItem(testCard);
        testCard.durability = 1;
        GameModel.Attack(hero, GameModel.GetEnemyAlly(0));
        GameModel.Update(10f);
        Assert.AreEqual(29, enemyHero.curHealth);
        Assert.True(GameModel.RemovedContains(testAlly));
        Assert.False(GameModel.GraveyardContains(testAlly));
    }

    [Test()]
    public void TestWithWrathOfTheForest(){
        QuasaRelCard hero = new QuasaRelCard(1);
        hero.Damage(10);
        GameModel.SetHero(hero);
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);
        QuasaRelCard testAlly = new QuasaRelCard(25, 1);
        GameModel.AddAlly(testAlly);
        GameModel.AddDeck(new QuasaRelCard(23, 1));
        Assert.AreEqual(0, GameModel.EnemyHandCount());
        Assert.AreEqual(1, GameModel.EnemyDeckCount());
        QuasaRelCard wothef = new QuasaRelCard(167, 1);
        GameModel.AddItem(wothef);
        GameModel.AddItem(testCard);
        testCard.durability = 1;
        GameModel.Attack(hero, GameModel.GetEnemyAlly(0));
        GameModel.Update(10f);
        Assert.AreEqual(29, enemyHero.curHealth);
        Assert.True(GameModel.RemovedContains(testAlly));
        Assert.False(GameModel.GraveyardContains(testAlly));
        Assert.AreEqual(1, GameModel.EnemyHandCount());
        Assert.AreEqual(0, GameModel.EnemyDeckCount());
    }

    [Test()]
    public void TestWithMindControl(){
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);
        GameModel.AddItem(testCard);
        QuasaRelCard testAlly = new QuasaRelCard(21);
        GameModel.AddAlly(testAlly);
        testAlly.maxHealth = 100;
        testAlly.curHealth = 100;
        QuasaRelCard mindControl = new QuasaRelCard(126, 1);
        GameModel.AddDeck(mindControl);
        GameModel.EndTurn();
        mindControl.SetTarget(testAlly);
        mindControl.OnCast();
        testAlly.Update(2);
        Assert.True(GameModel.GraveyardContains(testAlly));
        Assert.False(GameModel.RemovedContains(testAlly));
        Assert.AreEqual(hero.maxHealth-3, hero.curHealth);
        Assert.AreEqual(enemyHero.maxHealth, enemyHero.curHealth);
    }

    [Test()]
    public void TestDefense(){
        QuasaRelCard hero = new QuasaRelCard(1);
        GameModel.SetHero(hero);
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);
        QuasaRelCard testAlly = new QuasaRelCard(25, 1);
        GameModel.AddAlly(testAlly);
        GameModel.AddItem(testCard);
        GameModel.AddDeck(new QuasaRelCard(22, 1));

        GameModel.EndTurn();
        GameModel.Attack(GameModel.GetAlly(0), hero);
        GameModel.Update(2);
        Assert.False(GameModel.GraveyardContains(testAlly));
        Assert.True(GameModel.RemovedContains(testAlly));
        Assert.AreEqual(29, enemyHero.curHealth);
        Assert.AreEqual(hero.maxHealth-testAlly.attack, hero.curHealth);
    }
}
