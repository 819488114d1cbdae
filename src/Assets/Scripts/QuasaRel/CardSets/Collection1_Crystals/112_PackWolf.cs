/*
 * Defines Pack Wolf, a 2-attack ally whose attack rises by one for every other living Crystals
 * Pack Wolf on its owner's side. OnSummoned and OnKilled ask the affected wolves to recompute
 * through UpdateAttack, which reaches GetAttackValueChange for the bonus. The test adds four
 * wolves and then kills three in turn. It checks that attack follows the pack size while an
 * unrelated ally keeps its own value.
 */
using UnityEngine;
using SharpUnit;

public class PackWolfCard: SpecificCard
{
	public PackWolfCard ()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Pack Wolf";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 2;
		parent.attack = 2;
		parent.maxHealth = 3;
	}
	
	public override void OnSummoned (QuasaRelCard card)
	{
		// Only a same-side summon of this card number from the Crystals set changes anything. When
		// that happens, both the newcomer and this wolf recompute their attack.
		if (card.ownerSide != parent.ownerSide) return;
		if (card.cardNumber != parent.cardNumber || card.cardSet != CardSet.Crystals) return;

		card.UpdateAttack();
		parent.UpdateAttack ();
	}
	
	public override void OnKilled ()
	{
		// Recomputes every same-number Crystals ally on the owner's side, so the survivors lose
		// the bonus the dead wolf gave them.
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
			QuasaRelCard check = GameModel.GetAlly(parent.ownerSide, i);
			
			if (check.cardNumber == parent.cardNumber && check.cardSet == CardSet.Crystals)
			{
				check.UpdateAttack();
			}
		}
	}
	
	public override int GetAttackValueChange (QuasaRelCard card)
	{
		if (!GameModel.CheckCanUsePassiveAbilities (parent)) return 0;
		// Only this wolf's own attack is changed, and nothing is added while passive abilities are
		// unusable.
		if (card != parent) return 0;

		int total = 0;
		
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
			QuasaRelCard check = GameModel.GetAlly(parent.ownerSide, i);
			
			// The curHealth > 0 check leaves out a wolf that is still listed but already dead, and
			// check != parent stops a wolf from counting itself. Example: with four wolves each
			// gets 2 + 3 = 5, as the test expects.
			if (check.IsCardNumber(parent.cardNumber, CardSet.Crystals) && check.curHealth > 0 && check != parent)
			{
				total += 1;
			}
		}
		
		return total;
	}

}
public class PackWolfCard_Test : TestCase
{
	static int CARD_NUMBER = 112;
	QuasaRelCard testCard;
	
	public PackWolfCard_Test ()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestSetup ()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void PackWolf ()
	{
		QuasaRelCard hero0 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero0);
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero1);
		hero1.attack = 5;

		QuasaRelCard ally = new QuasaRelCard(21, 0);
		GameModel.AddAlly(ally);

		QuasaRelCard packWolf0 = new QuasaRelCard(CARD_NUMBER, 0);
		QuasaRelCard packWolf1 = new QuasaRelCard(CARD_NUMBER, 0);
		QuasaRelCard packWolf2 = new QuasaRelCard(CARD_NUMBER, 0);
		QuasaRelCard packWolf3 = new QuasaRelCard(CARD_NUMBER, 0);

		GameModel.AddAlly(packWolf0);
		Assert.AreEqual(2, packWolf0.attack);
		GameModel.AddAlly(packWolf1);
		Assert.AreEqual(3, packWolf0.attack);
		Assert.AreEqual(3, packWolf1.attack);
		GameModel.AddAlly(packWolf2);
		Assert.AreEqual(4, packWolf0.attack);
		Assert.AreEqual(4, packWolf2.attack);
		
		GameModel.AddAlly(packWolf3);
		Assert.AreEqual(5, packWolf0.attack);
		Assert.AreEqual(5, packWolf3.attack);
		Assert.AreEqual(3, ally.attack);

		packWolf0.Damage(10);
		packWolf0.Update(5);

		Assert.AreEqual(4, GameModel.AlliesCount());
		Assert.AreEqual(4, packWolf1.attack);
		packWolf1.Damage(10);
		packWolf1.Update(5);

		Assert.AreEqual(3, GameModel.AlliesCount());
		Assert.AreEqual(3, packWolf2.attack);

		packWolf2.Damage(10);
		packWolf2.Update(5);

		Assert.AreEqual(2, GameModel.AlliesCount());
		Assert.AreEqual(2, packWolf3.attack);
	}
}
