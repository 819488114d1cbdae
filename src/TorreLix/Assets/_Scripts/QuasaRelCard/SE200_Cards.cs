/// <summary>
/// Defines the Dagger of Unmaking, an epic rogue and mage weapon with cost 5, attack 1 and
/// durability 4 and no overridden behaviour, plus tests for card number 200. The tests expect a hit
/// with it to send an enemy ally back to its owner's hand. With seven cards already in that hand,
/// they expect the ally to stay on the board.
/// </summary>
public class DaggerOfUnmaking : SpecificCard {
    public DaggerOfUnmaking() {
    }

    public override void Init() {
        parent.cardName = "Dagger of Unmaking";
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Rogue | UsableBy.Mage;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 5;
        parent.attack = 1;
        parent.durability = 4;
    }
}

public class DaggerOfUnmaking_Test : SharpUnit.TestCase {
    private QuasaRelCard testCard;
    private static int CARD_NUMBER = 200;

    public DaggerOfUnmaking_Test() {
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
    public void TestReturnToHand() {
        QuasaRelCard hero1 = new QuasaRelCard(1);
        QuasaRelCard ally2 = new QuasaRelCard(21, 1);

        GameModel.SetHero(hero1);
        GameModel.AddAlly(ally2);
        GameModel.AddItem(testCard);

        SharpUnit.Assert.AreEqual(0, GameModel.EnemyHandCount());
        SharpUnit.Assert.AreEqual(1, GameModel.EnemyAlliesCount());
        // With an empty enemy hand the hit moves the ally off the board: enemy allies go from 1 to
        // 0 and the enemy hand from 0 to 1, holding that same card.
        GameModel.Attack(hero1, ally2);
        SharpUnit.Assert.AreEqual(0, GameModel.EnemyAlliesCount());
        SharpUnit.Assert.AreEqual(1, GameModel.EnemyHandCount());
        SharpUnit.Assert.True(GameModel.EnemyHandContains(ally2));
    }

    [SharpUnit.Test]
    public void TestNotReturnToHand() {
        QuasaRelCard hero1 = new QuasaRelCard(1);
        QuasaRelCard ally2 = new QuasaRelCard(21, 1);

        GameModel.SetHero(hero1);
        GameModel.AddAlly(ally2);
        GameModel.AddItem(testCard);
        // Seven cards added with side 1 fill the enemy hand, and the hit then leaves the ally
        // where it is and the hand count at 7.
        GameModel.AddHand(new QuasaRelCard(21, 1));
        GameModel.AddHand(new QuasaRelCard(21, 1));
        GameModel.AddHand(new QuasaRelCard(21, 1));
        GameModel.AddHand(new QuasaRelCard(21, 1));
        GameModel.AddHand(new QuasaRelCard(21, 1));
        GameModel.AddHand(new QuasaRelCard(21, 1));
        GameModel.AddHand(new QuasaRelCard(21, 1));

        SharpUnit.Assert.AreEqual(7, GameModel.EnemyHandCount());
        SharpUnit.Assert.AreEqual(1, GameModel.EnemyAlliesCount());
        GameModel.Attack(hero1, ally2);
        SharpUnit.Assert.AreEqual(1, GameModel.EnemyAlliesCount());
        SharpUnit.Assert.AreEqual(7, GameModel.EnemyHandCount());
    }
}
