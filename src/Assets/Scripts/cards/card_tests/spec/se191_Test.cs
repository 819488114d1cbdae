/*
 * Tests card 191: with the side-0 hero able to attack, adding card 182 as an item leaves CanAttack
 * true. Adding this card makes it false, and adding card 182 again makes it true.
 */
using UnityEngine;
using SharpUnit;

// tests on QuasaRel card 191
public class se191_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 191;

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		this.testCard = new QuasaRelCard (CARD_NUMBER, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual (CARD_NUMBER, this.testCard.cardNumber);
	}

	[Test]
	public void TestHeroCanNotAttack()
	{
		QuasaRelCard hero = new QuasaRelCard(2, 0);
		QuasaRelCard enemyHero = new QuasaRelCard(6, 1);
		QuasaRelCard item = new QuasaRelCard(182, 0);
		GameModel.SetHero(hero);    
		GameModel.SetHero(enemyHero);    
		Assert.False(hero.isEffectivelyExhausted());
		// These fields are set by hand so that the items decide the CanAttack result.
		hero.isCanAttack = true;
		hero.frozenCountdown = 0;
		hero.distractedCountdown = 0;
		GameModel.AddItem(item);
		Assert.True(GameModel.GetHero().CanAttack());
		GameModel.AddItem(this.testCard);
		Assert.False(GameModel.GetHero().CanAttack());
		// Adding item 182 again after this card is expected to make CanAttack true again.
		GameModel.AddItem(item);
		Assert.True(GameModel.GetHero().CanAttack());
	}
}
