/// <summary>
/// Defines a rare priest weapon whose ability costs 1 and draws one card for its owner while the
/// hand is below the maximum size, plus tests for card number 193. The AI scoring first checks
/// whether the card is already among the items. If it is, acting scores high only while the hand is
/// short and the deck is deep. Otherwise scoring goes to the hero-item rule. The test builds a hand
/// of five, uses the ability twice with the exhausted flag cleared in between, and expects it to be
/// refused once the hand reaches seven.
/// </summary>
public class WizentsStaff : SpecificCard {
    public WizentsStaff() {
    }

    public override void Init() {
        parent.cardName = "Wizent's Staff";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 4;
        parent.attack = 1;
        parent.durability = 4;

        parent.usesShadowEnergy = true;
    }

    public override float AI_ActionScore() {
        if (GameModel.ItemsContains(parent)) {
            // Both bounds are strict: hand 5 with deck 11 scores 100, while hand 6 or deck 10
            // scores -100.
            if (GameModel.HandCount() < 6 && GameModel.DeckCount() > 10) {
                return 100;
            } else {
                return -100;
            }
        } else {
            return AI_ActionScoreHeroItem();
        }
    }

    public override int AbilityCost() {
        return 1;
    }
    public override bool CanUseAbility() {
        // The hand is read without a side argument, while the draw below goes to the owner's side.
        return GameModel.HandCount() < GameModel.MaxHandSize();
    }
    public override void OnUseAbility() {
        GameModel.Draw(parent.ownerSide);
    }
}

public class WizentsStaff_Test : SharpUnit.TestCase {
    private QuasaRelCard testCard;
    private static int CARD_NUMBER = 193;

    public WizentsStaff_Test() {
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
    public void TestUseAbility() {
        QuasaRelCard hero1 = new QuasaRelCard(1);
        GameModel.SetHero(hero1);
        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);

        GameModel.AddDeck(new QuasaRelCard(76));
        GameModel.AddDeck(new QuasaRelCard(76));
        GameModel.AddDeck(new QuasaRelCard(76));
        GameModel.AddDeck(new QuasaRelCard(76));
        GameModel.AddDeck(new QuasaRelCard(76));
        GameModel.AddDeck(new QuasaRelCard(76));
        GameModel.AddDeck(new QuasaRelCard(76));
        GameModel.AddDeck(new QuasaRelCard(76));
        GameModel.AddDeck(new QuasaRelCard(76));
        GameModel.Draw(GameModel.CurSide());

        GameModel.Draw(GameModel.CurSide());
        GameModel.Draw(GameModel.CurSide());
        GameModel.Draw(GameModel.CurSide());
        GameModel.Draw(GameModel.CurSide());

        GameModel.AddItem(testCard);
        hero1.shadowEnergy = 15;

        SharpUnit.Assert.True(testCard.CanUseAbility());
        testCard.OnUseAbility();
        SharpUnit.Assert.AreEqual(6, GameModel.HandCount());

        // Re-enables the ability so that a second use in the same turn can be checked.
        testCard.SetAbilityExhausted(false);

        SharpUnit.Assert.True(testCard.CanUseAbility());
        testCard.OnUseAbility();
        SharpUnit.Assert.AreEqual(7, GameModel.HandCount());

        SharpUnit.Assert.False(testCard.CanUseAbility());
    }
}
