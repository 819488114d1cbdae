/// <summary>
/// Checks card 147 from Prophecies, cast by side 0 while both heroes are built from id 19 and hold
/// 1 shadow energy: when hero damages a side-1 ally, each hero gains one shadow energy. The second
/// test puts item 163 on side 1 so that hero's attack on hero2 deals no damage, and then both
/// energy values must stay the same.
/// </summary>
public class ex147_Test: SharpUnit.TestCase {
	private QuasaRelCard testCard;
	public ex147_Test() {
	}
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(147, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}
	
	[SharpUnit.Test]
	public void TestAbility() {
		QuasaRelCard hero = new QuasaRelCard(19, 0);
		GameModel.SetHero(hero);
		hero.shadowEnergy = 1;
		QuasaRelCard hero2 = new QuasaRelCard(19, 1);
		GameModel.SetHero(hero2);
		hero2.shadowEnergy = 1;
		
		QuasaRelCard ally = new QuasaRelCard(39, 1);
		GameModel.AddAlly(ally);
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.Update(5);
		
		// Energy is read after the cast, so the asserts measure only the change caused by the
		// attack.
		int oldHero = hero.shadowEnergy;
		int oldHero2 = hero2.shadowEnergy;
		
		GameModel.Attack(hero, ally);
		ally.Update(5);
		
		SharpUnit.Assert.AreEqual(oldHero + 1, hero.shadowEnergy);
		SharpUnit.Assert.AreEqual(oldHero2 + 1, hero2.shadowEnergy);
	}
	
	
	[SharpUnit.Test]
	public void TestWithNoDamage() {
		QuasaRelCard hero = new QuasaRelCard(19, 0);
		GameModel.SetHero(hero);
		hero.shadowEnergy = 1;
		QuasaRelCard hero2 = new QuasaRelCard(19, 1);
		GameModel.SetHero(hero2);
		hero2.shadowEnergy = 1;
		
		QuasaRelCard item = new QuasaRelCard(163, 1);
		GameModel.AddItem(item);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.Update(5);
		
		int oldHero = hero.shadowEnergy;
		int oldHero2 = hero2.shadowEnergy;
		
		GameModel.Attack(hero, hero2);
		hero2.Update(5);
		
		// Full health confirms the attack dealt no damage, which is the case where no energy is
		// gained.
		SharpUnit.Assert.AreEqual(hero2.maxHealth, hero2.curHealth);
		SharpUnit.Assert.AreEqual(oldHero, hero.shadowEnergy);
		SharpUnit.Assert.AreEqual(oldHero2, hero2.shadowEnergy);
	}
}
