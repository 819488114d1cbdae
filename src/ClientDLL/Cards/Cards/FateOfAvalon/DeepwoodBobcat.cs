/*
 * Deepwood Bobcat is a hunter ally that gains haste and ambush once its side casts a trap or a
 * hunter ability. OnCardCast sets hasTriggeredThisTurn only when passive abilities are usable, it
 * is the owning side's turn, and the cast card qualifies. CheckHasHaste and CheckHasAmbush report
 * that flag for this card alone, and only OnTurnStart clears it. The test walks the flag through
 * exhaustion, a return to hand, a second copy, and a card that blocks passive abilities.
 */
using SharpUnit;

public class DeepwoodBobcat : SpecificCard {

    /// <summary>
    /// The flag is cleared only in Init and OnTurnStart, never at turn end, so haste and ambush
    /// last through the following opponent turn.
    /// </summary>
    private bool hasTriggeredThisTurn;

    public DeepwoodBobcat() {
    }

    public override void Init() {
        this.parent.cardName = "Deepwood Bobcat";
        this.parent.rarity = RarityEnum.Common;
        this.parent.usableBy = UsableBy.Hunter;
        this.parent.cardType = CardTypeEnum.Ally;
        this.parent.castCost = 4;
        this.parent.attack = 3;
        this.parent.maxHealth = 5;
        this.parent.attackType = AttackTypeEnum.Claw;
        this.hasTriggeredThisTurn = false;
    }

    public override void OnCardCast(QuasaRelCard card) {
        // While passives are blocked a cast leaves the flag unchanged, so a value set earlier
        // survives.
        if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
            return;
        }
        if (GameModel.CurSide() != this.parent.ownerSide) {
            return;
        }
        // Trap-subtype cards skip both checks below. Any other card must include the Hunter bit in
        // usableBy and be an Ability. For example, a mage ability fails the first check and a
        // hunter item that is not a trap fails the second.
        if (card.cardSubType != CardSubTypeEnum.Trap) {
            // usableBy is a bit mask, so a card usable by several classes passes as long as its
            // mask includes Hunter.
            if ((card.usableBy & UsableBy.Hunter) != UsableBy.Hunter) {
                return;
            }
            if (card.cardType != CardTypeEnum.Ability) {
                return;
            }
        }
        this.hasTriggeredThisTurn = true;
    }

    /// <summary>
    /// Returns false for any other ally, so the flag only ever grants haste to this card.
    /// hasAbilityEffect is always true, so the result equals the flag.
    /// </summary>
    public override bool CheckHasHaste(QuasaRelCard ally) {
        bool hasAbilityEffect = true;
        if (ally != this.parent) {
            return false;
        }
        return this.hasTriggeredThisTurn == hasAbilityEffect;
    }

    public override bool CheckHasAmbush(QuasaRelCard check) {
        bool hasAbilityEffect = true;
        if (check != this.parent) {
            return false;
        }
        return this.hasTriggeredThisTurn == hasAbilityEffect;
    }

    public override void OnTurnStart() {
        this.hasTriggeredThisTurn = false;
    }
}

public class DeepwoodBobcat_Test : SharpUnit.TestCase {

    QuasaRelCard testCard;

    public DeepwoodBobcat_Test() {
    }

    public override void SetUp() {
        GameModel.model = new GameModel();
        this.testCard = new QuasaRelCard(86, CardSet.Fates, 0);
        GameModel.AddHand(this.testCard);
    }

    public override void TearDown() {
    }

    [SharpUnit.Test]
    public void TestAbility() {
        GameModel.SetHero(new QuasaRelCard(1, 0));
        GameModel.SetHero(new QuasaRelCard(1, 1));
        GameModel.Cast(this.testCard);
        Assert.True(this.testCard.isEffectivelyExhausted());
        QuasaRelCard ally = new QuasaRelCard(5, CardSet.Prophecies, 1);
        GameModel.AddAlly(ally);
        Assert.True(this.testCard.isEffectivelyExhausted());
        QuasaRelCard trap = new QuasaRelCard(83, CardSet.Fates, 0);
        GameModel.AddHand(trap);
        GameModel.Cast(trap);
        Assert.True(this.testCard.isEffectivelyExhausted());
        // Casting the trap on its own turn sets the flag, so ambush becomes true.
        Assert.True(GameModel.CheckHasAmbush(testCard));
        GameModel.AddHand(ally);
        Assert.True(GameModel.CheckHasAmbush(testCard));
        Assert.False(this.testCard.isEffectivelyExhausted());
        GameModel.Attack(this.testCard, GameModel.GetEnemyHero());
        Assert.True(this.testCard.isEffectivelyExhausted());
        QuasaRelCard verdant = new QuasaRelCard(132, 0);
        GameModel.AddHand(verdant);
        GameModel.Cast(verdant);
        verdant.SetTarget(this.testCard);
        verdant.OnCast();
        Assert.True(GameModel.HandContains(this.testCard));
        GameModel.Cast(this.testCard);
        Assert.True(GameModel.AlliesContains(this.testCard));
        Assert.True(this.testCard.isEffectivelyExhausted());
        //haste
        QuasaRelCard testCard2 = new QuasaRelCard(86, 0);
        GameModel.AddHand(testCard2);
        GameModel.Cast(testCard2);
        Assert.False(this.testCard.isEffectivelyExhausted());
        Assert.True(GameModel.CheckHasHaste(testCard));
        Assert.True(GameModel.CheckHasAmbush(testCard));
        GameModel.EndTurn();
        Assert.False(testCard.isEffectivelyExhausted());
        Assert.True(GameModel.CheckHasHaste(testCard));
        Assert.True(GameModel.CheckHasAmbush(testCard));
        QuasaRelCard leech = new QuasaRelCard(6, CardSet.Prophecies, 1);
        GameModel.AddHand(leech);
        GameModel.Cast(leech);
        leech.SetTarget(testCard);
        leech.OnCast();
        // The card with number 6 blocks passives. GameModel then reports no haste or ambush, while
        // the script's own checks below still return the flag, so the block is applied inside
        // GameModel.
        Assert.False(GameModel.CheckCanUsePassiveAbilities(testCard));
        Assert.False(GameModel.CheckHasHaste(testCard));
        Assert.False(GameModel.CheckHasAmbush(testCard));
        Assert.True(testCard.cardScript.CheckHasHaste(testCard));
        Assert.True(testCard.cardScript.CheckHasAmbush(testCard));
        GameModel.EndTurn();
        // OnTurnStart is called directly to clear the flag.
        testCard.cardScript.OnTurnStart();
        Assert.False(GameModel.CheckCanUsePassiveAbilities(testCard));
        Assert.False(GameModel.CheckHasHaste(testCard));
        Assert.False(GameModel.CheckHasAmbush(testCard));
        QuasaRelCard trap2 = new QuasaRelCard(83, CardSet.Fates, 0);
        GameModel.AddHand(trap2);
        // This trap is cast while passives are blocked, so the flag stays false, as the following
        // asserts check.
        GameModel.Cast(trap2);
        Assert.False(GameModel.CheckCanUsePassiveAbilities(testCard));
        Assert.False(testCard.isEffectivelyExhausted());
        Assert.False(GameModel.CheckHasHaste(testCard));
        Assert.False(GameModel.CheckHasAmbush(testCard));
        Assert.False(testCard.cardScript.CheckHasHaste(testCard));
        Assert.False(testCard.cardScript.CheckHasAmbush(testCard));
        // Removing the blocker does not restore haste or ambush, because the flag was already
        // cleared.
        GameModel.RemoveFromTheGame(leech, true);
        Assert.False(GameModel.CheckHasAmbush(testCard));
        Assert.False(GameModel.CheckHasHaste(testCard));
        QuasaRelCard trap3 = new QuasaRelCard(83, CardSet.Fates, 0);
        GameModel.AddHand(trap3);
        GameModel.Cast(trap3);
        Assert.False(testCard.isEffectivelyExhausted());
        Assert.True(GameModel.CheckHasHaste(testCard));
        Assert.True(GameModel.CheckHasAmbush(testCard));
        // Attacking exhausts the card but leaves haste and ambush in place.
        GameModel.Attack(testCard, GameModel.GetEnemyHero());
        Assert.True(testCard.isEffectivelyExhausted());
        Assert.True(GameModel.CheckHasHaste(testCard));
        Assert.True(GameModel.CheckHasAmbush(testCard));
    }

}
