/*
 * Tests the hero ability of Fates card 9. The enemy hero is Fates card 10, and Prophecies cards 77
 * and 29 are cast between two EndTurn calls, the same setup as Praxix_Test.
 */
using UnityEngine;
using SharpUnit;

public class Bloodfang_Test : TestCase
{
	QuasaRelCard testCard;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(9, CardSet.Fates);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown() {

	}
	
	[Test]
	public void TestAbilityWithLyraAndIoVoid()
	{	

		QuasaRelCard enemyHero = new QuasaRelCard(10, CardSet.Fates, 1);
		
		GameModel.SetHero(enemyHero);

		GameModel.EndTurn();

		QuasaRelCard card = new QuasaRelCard(77, CardSet.Prophecies, 1);
		QuasaRelCard card2 = new QuasaRelCard(29, CardSet.Prophecies, 1);
		GameModel.AddHand(card);
		GameModel.AddHand(card2);

		GameModel.Cast(card);
		GameModel.Cast(card2);

		GameModel.EndTurn();


		GameModel.AddHand(new QuasaRelCard(21, 0));
		GameModel.AddHand(new QuasaRelCard(21, 0));
		GameModel.AddHand(new QuasaRelCard(21, 0));


		QuasaRelCard validCard = new QuasaRelCard(49, 0);
		GameModel.AddHand(validCard);
		
		// Using the ability on validCard changes nothing checked: the hand stays at 4 and card2 at
		// 2 attack and 4 health. The changes come only when validCard is cast.
		GameModel.Cast(testCard);
		testCard.SetTarget(validCard);
		testCard.OnUseAbility();

		Assert.AreEqual(4, GameModel.HandCount());
		Assert.AreEqual(2, card2.attack);
		Assert.AreEqual(4, card2.curHealth);


		// This one cast drops the hand from 4 to 2, puts validCard at 4 attack and 5 health, and
		// raises card2 to 3 and 5.
		GameModel.Cast(validCard, true); // auto proc
		
		Assert.AreEqual(2, GameModel.HandCount());

		Assert.AreEqual(4, validCard.attack);
		Assert.AreEqual(5, validCard.curHealth);

		Assert.AreEqual(3, card2.attack);
		Assert.AreEqual(5, card2.curHealth);

		Assert.AreEqual(2, GameModel.HandCount());
	}
}
