/*
 * Tests card 10 of the Prophecies set on side 0, checking how cards attached to it change its
 * stats and where those attachments go when it leaves play. SetUp replaces the static
 * GameModel.model before each test so that state cannot leak from one test to the next, and it
 * places one hero on each side. When testCard dies, the asserts expect its side-0 copy of card 88
 * (cun) to return to the hand and its side-1 copy (cun2) to go to the graveyard. That return is
 * expected to fail in three cases: while passive abilities are blocked by diplomat, when the hand
 * is full, or when testCard is sent back to hand by overpacks.
 */
using System;
using System.Linq;
using SharpUnit;
#pragma warning disable 0222

public class Card010_Test : TestCase
{
	private QuasaRelCard testCard = null;
	
	public Card010_Test()
	{
	}
	
	public override void SetUp()
	{
		// The game state is static, so it is rebuilt here; without this, allies, hand and
		// graveyard contents would carry over between tests.
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(10, CardSet.Prophecies, 0);

		GameModel.SetHero(new QuasaRelCard(1, 0));
		GameModel.SetHero(new QuasaRelCard(1, 1));
	}
	public override void TearDown()
	{
	}

	[Test]
	public void TestAttachmentBuff()
	{
		GameModel.AddAlly(testCard);

		// The baselines are read after AddAlly, so the +1 expected later is due only to the
		// attachment.
		int attack = testCard.attack;
		int health = testCard.curHealth;

		QuasaRelCard cun = new QuasaRelCard(88, 0);		
		cun.SetTarget(testCard);
		cun.OnCast();

		Assert.AreEqual(1, testCard.attachedCards.Count);
		Assert.AreEqual(attack+1, testCard.attack);
		Assert.AreEqual(health+1, testCard.curHealth);

		// Destroying the attachment, not the host, must detach it and take its +1/+1 back off
		// testCard.
		cun.Damage(99);
		Assert.AreEqual(0, testCard.attachedCards.Count);
		Assert.AreEqual(attack, testCard.attack);
		Assert.AreEqual(health, testCard.curHealth);
	}
	[Test]
	public void TestOnDeath()
	{
		GameModel.AddAlly(testCard);
		
		QuasaRelCard cun = new QuasaRelCard(88, 0);
		cun.SetTarget(testCard);
		cun.OnCast();
		Assert.AreEqual(1, testCard.attachedCards.Count);
		QuasaRelCard cun2 = new QuasaRelCard(88, 1);
		cun2.SetTarget(testCard);
		cun2.OnCast();
		Assert.AreEqual(2, testCard.attachedCards.Count);
		// Damage alone leaves the card on the board; the following Update call is what destroys it
		// and triggers the attachment handling.
		testCard.Damage(99);
		//this will destroy the card
		testCard.Update(10f);

		// The copies differ only in side: cun2 (side 1) goes to the graveyard, while cun (side 0,
		// like testCard) returns to hand.
		Assert.True(GameModel.GraveyardContains(cun2));
		Assert.True(GameModel.HandContains(cun));
		Assert.False(GameModel.GraveyardContains(cun));
	}
	[Test]
	public void TestOnDeathAfterDiplomat1()
	{
		GameModel.AddAlly(testCard);
		QuasaRelCard cun = new QuasaRelCard(88, 0);
		cun.SetTarget(testCard);
		cun.OnCast();
		Assert.AreEqual(1, testCard.attachedCards.Count);
		QuasaRelCard cun2 = new QuasaRelCard(88, 1);
		cun2.SetTarget(testCard);
		cun2.OnCast();
		Assert.AreEqual(2, testCard.attachedCards.Count);
		// The first EndTurn passes play to side 1 so that diplomat, a side-1 card, can be cast;
		// the second EndTurn hands play back to side 0.
		GameModel.EndTurn();
		QuasaRelCard diplomat = new QuasaRelCard(6, CardSet.Prophecies, 1);
		GameModel.AddHand(diplomat);
		GameModel.Cast(diplomat);
		diplomat.SetTarget(testCard);
		diplomat.OnCast();
		//we need this
		Assert.False(GameModel.CheckCanUsePassiveAbilities(testCard));
		GameModel.EndTurn();

		testCard.Damage(99);
		//this will destroy the card
		testCard.Update(10f);

		Assert.True(GameModel.GraveyardContains(cun2));
		// With passives blocked, cun is not returned to hand and goes to the graveyard with cun2.
		Assert.True(GameModel.GraveyardContains(cun));
		Assert.False(GameModel.HandContains(cun));
	}
	[Test]
	public void TestOnDeathAfterDiplomat2()
	{
		GameModel.AddAlly(testCard);
		
		QuasaRelCard cun = new QuasaRelCard(88, 0);
		cun.SetTarget(testCard);
		cun.OnCast();
		Assert.AreEqual(1, testCard.attachedCards.Count);
		QuasaRelCard cun2 = new QuasaRelCard(88, 1);
		cun2.SetTarget(testCard);
		cun2.OnCast();
		Assert.AreEqual(2, testCard.attachedCards.Count);
		GameModel.EndTurn();
		QuasaRelCard diplomat = new QuasaRelCard(6, CardSet.Prophecies, 1);
		GameModel.AddHand(diplomat);
		GameModel.Cast(diplomat);
		diplomat.SetTarget(testCard);
		diplomat.OnCast();
		//we need this
		Assert.False(GameModel.CheckCanUsePassiveAbilities(testCard));
		GameModel.EndTurn();
		// Removing diplomat from the game must lift the block, so the death afterwards behaves as
		// in TestOnDeath.
		GameModel.RemoveFromTheGame(diplomat, true);
		Assert.True(GameModel.CheckCanUsePassiveAbilities(testCard));
		testCard.Damage(99);
		//this will destroy the card
		testCard.Update(10f);
		
		Assert.True(GameModel.GraveyardContains(cun2));
		Assert.True(GameModel.HandContains(cun));
		Assert.False(GameModel.GraveyardContains(cun));
		
	}
	[Test]
	public void TestAbilityWhenNotKilled()
	{
		GameModel.AddAlly(testCard);
		
		QuasaRelCard cun = new QuasaRelCard(88, 0);
		cun.SetTarget(testCard);
		cun.OnCast();
		Assert.AreEqual(1, testCard.attachedCards.Count);
		QuasaRelCard cun2 = new QuasaRelCard(88, 1);
		cun2.SetTarget(testCard);
		cun2.OnCast();
		Assert.AreEqual(2, testCard.attachedCards.Count);
		//also check silence;
		QuasaRelCard overpacks = new QuasaRelCard(132, 0);
		GameModel.AddHand(overpacks);
		GameModel.Cast(overpacks);
		overpacks.SetTarget(testCard);
		overpacks.OnCast();

		testCard.Update(10f);
		
		// overpacks puts testCard itself back in hand, and both attachments, including the side-0
		// cun, end in the graveyard rather than the hand.
		Assert.True(GameModel.HandContains(testCard));
		Assert.True(GameModel.GraveyardContains(cun2));
		Assert.False(GameModel.HandContains(cun));
		Assert.True(GameModel.GraveyardContains(cun));
		
	}
	[Test]
	public void TestWithMoreAttachments()
	{
		GameModel.AddAlly(testCard);

		//GRUB and Additional Resource
		QuasaRelCard grub = new QuasaRelCard(109, CardSet.Prophecies, 0);
		GameModel.AddHand(grub);
		GameModel.Cast(grub);
		grub.SetTarget(testCard);
		grub.OnCast();
		QuasaRelCard ar = new QuasaRelCard(123, CardSet.Prophecies, 0);
		GameModel.AddHand(ar);
		GameModel.Cast(ar);
		ar.SetTarget(testCard);
		ar.OnCast();

		Assert.AreEqual(2, testCard.attachedCards.Count);

		testCard.Damage(99);
		//this will destroy the card
		testCard.Update(10f);
		
		Assert.True(GameModel.HandContains(grub));
		Assert.True(GameModel.HandContains(ar));
		// Cast takes grub and ar out of the hand, so a count of exactly 2 means both came back on
		// death and nothing else is there.
		Assert.AreEqual(2, GameModel.HandCount());
	}
	[Test]
	public void TestWithFullHand()
	{
		//fill the hand
		GameModel.AddHand(new QuasaRelCard(21, 0));
		GameModel.AddHand(new QuasaRelCard(21, 0));
		GameModel.AddHand(new QuasaRelCard(21, 0));
		GameModel.AddHand(new QuasaRelCard(21, 0));
		GameModel.AddHand(new QuasaRelCard(21, 0));
		GameModel.AddHand(new QuasaRelCard(21, 0));
		GameModel.AddHand(new QuasaRelCard(21, 0));
		// Seven cards are already in hand before testCard dies.
		GameModel.AddAlly(testCard);
		
		QuasaRelCard cun = new QuasaRelCard(88, 0);
		cun.SetTarget(testCard);
		cun.OnCast();
		Assert.AreEqual(1, testCard.attachedCards.Count);
		QuasaRelCard cun2 = new QuasaRelCard(88, 1);
		cun2.SetTarget(testCard);
		cun2.OnCast();
		Assert.AreEqual(2, testCard.attachedCards.Count);

		testCard.Damage(99);
		//this will destroy the card
		testCard.Update(10f);

		Assert.True(GameModel.GraveyardContains(cun2));
		// With the hand filled, cun cannot come back and is sent to the graveyard instead.
		Assert.False(GameModel.HandContains(cun));
		Assert.True(GameModel.GraveyardContains(cun));
	}
	[Test]
	public void TestWithCripplingBlow()
	{
		GameModel.AddAlly(testCard);
		
		int attack = testCard.attack;
		int health = testCard.curHealth;
		
		QuasaRelCard crippling = new QuasaRelCard(67, 1);
		crippling.SetTarget(testCard);
		crippling.OnCast();
		Assert.AreEqual(1, testCard.attachedCards.Count);
		// crippling forces attack to 0 but still gives +1 health.
		Assert.AreEqual(0, testCard.attack);
		Assert.AreEqual(health+1, testCard.curHealth);
		
		QuasaRelCard grub = new QuasaRelCard(109, CardSet.Prophecies, 0);
		grub.SetTarget(testCard);
		grub.OnCast();
		Assert.AreEqual(2, testCard.attachedCards.Count);
		// grub adds its health, but attack stays 0 while crippling is attached.
		Assert.AreEqual(0, testCard.attack);
		Assert.AreEqual(health+2, testCard.curHealth);

		crippling.Damage(99);

		// The detachment checks below are made only after the action game state is activated.
		GameModel.GameStateActivate(GameState.GameStateType.action);

		Assert.AreEqual(1, testCard.attachedCards.Count);
		// With only grub left, attack is expected to be the base plus two and health the base plus
		// one.
		Assert.AreEqual(attack + 1 + 1, testCard.attack);
		Assert.AreEqual(health+1, testCard.curHealth);

		// The same crippling instance can be attached again after it was destroyed, and it zeroes
		// attack once more.
		crippling.SetTarget(testCard);
		crippling.OnCast();		
		Assert.AreEqual(2, testCard.attachedCards.Count);
		Assert.AreEqual(0, testCard.attack);
		Assert.AreEqual(health+2, testCard.curHealth);
	}
}
