/*
 * Implements a rogue ability that exhausts the caster's hero to deal 3 poison damage to one enemy
 * ally and poison it. CanCast refuses when that hero is already exhausted or
 * GetTargets_EnemyAllies returns none. OnCast exhausts the hero, damages and poisons the target
 * with the hero as source, then moves the card to the graveyard.
 */
using System.Collections.Generic;

public class GarthsConcoction : SpecificCard
{
    public override void Init()
    {
        //Garth's Concoction
        parent.cardName = "Garth's Concoction";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }

    public override bool CanCast()
    {
        if(GameModel.GetHero(parent.ownerSide).isEffectivelyExhausted())
        {
            return false;
        }
        return GetTargets().Count > 0;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        return GetTargets_EnemyAllies();
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToEnemy();
    }

    public override void OnCast()
    {
        GameModel.GetHero(parent).SetFullyExhausted(true);
        // Damage comes before Poison and both name the hero as source; the test expects the side-0
        // hero to lose one health at this cast and another at turn end.
        targets[0].Damage(3, 0.5f, GameModel.GetHero(parent), false, false, AttackTypeEnum.Poison);
        targets[0].Poison(GameModel.GetHero(parent));
        
        MoveCastCardToGraveyard();
    }
}

public class GarthsConcoction_Test : SharpUnit.TestCase
{
    private QuasaRelCard testCard;
    
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(106, CardSet.Fates, 0);
    }

    public override void TearDown()
    {
    }
    
    [SharpUnit.Test]
    public void TestWithMoltenDestroyer()
    {
        QuasaRelCard hero0 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero0);
        QuasaRelCard hero1 = new QuasaRelCard(10, CardSet.Fates, 1);
        GameModel.SetHero(hero1);
        
        GameModel.AddDeck(testCard);
        
        // The two EndTurn calls let side 1 place its ally and then return play to side 0 before
        // casting.
        GameModel.EndTurn();
        
        QuasaRelCard jack = new QuasaRelCard(57, CardSet.Crystals, 1);
        
        GameModel.AddAlly(jack);
        
        GameModel.EndTurn();
        
        SharpUnit.Assert.AreEqual(30, hero0.curHealth);

        GameModel.Cast(testCard);

        testCard.SetTarget(jack);
        
        testCard.OnCast();
        
        SharpUnit.Assert.AreEqual(29, hero0.curHealth);
        
        GameModel.EndTurn();
        
        SharpUnit.Assert.AreEqual(28, hero0.curHealth);
    }
}
