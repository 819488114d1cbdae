/*
 * Defines Twilight Herald, a common human ally with a free ability that gives one friendly ally +1
 * base attack and +1 health. After a use, the Herald destroys itself at the end of that turn. A
 * test covers the first card of the Prophecies set. OnUseAbility records the use in usedAbility,
 * and OnTurnEnd reads and clears that flag.
 */
using System.Collections.Generic;

public class TwilightHerald : SpecificCard {
    private bool usedAbility = false;

    public TwilightHerald() {
    }

    public override void Init() {
        parent.cardName = "Twilight Herald";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.TwilightTribe;
        parent.castCost = 1;
        parent.attack = 1;
        parent.maxHealth = 1;
    }

    public override int AbilityCost() {
        return 0;
    }

    /// <summary>
    /// Usable only while at least one friendly ally can be targeted, since one target is required.
    /// </summary>
    public override bool CanUseAbility() {
        return GetAbilityTargets().Count >= NumberOfAbilityTargets();
    }

    public override int NumberOfAbilityTargets() {
        return 1;
    }

    public override List<QuasaRelCard> GetAbilityTargets() {
        return GetTargets_FriendlyAllies();
    }

    public override void StartTargeting() {
        // Clears any earlier target list before a new target is picked.
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override void OnUseAbility() {
        targets[0].GainBaseAttack(1);
        targets[0].GainHealth(1);
        usedAbility = true;
    }

    public override void OnTurnEnd() {
        if (usedAbility) {
            // The 99 damage is aimed at the Herald itself; the test expects it in the graveyard
            // after EndTurn and Update(3).
            parent.Damage(99, 0, parent, false, false, AttackTypeEnum.EndOfTurn);
            usedAbility = false;
        }
    }
}

public class TwilightHerald_Test : SharpUnit.TestCase {
    private QuasaRelCard testCard;

    public TwilightHerald_Test() {
    }

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(1, CardSet.Prophecies);
    }

    public override void TearDown() {
    }

    [SharpUnit.Test]
    public void TestAbility() {
        GameModel.AddAlly(testCard);
        QuasaRelCard ally = new QuasaRelCard(21);
        GameModel.AddAlly(ally);

        int origAttack = ally.attack;
        int origMaxHealth = ally.maxHealth;
        testCard.SetTarget(ally);
        testCard.OnUseAbility();
        testCard.Update(3);
        SharpUnit.Assert.AreEqual(origAttack + 1, ally.attack);
        SharpUnit.Assert.AreEqual(origMaxHealth + 1, ally.maxHealth);
        SharpUnit.Assert.False(GameModel.GraveyardContains(testCard));
        GameModel.EndTurn();
        testCard.Update(3);
        SharpUnit.Assert.True(GameModel.GraveyardContains(testCard));
    }
}
