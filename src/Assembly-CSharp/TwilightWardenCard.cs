/*
 * Defines an ally with steadfast that gains +2 attack and +2 health while its owner's graveyard
 * holds three or more TwilightTribe cards. The bonus is recounted from the graveyard each time
 * GameModel queries it. GetHealthValueChange reuses the attack calculation, so both stats move
 * together. The test puts two cards in the graveyard, casts the warden at base stats, then has an
 * ally die to cross the threshold.
 */
using UnityEngine;
using SharpUnit;

public class TwilightWardenCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Twilight Warden";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.TwilightTribe;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 3;
	}
	
	public override bool CheckHasSteadfast(QuasaRelCard check)
	{
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return false;
		}
		if(check != parent)
		{
			return false;
		}
		return true;
	}
	
	public override int GetAttackValueChange(QuasaRelCard card)
	{
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return 0;
		}
		if(card != parent)
		{
			return 0;
		}
		
		// Example: two TwilightTribe cards in the graveyard give a count of 2 and no bonus; a
		// third makes it 3 and returns 2, which turns a base attack of 3 into 5.
		int count = 0;
		for(int i = 0; i < GameModel.GraveyardCount(parent.ownerSide); i++)
		{
			QuasaRelCard graveyardCard = GameModel.GetGraveyard(parent.ownerSide, i);
			if(graveyardCard.cardSubType == CardSubTypeEnum.TwilightTribe)
			{
				count++;
			}
		}
		if(count < 3)
		{
			return 0;
		}
		return 2;
	}
	
	public override int GetHealthValueChange(QuasaRelCard card)
	{
        // Uses the same conditions and value, so the attack and health bonuses start and stop
        // together.
        return GetAttackValueChange(card);
    }
}

public class TwilightWardenCard_Test : TestCase
{
    QuasaRelCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(25, CardSet.Fates);
        GameModel.AddHand(testCard);
        // Sets a hero for each side before any test runs.
        GameModel.SetHero(new QuasaRelCard(1, 0));
        GameModel.SetHero(new QuasaRelCard(1, 1));
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {
        //One with base stats
        GameModel.AddGraveyard(new QuasaRelCard(1, CardSet.Prophecies));
        GameModel.AddGraveyard(new QuasaRelCard(1, CardSet.Prophecies));
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        Assert.AreEqual(3, testCard.attack);
        Assert.AreEqual(3, testCard.curHealth);
        //Buff test card
        QuasaRelCard ally = new QuasaRelCard(1, CardSet.Prophecies);
        GameModel.AddAlly(ally);
        GameModel.EndTurn();
        QuasaRelCard burningMist = new QuasaRelCard(112, CardSet.Prophecies, 1);
        GameModel.AddHand(burningMist);
        GameModel.Cast(burningMist);
        GameModel.Update(10f);
        Assert.True(GameModel.GraveyardContains(ally));
        GameModel.EndTurn();
        //Buff is here, should happen on graveyard changed
        Assert.AreEqual(5, testCard.attack);
        Assert.AreEqual(4, testCard.curHealth);
        QuasaRelCard healingSpell = new QuasaRelCard(96, 0);
        GameModel.AddHand(healingSpell);
        GameModel.Cast(healingSpell);
        Assert.AreEqual(3, testCard.attack);
        Assert.AreEqual(2, testCard.curHealth);
    }
}
