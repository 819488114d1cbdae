/*
 * Tests card 14 of the Prophecies set, Wymer the Lionheart. When it kills an enemy ally by
 * attacking, every living ally on its own side, itself included, gains 1 health. Its OnDamage
 * records the kill when the damage is lethal and the source is Wymer, and OnDestroyed applies the
 * heal once the killed card is destroyed.
 */
using SharpUnit;

#pragma warning disable 0222

public class WymerTheLionheart_Test : TestCase
{
	private QuasaRelCard testCard = null;

	public WymerTheLionheart_Test()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(14, CardSet.Prophecies, 0);

	}
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestIncreaseAllyHealth()
	{
		GameModel.SetHero(new QuasaRelCard(1, 0));
		GameModel.SetHero(new QuasaRelCard(1, 1));

		GameModel.AddAlly(testCard);
		int health0 = testCard.curHealth;

		//Blood Acolyte
		QuasaRelCard reloader = new QuasaRelCard(21, 0);
		GameModel.AddAlly(reloader);
		//gorgon hound
		QuasaRelCard hound = new QuasaRelCard(22, 0);
		GameModel.AddAlly(hound);
		int health1 = reloader.curHealth;
		int health2 = hound.curHealth;

		QuasaRelCard dancer = new QuasaRelCard(22, 1);
		GameModel.AddAlly(dancer);
		
		// The attack brings dancer to 0 health, and Wymer's OnDamage records it as Wymer's kill.
		GameModel.Attack(testCard, dancer);

		Assert.AreEqual(0, dancer.curHealth);
		// dancer is only destroyed in Update, and only then does OnDestroyed give each living
		// side-0 ally its +1 health.
		GameModel.Update(10f);
		Assert.AreEqual(health1 + 1, reloader.curHealth);
		Assert.AreEqual(health2 + 1, hound.curHealth);
		// Wymer heals itself as well, because the loop in OnDestroyed covers every ally on its
		// side.
		Assert.AreEqual(health0 + 1, testCard.curHealth);
	}
}
