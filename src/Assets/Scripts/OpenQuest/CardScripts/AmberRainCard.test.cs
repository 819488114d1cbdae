/*
 * Checks, through the shared static GameModel, how the ability of the hero built from card 2
 * raises an item's attack by 2. SetUp replaces GameModel.model and installs that hero before every
 * test, so each test starts from a fresh model. The tests follow the order the ability needs: give
 * the hero shadow energy, put an item in play, call SetTarget, then OnUseAbility, and only then
 * read the item's attack.
 */
using UnityEngine;
using SharpUnit;

public class AmberRainCard_Test : TestCase
{
	private QuasaRelCard testCard;

	private static int CARD_NUMBER = 2;

	public AmberRainCard_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(2, 0);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown()
	{

	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestGainAttackAndNoBonus()
	{
		bool canUse = testCard.CanUseAbility();
		Assert.AreEqual(false, canUse);

		QuasaRelCard weapon = new QuasaRelCard(185, 0);
		int attack = weapon.attack;		

		// Ten times the ability cost, so energy is not what limits CanUseAbility once the item is
		// added.
		testCard.shadowEnergy = testCard.AbilityCost() * 10;

		GameModel.AddItem(weapon);

		Assert.AreEqual(true, testCard.CanUseAbility());
		
		testCard.SetTarget(weapon);
		testCard.OnUseAbility();

		Assert.AreEqual(attack + 2, weapon.attack);

		QuasaRelCard attachment = new QuasaRelCard(81, 0);
		attachment.attachedTo = weapon;
		weapon.AttachCard(attachment);
		// After card 81 is attached and attack is recomputed, the item must still show exactly
		// attack + 2, with nothing added or lost.
		weapon.UpdateAttack();

		Assert.AreEqual(attack + 2, weapon.attack);
	}

	[Test]
	public void TestAbilityWithPoorQuality()
	{
		QuasaRelCard weapon = new QuasaRelCard(185, 0);
		GameModel.AddItem(weapon);
		int attack = weapon.attack;		

		QuasaRelCard cursedWeapon = new QuasaRelCard(139, 1);
		cursedWeapon.SetTarget(weapon);
		cursedWeapon.OnCast();

		Assert.AreEqual(attack - 1, weapon.attack);

		testCard.SetTarget(weapon);
		testCard.OnUseAbility();

		// The bonus stacks on a lowered value: a drop of 1 from card 139 followed by +2 leaves
		// attack + 1.
		Assert.AreEqual(attack - 1 + 2, weapon.attack);
	}

	[Test]
	public void TestAbilityWithUntargetableWeapon()
	{
		QuasaRelCard weapon = new QuasaRelCard(199, CardSet.Fates, 0);
		GameModel.AddItem(weapon);
		int attack = weapon.attack;		

		Assert.False(testCard.cardScript.CanUseAbility());
	}
}
