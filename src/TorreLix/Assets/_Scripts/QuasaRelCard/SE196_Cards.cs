/// <summary>
/// Defines the Old Iron Dagger, an uncommon Twilight Union weapon whose only rule adds 1 damage
/// when it is the card checked for a defend-damage increase, with a test for card number 196.
/// </summary>
public class OldIronDagger : SpecificCard {
    public OldIronDagger() {
    }

    public override void Init() {
        parent.cardName = "Old Iron Dagger";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.TwilightUnion;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 3;
        parent.attack = 1;
        parent.durability = 2;
    }

    public override int GetDefendDamageIncrease(QuasaRelCard check, int dmg) {
        // Returns 1 only when asked about this dagger itself and 0 for any other card, whatever
        // dmg is.
        if (check != parent) {
            return 0;
        }
        return 1;
    }
}

public class OldIronDagger_Test : SharpUnit.TestCase {
    private QuasaRelCard testCard;
    private static int CARD_NUMBER = 196;

    public OldIronDagger_Test() {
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
    public void TestDefendOneAlly() {
        QuasaRelCard hero1 = new QuasaRelCard(4);
        QuasaRelCard ally2 = new QuasaRelCard(21, 1);

        GameModel.SetHero(hero1);
        GameModel.AddItem(testCard);
        GameModel.AddAlly(ally2);

        SharpUnit.Assert.AreEqual(4, ally2.curHealth);
        // Defending against the 4-health ally hits it for 2, the dagger's 1 attack plus 1, leaving
        // 2; the hero's own attack then deals just 1, leaving 1.
        GameModel.Attack(ally2, hero1);
        SharpUnit.Assert.AreEqual(2, ally2.curHealth);
        GameModel.Attack(hero1, ally2);
        SharpUnit.Assert.AreEqual(1, ally2.curHealth);
    }
}
