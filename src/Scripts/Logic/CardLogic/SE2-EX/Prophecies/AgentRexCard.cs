/*
 * Defines the Agent Rex ally card and the tests for its stealth, its target list and its ability.
 * The card has stealth only for itself. For a cost of 3, its ability takes one enemy artifact
 * whose card number and set the caster does not already hold. The artifact leaves the enemy side
 * through its destroy and kill hooks, changes owner and is cast again for the caster. Agent Rex
 * then leaves play and is shuffled into its original owner's deck. The tests rebuild the static
 * GameModel in SetUp so that each test starts empty.
 */
using System;
using System.Collections.Generic;
using SharpUnit;

public class AgentRexCard_Test : TestCase
{
    QuasaRelCard testCard;

    public AgentRexCard_Test() {}

    public override void SetUp()
    {
        // A new model is assigned before each test so that cards, sides and turn state from one
        // test never reach the next.
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(80, CardSet.Prophecies, 0);
        GameModel.SetHero(new QuasaRelCard(1, 0));
        GameModel.SetHero(new QuasaRelCard(1, 1));
    }
    public override void TearDown() {}

    [Test]
    public void TestAllyIsStealth()
    {
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        QuasaRelCard unit = new QuasaRelCard(21, 1);
        GameModel.AddAlly(unit);
        unit.MakeReadied();

        GameModel.SetCurSide(1);
        // Side 1 is now the current side, so these are the targets its ally can attack. The
        // expected count of one relies on CheckHasStealth keeping the cast card out of the list.
        Assert.AreEqual(1, GameModel.GetAttackTargets(unit).Count);
    }

    [Test]
    public void TestGetTarget()
    {
        GameModel.AddAlly(new QuasaRelCard(21, 1));
        GameModel.AddItem(new QuasaRelCard(62, 1));
        GameModel.AddAlly(testCard);

        // The single enemy item counts because side 0 holds no copy of it, which gives exactly one
        // target.
        Assert.AreEqual(1, testCard.GetAbilityTargets().Count);
    }

    [Test]
    public void TestAbility()
    {
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        QuasaRelCard target = new QuasaRelCard(21, 0);
        GameModel.AddAlly(target);
        int targetAttack = target.attack;

        GameModel.SetCurSide(1);
        QuasaRelCard artifact = new QuasaRelCard(63, 1);
        GameModel.AddHand(artifact);
        GameModel.Cast(artifact);
        QuasaRelCard newAlly = new QuasaRelCard(21, 1);
        GameModel.AddHand(newAlly);
        GameModel.Cast(newAlly);
        // While side 1 owns the artifact, its new ally gets one extra attack.
        Assert.AreEqual(targetAttack+1, newAlly.attack);

        GameModel.EndTurn();
        GameModel.Cast(testCard);
        testCard.SetTarget(artifact);
        testCard.OnUseAbility();
        GameModel.Update(10);
        testCard.Update(10);

        Assert.True(artifact.ownerSide == testCard.ownerSide);
        Assert.True(GameModel.DeckContains(testCard));
        // Once the artifact is taken, the bonus moves: side 1's ally drops back and side 0's ally
        // gains one.
        Assert.AreEqual(targetAttack, newAlly.attack);
        Assert.AreEqual(targetAttack+1, target.attack);
    }

    [Test]
    public void TestTargetUnique()
    {
        GameModel.AddAlly(new QuasaRelCard(21, 1));
        GameModel.AddItem(new QuasaRelCard(62, 1));
        GameModel.AddItem(new QuasaRelCard(62, 0));
        GameModel.AddAlly(testCard);

        // Side 0 already holds the same card, so the enemy copy is excluded. After side 0's copy
        // is destroyed and the model updates, the enemy copy becomes a target.
        Assert.AreEqual(0, testCard.GetAbilityTargets().Count);
        GameModel.GetItem(0).Damage(99);
        GameModel.Update(2);
        Assert.AreEqual(1, testCard.GetAbilityTargets().Count);
    }
}

public class AgentRexCard : SpecificCard
{
    public AgentRexCard() {}

    public override void Init()
    {
        parent.cardName = "Agent Rex";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 2;
        parent.attack = 1;
        parent.maxHealth = 2;
    }
    public override bool CanCast()
    {
        bool ret = CanCastOnlyOneAlly();
        return ret;
    }

    /// <summary>
    /// Grants stealth only to this card itself, and only while both its passive abilities and
    /// stealth are allowed. The passive check runs first, so a suppressed card never has stealth,
    /// even when it is asked about itself.
    /// </summary>
    public override bool CheckHasStealth(QuasaRelCard check) 
    {
		if(GameModel.CheckCanUsePassiveAbilities(parent) == false)
		{
			return false;
		}
        if(check != parent)
        {
            return false;
        }
        if(GameModel.CheckCanUseStealth(parent) == false)
        {
            return false;
        }
        return true;
    }
    public override int AbilityCost() {return 3;}
    public override int NumberOfAbilityTargets() {return 1;}
    /// <summary>
    /// Collects enemy artifacts whose card number and set match none of the caster's items.
    /// Non-artifacts are skipped before the ownership scan. Example: the enemy holds artifacts A
    /// and B and the caster holds A, so the result is [B].
    /// </summary>
    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> ret = new List<QuasaRelCard>();
        for(int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            QuasaRelCard enemyItem = GameModel.GetEnemyItem(i);
            if(enemyItem.cardSubType != CardSubTypeEnum.Artifact)
            {
                continue;
            }
            bool alreadyHave = false;
            for(int j = 0; j < GameModel.ItemsCount(); j++)
            {
                if(GameModel.GetItem(j).IsCardNumber(enemyItem.cardNumber, enemyItem.cardSet))
                {
                    alreadyHave = true;
                }
            }
            if(alreadyHave)
            {
                continue;
            }
            ret.Add(enemyItem);
        }
        return ret;
    }
    /// <summary>
    /// The ability is usable only when at least one artifact qualifies, which is why OnUseAbility
    /// can read targets[0].
    /// </summary>
    public override bool CanUseAbility() {return GetAbilityTargets().Count > 0;}
    public override void OnUseAbility()
    {
        MoveCameraToAll();
        // The artifact's destroy and kill hooks run while it still belongs to the enemy, which
        // takes its effects off that side. Only then is its owner switched, and OnCast applies its
        // effects again for the caster.
        GameModel.RemoveItem(targets[0]);
        targets[0].cardScript.OnDestroyed(targets[0]);
        targets[0].OnKilled();
        targets[0].ownerSide = parent.ownerSide;
        GameModel.AddItem(targets[0]);
        targets[0].OnCast();
        // Agent Rex leaves play: it is reset, removed from the allies, handed back to its original
        // owner (who may differ from its current side) and added to that owner's deck.
        parent.ResetCard();
        GameModel.RemoveAlly(parent);
        parent.ownerSide = parent.originalOwner;
        GameModel.AddDeck(parent);
        // The value passed to the shuffle is the sum of both deck sizes and both heroes' current
        // health. Example: decks of 10 and 12 with heroes at 20 and 18 give 60.
        int totalHealth = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
        GameModel.ShuffleDeck(parent.originalOwner, totalHealth);
    }
}
