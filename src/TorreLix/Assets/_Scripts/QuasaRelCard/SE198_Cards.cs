/// <summary>
/// Defines Anklebreaker, a rare rogue weapon that weakens and disables the allies it hits, and
/// tests for card number 198. OnAttackDamage acts only when the attacker's weapon is this card and
/// the target is an ally. The target then loses one base attack, never going below zero, has its
/// attack recomputed, and is disabled with an argument of 1. The tests cover a normal hit, no
/// effect without the weapon, repeated hits down to zero attack, and how long the disable lasts
/// after attacking and after defending.
/// </summary>
public class Anklebreaker : SpecificCard {
    public Anklebreaker() {
    }

    public override void Init() {
        parent.cardName = "Anklebreaker";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 5;
        parent.attack = 2;
        parent.durability = 4;
    }

    public override void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target) {
        // Comparing the attacker's weapon with this card limits the effect to hits made with it;
        // the last test expects it to trigger as well when the enemy ally attacks the equipped
        // hero.
        if (GameModel.GetWeapon(attacker) == parent && target.cardType == CardTypeEnum.Ally) {
            // The floor keeps base attack at zero or above: an ally at 3 goes 3, 2, 1, 0 and then
            // stays at 0.
            if (target.baseAttack > 0) {
                target.baseAttack--;
            }
            // UpdateAttack runs even when base attack was already 0, and the ally is disabled on
            // every such hit.
            target.UpdateAttack();
            target.Disable(1);
        }
    }
}

public class Anklebreaker_Test : SharpUnit.TestCase {
    private QuasaRelCard testCard;
    private static int CARD_NUMBER = 198;

    public Anklebreaker_Test() {
    }

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER);
    }

    public override void TearDown() {
    }

    [SharpUnit.Test]
    public void TestSetup() {
        SharpUnit.Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [SharpUnit.Test]
    public void TestTargetAllyReduceAttack() {
        QuasaRelCard hero1 = new QuasaRelCard(1);
        QuasaRelCard ally2 = new QuasaRelCard(21, 1);

        GameModel.SetHero(hero1);
        GameModel.AddItem(testCard);
        GameModel.AddAlly(ally2);

        SharpUnit.Assert.AreEqual(3, ally2.attack);
        GameModel.Attack(hero1, ally2);
        SharpUnit.Assert.AreEqual(2, ally2.attack);
    }

    [SharpUnit.Test]
    public void TestTargetAllyNotReduceAttack() {
        QuasaRelCard hero1 = new QuasaRelCard(1);
        QuasaRelCard ally2 = new QuasaRelCard(21, 1);

        GameModel.SetHero(hero1);
        GameModel.AddAlly(ally2);

        SharpUnit.Assert.AreEqual(3, ally2.attack);
        GameModel.Attack(hero1, ally2);
        SharpUnit.Assert.AreEqual(3, ally2.attack);
    }

    [SharpUnit.Test]
    public void TestAttackAlot() {
        QuasaRelCard hero1 = new QuasaRelCard(1);
        QuasaRelCard ally2 = new QuasaRelCard(21, 1);

        GameModel.SetHero(hero1);
        GameModel.AddAlly(ally2);
        GameModel.AddItem(testCard);

        // Raised durability and health let the same ally take four hits without the weapon
        // breaking or the ally dying.
        testCard.durability = 10;
        ally2.curHealth = 20;

        SharpUnit.Assert.AreEqual(3, ally2.attack);
        GameModel.Attack(hero1, ally2);
        SharpUnit.Assert.AreEqual(2, ally2.attack);
        GameModel.Attack(hero1, ally2);
        SharpUnit.Assert.AreEqual(1, ally2.attack);
        GameModel.Attack(hero1, ally2);
        SharpUnit.Assert.AreEqual(0, ally2.attack);
        GameModel.Attack(hero1, ally2);
        SharpUnit.Assert.AreEqual(0, ally2.attack);
    }

    [SharpUnit.Test]
    public void TestDisabled() {
        QuasaRelCard hero1 = new QuasaRelCard(1);
        QuasaRelCard ally2 = new QuasaRelCard(21, 1);

        GameModel.SetHero(hero1);
        GameModel.AddItem(testCard);
        GameModel.AddAlly(ally2);

        SharpUnit.Assert.AreEqual(3, ally2.attack);
        GameModel.Attack(hero1, ally2);
        SharpUnit.Assert.AreEqual(2, ally2.attack);
        SharpUnit.Assert.True(ally2.IsDisabled());
        // After the hit the ally stays disabled through one EndTurn and is expected to be free
        // again after three.
        GameModel.EndTurn();
        SharpUnit.Assert.True(ally2.IsDisabled());
        GameModel.EndTurn();
        GameModel.EndTurn();
        SharpUnit.Assert.False(ally2.IsDisabled());
    }

    [SharpUnit.Test]
    public void TestDisabledWhenDefending() {
        QuasaRelCard hero1 = new QuasaRelCard(1);
        QuasaRelCard ally2 = new QuasaRelCard(21, 1);

        GameModel.SetHero(hero1);
        GameModel.AddItem(testCard);
        GameModel.AddAlly(ally2);

        SharpUnit.Assert.AreEqual(3, ally2.attack);
        // Passing the turn first lets the enemy ally attack; the disable still holds after two
        // more EndTurn calls and ends after four.
        GameModel.EndTurn();
        GameModel.Attack(ally2, hero1);
        SharpUnit.Assert.AreEqual(2, ally2.attack);
        SharpUnit.Assert.True(ally2.IsDisabled());
        GameModel.EndTurn();
        GameModel.EndTurn();
        SharpUnit.Assert.True(ally2.IsDisabled());
        GameModel.EndTurn();
        GameModel.EndTurn();
        SharpUnit.Assert.False(ally2.IsDisabled());
    }
}
