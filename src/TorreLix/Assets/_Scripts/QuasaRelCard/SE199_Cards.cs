/// <summary>
/// Defines Fangs of the Predator, an epic weapon with the Fangs attack type, and a test for card
/// number 199. When the owner's hero deals lethal combat damage to an enemy ally, OnDamage gives
/// each Valnotec-subtype ally on the owner's side one point of attack until the end of the turn.
/// </summary>
public class FangsOfThePredator : SpecificCard {
    public FangsOfThePredator() {
    }

    public override void Init() {
        parent.cardName = "Fangs of the Predator";
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Valnotec;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 5;
        parent.attack = 2;
        parent.durability = 4;
        parent.attackType = AttackTypeEnum.Fangs;
    }

    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
        if (di.source != GameModel.GetHero(parent.ownerSide)) {
            return;
        }
        // Damage equal to or above current health passes, so 1 damage on a 1-health ally triggers
        // the effect, while 1 damage on a 2-health ally returns here.
        if (di.damage < damagedCard.curHealth) { // damage kills
            return;
        }
        if (!GameModel.gameData.inCombat) {
            return;
        }
        if (damagedCard.cardType != CardTypeEnum.Ally) {
            return;
        }
        if (damagedCard.ownerSide == parent.ownerSide) {
            return;
        }
        // Raises attackBonusEndTurn rather than base attack and calls UpdateAttack so the shown
        // attack includes the bonus at once; allies of other subtypes are skipped.
        for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
            QuasaRelCard targettedCard = GameModel.GetAlly(parent.ownerSide, i);
            if (targettedCard.cardSubType == CardSubTypeEnum.Valnotec) {
                targettedCard.attackBonusEndTurn++;
                targettedCard.UpdateAttack();
            }
        }
    }
}

public class FangsOfThePredator_Test : SharpUnit.TestCase {
    private QuasaRelCard testCard;
    private static int CARD_NUMBER = 199;

    public FangsOfThePredator_Test() {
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
    public void TestIncreaseAttack() {
        QuasaRelCard hero1 = new QuasaRelCard(1);
        GameModel.SetHero(hero1);
        GameModel.AddItem(testCard);

        QuasaRelCard hero2 = new QuasaRelCard(21, 1);
        hero2.curHealth = 1;
        GameModel.AddAlly(hero2);

        QuasaRelCard ally1 = new QuasaRelCard(21);
        GameModel.AddAlly(ally1);

        QuasaRelCard valnotec = new QuasaRelCard(49);
        GameModel.AddAlly(valnotec);

        GameModel.Attack(hero1, hero2);
        // The Valnotec ally is expected at base attack plus 1 after the kill, and the other ally
        // is expected unchanged.
        SharpUnit.Assert.AreEqual(valnotec.baseAttack + 1, valnotec.attack);
        SharpUnit.Assert.AreEqual(ally1.baseAttack, ally1.attack);
        // After EndTurn the bonus is expected to be gone, leaving attack equal to base attack.
        GameModel.EndTurn();
        SharpUnit.Assert.AreEqual(valnotec.baseAttack, valnotec.attack);
    }
}
