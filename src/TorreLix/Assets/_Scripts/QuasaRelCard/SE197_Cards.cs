/// <summary>
/// Defines the Uprooted Tree, a rare weapon whose only rule is that armor may not reduce the damage
/// it deals, with a test for card number 197 that puts card 169 on the enemy side.
/// </summary>
public class UprootedTree : SpecificCard {
    public UprootedTree() {
    }

    public override void Init() {
        parent.cardName = "Uprooted Tree";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.ShadowWhite | UsableBy.Druid;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 4;
        parent.attack = 1;
        parent.durability = 4;
    }

    public override bool ArmorCanReduceWeaponDamage() {
        return false;
    }
}

public class UprootedTree_Test : SharpUnit.TestCase {
    private QuasaRelCard testCard;
    private static int CARD_NUMBER = 197;

    public UprootedTree_Test() {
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
    public void TestReduceDamage() {
        QuasaRelCard hero1 = new QuasaRelCard(1);
        GameModel.SetHero(hero1);
        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);
        GameModel.AddItem(testCard);
        QuasaRelCard item2 = new QuasaRelCard(169, 1);
        GameModel.AddItem(item2);

        // Both the hero's attack and its counter when the enemy hero attacks are expected to take
        // exactly the weapon's attack of 1 off the enemy hero while card 169 is in play.
        GameModel.Attack(hero1, hero2);
        SharpUnit.Assert.AreEqual(hero2.maxHealth - testCard.attack, hero2.curHealth);

        // Resets the enemy hero's health so that the second check starts from full.
        hero2.curHealth = hero2.maxHealth;

        GameModel.Attack(hero2, hero1);
        SharpUnit.Assert.AreEqual(hero2.maxHealth - testCard.attack, hero2.curHealth);
    }
}
