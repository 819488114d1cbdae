/// <summary>
/// Defines the Ghostmaker weapon, which raises an ally from its owner's graveyard when the owner's
/// hero damages the enemy hero in combat, and tests for card number 195. OnDamage receives the
/// damaged card and damage info and filters down to that one case. It then makes the owner's side
/// current and takes the graveyard ally with the highest index. If that ally can be cast, it goes
/// straight onto the board as a 1-health ally marked as already summoned. The tests cover a raise,
/// a graveyard whose cards stay put, the opponent's turn, play alongside card 146, and unique
/// allies.
/// </summary>
public class Ghostmaker : SpecificCard {
    public Ghostmaker() {
    }

    public override void Init() {
        parent.cardName = "Ghostmaker";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Shaman | UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 6;
        parent.attack = 1;
        parent.durability = 3;
    }

    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
        // The guards below return early unless the damage came from this weapon owner's hero,
        // combat is in progress, and the damaged card is a hero other than that owner's hero.
        if (di.source != GameModel.GetHero(parent.ownerSide)) {
            return;
        }
        if (!GameModel.gameData.inCombat) {
            return;
        }
        if (damagedCard.cardType != CardTypeEnum.Hero) {
            return;
        }
        if (damagedCard == GameModel.GetHero(parent.ownerSide)) {
            return;
        }

        // The current side is saved here and restored at the end, so the side-less graveyard and
        // ally calls below run with the owner's side current; the restore runs whether or not an
        // ally was raised.
        int curSide = GameModel.CurSide();
        GameModel.SetCurSide(parent.ownerSide);
        QuasaRelCard target = null;
        // Scans from the last index down and stops at the first ally, skipping other card types;
        // with cards 162 then 25 added as in the test, index 1 is checked first.
        for (int i = GameModel.GraveyardCount() - 1; i >= 0; i--) {
            if (GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally) {
                target = GameModel.GetGraveyard(i);
                break;
            }
        }
        // If that ally fails CanCast, nothing is raised and no earlier ally is tried; the
        // unique-allies test expects a second copy of an ally already on the board to stay in the
        // graveyard this way.
        if (target != null && target.CanCast()) {
            GameModel.RemoveGraveyard(target, true);
            // Marking it summoned and setting max, base and current health to 1 brings it back as
            // a 1-health ally, and UpdateAttack refreshes its attack once it is on the board.
            target.summonedAlready = true;
            target.maxHealth = 1;
            target.baseHealth = 1;
            target.curHealth = 1;
            GameModel.AddAllyWithoutSummoning(target);
            target.UpdateAttack();
        }

        GameModel.SetCurSide(curSide);
    }
}

public class Ghostmaker_Test : SharpUnit.TestCase {
    private QuasaRelCard testCard;
    private static int CARD_NUMBER = 195;

    public Ghostmaker_Test() {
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
    public void TestReturnAllyFromGraveYardToAlly() {
        QuasaRelCard hero1 = new QuasaRelCard(1);
        GameModel.SetHero(hero1);
        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);

        GameModel.AddAlly(new QuasaRelCard(21, 1));
        GameModel.AddAlly(new QuasaRelCard(21));
        GameModel.AddGraveyard(new QuasaRelCard(162));

        QuasaRelCard ally = new QuasaRelCard(25);
        GameModel.AddGraveyard(ally);
        GameModel.AddItem(testCard);

        int alliesCountEasy = GameModel.AlliesCount();
        int graveyardCountEasy = GameModel.GraveyardCount();
        GameModel.Attack(hero1, hero2);
        SharpUnit.Assert.AreEqual(alliesCountEasy + 1, GameModel.AlliesCount());
        SharpUnit.Assert.AreEqual(graveyardCountEasy - 1, GameModel.GraveyardCount());
        SharpUnit.Assert.True(GameModel.AlliesContains(ally));
        SharpUnit.Assert.False(GameModel.GraveyardContains(ally));
        // The raised ally is expected to count as exhausted right after it returns.
        SharpUnit.Assert.True(ally.isEffectivelyExhausted());

        // A second hit on the enemy hero leaves both counts at their values after the first raise,
        // so nothing more comes back from a graveyard still holding card 162.
        GameModel.Attack(hero1, hero2);
        SharpUnit.Assert.AreEqual(alliesCountEasy + 1, GameModel.AlliesCount());
        SharpUnit.Assert.AreEqual(graveyardCountEasy - 1, GameModel.GraveyardCount());
    }

    [SharpUnit.Test]
    public void TestNoReturnAllyFromGraveYardToAlly() {
        QuasaRelCard hero1 = new QuasaRelCard(1);
        GameModel.SetHero(hero1);
        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);

        GameModel.AddAlly(new QuasaRelCard(21, 1));
        GameModel.AddAlly(new QuasaRelCard(21));
        GameModel.AddGraveyard(new QuasaRelCard(163));
        GameModel.AddGraveyard(new QuasaRelCard(162));

        GameModel.AddItem(testCard);

        int alliesCountEasy = GameModel.AlliesCount();
        int graveyardCountEasy = GameModel.GraveyardCount();
        SharpUnit.Assert.AreEqual(alliesCountEasy, GameModel.AlliesCount());
        GameModel.Attack(hero1, hero2);
        SharpUnit.Assert.AreEqual(alliesCountEasy, GameModel.AlliesCount());
        SharpUnit.Assert.AreEqual(graveyardCountEasy, GameModel.GraveyardCount());
    }

    [SharpUnit.Test]
    public void TestWhenOpponentsTurn() {
        QuasaRelCard hero1 = new QuasaRelCard(1);
        GameModel.SetHero(hero1);
        GameModel.AddItem(testCard);

        QuasaRelCard ally = new QuasaRelCard(25);
        GameModel.AddGraveyard(ally);

        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);
        QuasaRelCard items2 = new QuasaRelCard(191, 1);
        GameModel.AddItem(items2);

        GameModel.EndTurn();
        GameModel.Attack(hero2, hero1);
        GameModel.EndTurn();

        SharpUnit.Assert.AreEqual(1, GameModel.AlliesCount());
        SharpUnit.Assert.True(GameModel.AlliesContains(ally));
        SharpUnit.Assert.True(ally.isEffectivelyExhausted());
    }

    [SharpUnit.Test]
    public void TestWithBloodstainedAltar() {
        QuasaRelCard hero1 = new QuasaRelCard(1);
        GameModel.SetHero(hero1);
        GameModel.AddItem(testCard);

        QuasaRelCard ally1 = new QuasaRelCard(21);
        GameModel.AddGraveyard(ally1);

        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);
        QuasaRelCard items2 = new QuasaRelCard(191, 1);
        GameModel.AddItem(items2);

        QuasaRelCard items1 = new QuasaRelCard(146);
        GameModel.AddItem(items1);

        // The raised ally's attack is expected to equal its value from before the raise while card
        // 146 is in play.
        int origAttack = ally1.attack;

        GameModel.Attack(hero1, hero2);
        SharpUnit.Assert.True(GameModel.AlliesContains(ally1));
        SharpUnit.Assert.AreEqual(origAttack, ally1.attack);
    }

    [SharpUnit.Test]
    public void TestUniqueAllies() {
        QuasaRelCard hero1 = new QuasaRelCard(1);
        GameModel.SetHero(hero1);
        GameModel.AddItem(testCard);

        QuasaRelCard ally1 = new QuasaRelCard(32);
        GameModel.AddAlly(ally1);

        QuasaRelCard ally2 = new QuasaRelCard(32);
        GameModel.AddGraveyard(ally2);

        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);

        GameModel.Attack(hero1, hero2);
        SharpUnit.Assert.AreEqual(1, GameModel.AlliesCount());
        SharpUnit.Assert.True(GameModel.GraveyardContains(ally2));
    }
}
