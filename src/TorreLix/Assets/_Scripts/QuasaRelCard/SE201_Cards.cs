/// <summary>
/// Defines the Corrupted Angel, a legendary neutral ally whose CheckCanGenerateShadowEnergy returns
/// false for every card passed in. It also has a test for card number 201 that compares the heroes'
/// shadow energy across turn ends before and after the angel joins.
/// </summary>
public class CorruptedAngel : SpecificCard {
    public CorruptedAngel() {
    }

    public override void Init() {
        parent.cardName = "Corrupted Angel";
        parent.rarity = RarityEnum.Legendary;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 5;
        parent.attack = 3;
        parent.maxHealth = 6;
    }

    public override bool CheckCanGenerateShadowEnergy(QuasaRelCard check) {
        return false;
    }
}

public class CorruptedAngel_Test : SharpUnit.TestCase {
    private QuasaRelCard testCard;
    public CorruptedAngel_Test() {
    }

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(201);
    }

    public override void TearDown() {
    }

    [SharpUnit.Test]
    public void TestAbility() {
        QuasaRelCard hero1 = new QuasaRelCard(1);
        GameModel.SetHero(hero1);
        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);

        GameModel.EndTurn();
        SharpUnit.Assert.AreEqual(1, hero2.shadowEnergy);
        GameModel.EndTurn();
        SharpUnit.Assert.AreEqual(1, hero1.shadowEnergy);

        // Each hero is expected to hold 1 shadow energy after the end of a turn, both before and
        // after the angel is added.
        GameModel.AddAlly(testCard);
        GameModel.EndTurn();
        SharpUnit.Assert.AreEqual(1, hero2.shadowEnergy);
        GameModel.EndTurn();
        SharpUnit.Assert.AreEqual(1, hero1.shadowEnergy);
    }
}
