/*
 * Phoenix Urigon is a mage ally that returns to play after being destroyed, as long as it was not
 * on fire. It comes back on fire with +1 base attack, +1 health and a Fire attack type.
 * OnDestroyed sets returnToPlay. OnEnterGraveyard moves the card from the graveyard back among
 * allies without summoning and stores it in the static cardToReturnToPlay. OnRevived matches that
 * static field before applying the buffs. Because a revived copy is on fire, a second destruction
 * leaves it in the graveyard.
 */
using SharpUnit;

public class PhoenixUrigon : SpecificCard {

    /// <summary>
    /// The field is static, so it is shared by every PhoenixUrigon instance and passes the card
    /// from OnEnterGraveyard to OnRevived.
    /// </summary>
    static QuasaRelCard cardToReturnToPlay = null;

    private bool returnToPlay;
    private bool wasRevivedLastTurn;

    public PhoenixUrigon() {
    }

    public override void Init() {
        this.parent.cardName = "Phoenix Urigon";
        this.parent.rarity = RarityEnum.Rare;
        this.parent.usableBy = UsableBy.Mage;
        this.parent.cardType = CardTypeEnum.Ally;
        this.parent.castCost = 4;
        this.parent.attack = 2;
        this.parent.maxHealth = 4;
        this.parent.attackType = AttackTypeEnum.Claw;
        this.returnToPlay = false;
    }

    public override void OnDestroyed(QuasaRelCard card) {
        if (card != parent) {
            return;
        }
        if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
            return;
        }
        // A copy that is already on fire, whether it was revived before or set on fire some other
        // way, is not returned. TestNoAbility covers this case.
        if (parent.isOnFire) {
            this.returnToPlay = false;
        } else {
            this.returnToPlay = true;
        }
    }

    public override void OnEnterGraveyard(QuasaRelCard check) {
        if (check != this.parent) {
            return;
        }
        if (returnToPlay) {
            if (GameModel.GraveyardContains(check)) {
                check.RemoveAttachCards(-1);
                GameModel.RemoveGraveyard(check, true);
                GameModel.AddAllyWithoutSummoning(check);
                check.revived = true;
                check.revivedBy = this.parent;
                cardToReturnToPlay = check;
                returnToPlay = false;
            } else {
                returnToPlay = false;
            }
        }
    }

    private void ReviveUrigon() {
        parent.SetOnFire(parent);
        this.parent.GainBaseAttack(1);
        this.parent.GainHealth(1);
        // This flag makes the card ready again at the next turn start or turn end, whichever comes
        // first, and that hook then clears it.
        this.wasRevivedLastTurn = true;
    }

    public override void OnRevived() {
        if (cardToReturnToPlay != this.parent) {
            return;
        }
        cardToReturnToPlay = null;
        this.ReviveUrigon();
    }

    public override bool CanUseAbility() {
        return false;
    }

    public override void OnTurnStart() {
        if (this.wasRevivedLastTurn) {
            this.parent.MakeReadied();
        }
        this.wasRevivedLastTurn = false;
    }

    public override void OnTurnEnd() {
        if (this.wasRevivedLastTurn) {
            this.parent.MakeReadied();
        }
        this.wasRevivedLastTurn = false;
    }

    /// <summary>
    /// Returns Fire only for this card while it is on fire; in every other case it returns
    /// AttackTypeEnum.None.
    /// </summary>
    public override AttackTypeEnum GetAttackTypeChange(QuasaRelCard card) {
        if (card == this.parent && card.isOnFire) {
            return AttackTypeEnum.Fire;
        } else {
            return AttackTypeEnum.None;
        }
    }

}

public class PhoenixUrigon_Test : TestCase {

    QuasaRelCard testCard;

    public PhoenixUrigon_Test() {
    }

    public override void SetUp() {
        GameModel.model = new GameModel();
        this.testCard = new QuasaRelCard(80, CardSet.Fates, 0);
        GameModel.AddHand(this.testCard);
    }

    public override void TearDown() {
    }

    [Test]
    public void TestAbility() {
        GameModel.Cast(this.testCard);
        this.testCard.Damage(10);
        GameModel.Update(5.0f);
        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.AreEqual(0, GameModel.GraveyardCount());
        // Base attack 2 plus the revival bonus of 1 gives 3.
        Assert.AreEqual(3, this.testCard.attack);
        Assert.True(this.testCard.isOnFire);
    }
    [Test]
    public void TestNoAbility() {
        GameModel.SetHero(new QuasaRelCard(1, 0));
        GameModel.Cast(this.testCard);
        this.testCard.SetOnFire(GameModel.GetHero(this.testCard));
        this.testCard.Damage(10);
        GameModel.Update(5.0f);
        Assert.AreEqual(0, GameModel.AlliesCount());
        Assert.AreEqual(1, GameModel.GraveyardCount());
    }
}
