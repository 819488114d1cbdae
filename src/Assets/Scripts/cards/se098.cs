/*
 * Plague destroys the caster's top resource and some of the enemy's top resources. The enemy
 * always keeps at least 2, and at most 2 are taken. OnCast plays a 4-second effect with
 * OnEffectDone as its callback, and the removals happen in that callback. Each removed resource is
 * taken out of the model and its scene object, if there is one, is destroyed. CanCast needs at
 * least one resource on either side.
 */
using UnityEngine;
using System;

/// <summary>
///    Card: Plague (se098)
/// 
///    Priest	 Uncommon		Ability		4 Mana	Destroys 1 of your resources and up to 2 of your opponent's resources.
/// 
///    Targets	Destroy your top resource and up to 2 top enemy resources, never leaving the enemy fewer than 2. Cannot be cast unless there are resources.
/// </summary>
public class PlagueCard : SpecificCard {
    public override void Init() {
        parent.cardName = "Plague";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }

    public override void OnCast() {
        MoveToCastPosition();
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        DoEffect("sfx/PlaguePriest", (QuasaRelCard)null, 4f, new Gameplay.CallbackFunction(OnEffectDone), false);
    }

    public void OnEffectDone() {
        // The caster's side is skipped when it has no resources, so the card can still hit the
        // enemy when only the enemy has any.
        if (GameModel.ResourcesCount() > 0) {
            QuasaRelCard resource = GameModel.GetTopResource();
            GameModel.RemoveResource(resource);
            // Cards made without a scene object, as in the tests, have nothing to destroy, so only
            // the model removal happens.
            if (resource.gameObject != null) {
                UnityEngine.Object.Destroy(resource.gameObject);
            }
        }
        if (GameModel.EnemyResourcesCount() > 0) {
            // remaining = max(2, count - 2), and toDestroy is what is left over. With 5 enemy
            // resources, remaining is 3 and 2 are destroyed; with 3, remaining is 2 and 1 is
            // destroyed; with 2, remaining is 2 and none are destroyed.
            int remaining = Mathf.Max(2, GameModel.EnemyResourcesCount() - 2);
            // With a single enemy resource, toDestroy = 1 - 2 = -1, so the loop runs zero times
            // and that resource stays.
            int toDestroy = GameModel.EnemyResourcesCount() - remaining;
            for (int i = 0; i < toDestroy; i++) {
                QuasaRelCard enemyResource = GameModel.GetTopEnemyResource();
                // Enemy resources are removed through the same RemoveResource call as the caster's
                // own.
                GameModel.RemoveResource(enemyResource);
                if (enemyResource.gameObject != null) {
                    UnityEngine.Object.Destroy(enemyResource.gameObject);
                }
            }
        }
        MoveCastCardToGraveyard();
    }

    public override bool CanCast() {
        // Casting is allowed when either side has resources, matching the two independent blocks
        // in OnEffectDone.
        return GameModel.ResourcesCount() > 0 || GameModel.EnemyResourcesCount() > 0;
    }
}

public class se098_Test : SharpUnit.TestCase {
    QuasaRelCard testCard;

    static int CARD_NUMBER = 98;

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER, 1);
    }

    public override void TearDown() {
    }

    /************************
    *** INSTANCE METHODS ***
    ************************/

    [SharpUnit.Test]
    public void TestSetup() {
        SharpUnit.Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    /************************
    ***  SPECIFIC METHODS ***
    ************************/

    [SharpUnit.Test]
    public void ResourcesIsDestroyed() {
        // Setup
        QuasaRelCard hero01 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero01);
        QuasaRelCard hero02 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero02);
        GameModel.AddHand(testCard);
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        SharpUnit.Assert.AreEqual(5, GameModel.ResourcesCount());
        SharpUnit.Assert.AreEqual(5, GameModel.EnemyResourcesCount());

        // Test
        GameModel.Cast(testCard);
        SharpUnit.Assert.AreEqual(4, GameModel.ResourcesCount());
        // The first test expects 5 - 1 = 4 own and 5 - 2 = 3 enemy resources.
        SharpUnit.Assert.AreEqual(3, GameModel.EnemyResourcesCount());
    }

    [SharpUnit.Test]
    public void TestMinResources() {
        // Setup
        QuasaRelCard hero01 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero01);
        QuasaRelCard hero02 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero02);
        GameModel.AddHand(testCard);
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        SharpUnit.Assert.AreEqual(5, GameModel.ResourcesCount());
        SharpUnit.Assert.AreEqual(3, GameModel.EnemyResourcesCount());

        // Test
        GameModel.Cast(testCard);
        SharpUnit.Assert.AreEqual(4, GameModel.ResourcesCount());
        // The second test starts with 3 enemy resources, so only 1 is taken to keep the minimum of
        // 2.
        SharpUnit.Assert.AreEqual(2, GameModel.EnemyResourcesCount());
    }
}
