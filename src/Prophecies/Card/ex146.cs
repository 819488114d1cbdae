/// <summary>
/// Checks card 146 from Prophecies, cast by side 0, against a side-1 ally built from id 39: once
/// the card is cast, an attack by side 0's hero destroys that ally, and a new ally that attacks the
/// hero loses exactly testCard.attack health. SetUp replaces the static GameModel.model before each
/// test, so board state never carries from one test into the next. The second and third tests
/// repeat the attack, first with the ally made a defender and then with a side-1 item from the
/// Fates set in play, which spares the ally.
/// </summary>
public class ex146_Test: SharpUnit.TestCase {
	private QuasaRelCard testCard;
	public ex146_Test() {
	}
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(146, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}
	
	[SharpUnit.Test]
	public void TestAbility() {
		// Heroes are set for both sides, with second argument 0 and 1, before any ally is added,
		// since every attack below starts from or targets hero.
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);
		
		QuasaRelCard ally = new QuasaRelCard(39, 1);
		GameModel.AddAlly(ally);
		
		// Side 0 must be current so that testCard is added to and cast from side 0's hand.
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.Update(5);
		GameModel.Attack(hero, ally);
		ally.Update(5);
		
		SharpUnit.Assert.True(GameModel.GraveyardContains(ally));
		
		
		// A fresh ally replaces the destroyed one so the second half checks the return attack: the
		// health it loses must equal testCard.attack.
		ally = new QuasaRelCard(39, 1);
		GameModel.AddAlly(ally);
		GameModel.Attack(ally, hero);
		ally.Update(2);
		SharpUnit.Assert.AreEqual(ally.maxHealth - testCard.attack, ally.curHealth);
	}
	
	[SharpUnit.Test]
	public void TestAbilityWithDefender() {
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);
		
		QuasaRelCard ally = new QuasaRelCard(39, 1);
		GameModel.AddAlly(ally);
		
		// Item 31 raises the ally's attack from 4 to 6 and makes it a defender, so the kill below
		// is checked against a defender too.
		SharpUnit.Assert.AreEqual(4, ally.attack);
		QuasaRelCard item = new QuasaRelCard(31, CardSet.Prophecies, 1);
		GameModel.Cast(item);
		item.SetTarget(ally);
		item.OnCast();
		SharpUnit.Assert.AreEqual(6, ally.attack);
		SharpUnit.Assert.True(GameModel.CheckIsDefender(ally));
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.Update(5);
		GameModel.Attack(hero, ally);
		ally.Update(5);
		
		SharpUnit.Assert.True(GameModel.GraveyardContains(ally));
		
		
		ally = new QuasaRelCard(39, 1);
		GameModel.AddAlly(ally);
		GameModel.Attack(ally, hero);
		ally.Update(2);
		SharpUnit.Assert.AreEqual(ally.maxHealth - testCard.attack, ally.curHealth);
	}
	
	[SharpUnit.Test]
	public void TestAbilityWithDecoyTrap() {
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);
		
		QuasaRelCard ally = new QuasaRelCard(39, 1);
		GameModel.AddAlly(ally);
		
		// Item 87 from the Fates set is placed on side 1; with it in play the ally must survive
		// the same attack and lose only testCard.attack health.
		GameModel.AddItem(new QuasaRelCard(87, CardSet.Fates, 1));
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.Update(5);
		GameModel.Attack(hero, ally);
		ally.Update(5);
		
		SharpUnit.Assert.False(GameModel.GraveyardContains(ally));
		SharpUnit.Assert.AreEqual(ally.maxHealth - testCard.attack, ally.curHealth);
	}
}
