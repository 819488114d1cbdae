/// <summary>
/// Defines the Golden Katar, a rare Twilight Union weapon with cost 5, attack 2 and durability 2
/// and no behaviour beyond these values, along with tests for card number 194. The tests expect
/// durability to drop by one when the equipped hero attacks an ally. They expect no drop when an
/// enemy ally attacks the hero.
/// </summary>
public class GoldenKatar : SpecificCard {
    public GoldenKatar() {
    }

    public override void Init() {
        parent.cardName = "Golden Katar";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.TwilightUnion;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 5;
        parent.attack = 2;
        parent.durability = 2;
    }
}

public class GoldenKatar_Test : SharpUnit.TestCase {
    private QuasaRelCard testCard;
    private static int CARD_NUMBER = 194;

    public GoldenKatar_Test() {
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
    public void TestDonotReduceDurabilityWhenDefend() {
        QuasaRelCard hero1 = new QuasaRelCard(2);
        QuasaRelCard ally2 = new QuasaRelCard(21, 1);

        GameModel.SetHero(hero1);
        GameModel.AddItem(testCard);
        GameModel.AddAlly(ally2);

        SharpUnit.Assert.AreEqual(2, testCard.durability);
        // The enemy ally attacks the hero here, so the weapon is only defending and its durability
        // is expected to stay at 2.
        GameModel.Attack(ally2, hero1);
        SharpUnit.Assert.AreEqual(2, testCard.durability);
        // Only the hero's own attack uses up the weapon, taking durability from 2 to 1.
        GameModel.Attack(hero1, ally2);
        SharpUnit.Assert.AreEqual(1, testCard.durability);
    }

    [SharpUnit.Test]
    public void TestReduceDurabilityWhenAttack() {
        QuasaRelCard hero1 = new QuasaRelCard(2);
        QuasaRelCard ally2 = new QuasaRelCard(21, 1);

        GameModel.SetHero(hero1);
        GameModel.AddItem(testCard);
        GameModel.AddAlly(ally2);

        SharpUnit.Assert.AreEqual(2, testCard.durability);
        GameModel.Attack(hero1, ally2);
        SharpUnit.Assert.AreEqual(1, testCard.durability);
    }
}
