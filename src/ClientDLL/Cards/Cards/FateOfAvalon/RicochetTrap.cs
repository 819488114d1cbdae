/*
 * Ricochet Trap is a face-down hunter trap item. It fires when an opposing card attacks the owning
 * side's hero, and it aborts that combat. The attacker then takes damage from itself: an ally
 * takes its own attack, and a hero takes its weapon's attack minus GetAttackDamageReduction. The
 * attacker is then disabled, the trap damages itself into the graveyard and reports the trigger.
 * It does nothing while a trap has already triggered or while GameModel is simulating.
 */
using SharpUnit;

public class RicochetTrap : SpecificCard {
    public RicochetTrap() {
    }

    public override void Init() {
        this.parent.cardName = "Ricochet Trap";
        this.parent.rarity = RarityEnum.Common;
        this.parent.usableBy = UsableBy.Hunter;
        this.parent.cardType = CardTypeEnum.Item;
        this.parent.cardSubType = CardSubTypeEnum.Trap;
        this.parent.castCost = 3;
        this.parent.isPlayedFaceDown = true;
    }

    public override void OnCast() {
        GameModel.AddItem(this.parent, null);
    }

    public override void OnAttackBy(QuasaRelCard attacker, QuasaRelCard target) {
        if (GameModel.gameData.trapTriggered) {
            return;
        }
        if (target != GameModel.GetHero(this.parent.ownerSide)) {
            return;
        }
        if (attacker.ownerSide == this.parent.ownerSide) {
            return;
        }
        // The trap does not fire during simulation, so simulated attacks never use it up.
        if (GameModel.isSimulating) {
            return;
        }
        // Combat is aborted before any damage is dealt, so the hero takes no hit. Both tests
        // expect hero1 to stay at 30.
        GameModel.gameData.abortCombat = true;
        MoveCameraToEnemy();
        if (attacker.cardType == CardTypeEnum.Ally) {
            // The attacker is passed as its own damage source. An ally with attack 4, as in
            // TestWithAllyWarBanner, takes 4 damage and ends in the graveyard.
            attacker.Damage(attacker.attack, 2.0f, attacker, false, false);
        } else if (GameModel.GetWeapon(attacker) != null) {
            int attack = GameModel.GetWeapon(attacker).attack;
            attack -= GameModel.GetAttackDamageReduction(attacker, attack);
            attacker.Damage(attack, 2.0f, attacker, false, false);
        }
        attacker.Disable(1);
        // The damage of 99 sends the trap itself to the graveyard, which both tests assert.
        this.parent.Damage(99);
        GameModel.TriggerTrap(this.parent);
        // Returns the camera to the overall view after MoveCameraToEnemy above.
        MoveCameraToAll();
    }
}

public class RicochetTrap_Test : SharpUnit.TestCase {

    QuasaRelCard testCard;

    public RicochetTrap_Test() {
    }

    public override void SetUp() {
        GameModel.model = new GameModel();
        this.testCard = new QuasaRelCard(83, CardSet.Fates, 0);
        GameModel.AddHand(this.testCard);
    }

    public override void TearDown() {
    }

    [SharpUnit.Test]
    public void TestWithAllyWarBanner() {
        QuasaRelCard hero1 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero1);
        GameModel.SetHero(new QuasaRelCard(1, 1));
        GameModel.Cast(this.testCard);
        GameModel.EndTurn();
        GameModel.AddItem(new QuasaRelCard(77, 1));
        QuasaRelCard card = new QuasaRelCard(21, 1);
        GameModel.AddHand(card);
        GameModel.Cast(card);
        GameModel.AddItem(new QuasaRelCard(63, 1));
        card.UpdateAttack();
        Assert.True(card.CanAttack());
        // The two items added around the cast should raise the ally's attack to 4 after
        // UpdateAttack.
        Assert.AreEqual(4, card.attack);
        GameModel.Attack(card, hero1);
        GameModel.Update(10.0f);
        Assert.True(GameModel.GraveyardContains(this.testCard));
        Assert.True(GameModel.GraveyardContains(card));
        Assert.AreEqual(30, hero1.curHealth);
    }

    [SharpUnit.Test]
    public void TestWithHeroReserveWeaponJewelersDream() {
        QuasaRelCard hero1 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero1);
        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);
        GameModel.AddDeck(new QuasaRelCard(22, 1));
        GameModel.Cast(this.testCard);
        GameModel.EndTurn();
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddItem(new QuasaRelCard(62, 1));
        QuasaRelCard testCard = new QuasaRelCard(184, 1);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        GameModel.AddItem(new QuasaRelCard(161, 1));
        Assert.AreEqual(1, GameModel.availableMana);
        Assert.True(hero2.CanAttack());
        GameModel.Attack(hero2, hero1);
        GameModel.Update(10.0f);
        Assert.True(GameModel.GraveyardContains(this.testCard));
        Assert.AreEqual(30, hero1.curHealth);
        // hero2 is hit by its own weapon and should end at 28, disabled, while hero1 is unchanged.
        Assert.AreEqual(28, hero2.curHealth);
        Assert.True(hero2.IsDisabled());
        Assert.AreEqual(4, testCard.durability);
        Assert.AreEqual(3, GameModel.availableMana);
    }

}
