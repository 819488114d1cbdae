/*
 * Checks the mapping from card number to card script. Before each test, SetUp puts a new GameModel
 * in the static GameModel.model; each test then builds QuasaRelCard objects and reads their script
 * type, name and stats. NumberAndSet turns each key in CardRegistry.cards back into a card number,
 * so every registered script is built once.
 */
using System;
using System.Collections.Generic;
using SharpUnit;

// The card registry: a card's number reaches its script through QuasaRelCard.SetCard.
public class CardRegistry_Test : TestCase
{
	public override void SetUp()
	{
		GameModel.model = new GameModel();
	}

	[Test]
	public void TestEveryRegisteredNumberBuildsItsScript()
	{
		foreach (KeyValuePair<string, Type> entry in CardRegistry.cards)
		{
			QuasaRelCard card = new QuasaRelCard(NumberAndSet(entry.Key), 0);
			Assert.AreEqual(entry.Value, card.cardScript.GetType());
			Assert.True(card.castCost != 999);
		}
	}

	[Test]
	public void TestHeroNumberGivesHero()
	{
		QuasaRelCard banebow = new QuasaRelCard(13, 0);
		Assert.AreEqual("Banebow", banebow.cardName);
		Assert.AreEqual(CardTypeEnum.Hero, banebow.cardType);
		Assert.True(banebow.maxHealth > 0);
	}

	[Test]
	public void TestUnregisteredNumberLoadsEmptyScript()
	{
		QuasaRelCard card = new QuasaRelCard(999, 0);
		// With no registered script, the card still gets one: the base SpecificCard type itself.
		Assert.AreEqual(typeof(SpecificCard), card.cardScript.GetType());
	}

	// The number, with its set's offset, that SetCard turns into this class name.
	private static int NumberAndSet(string className)
	{
		// The first two letters name the set and the rest is the number; int.Parse throws if the
		// rest is not digits. For example, "ex012" gives 10000 + 12 = 10012, while an unlisted
		// prefix such as "se" in "se045" falls to default and gives 45.
		int number = int.Parse(className.Substring(2));
		switch (className.Substring(0, 2))
		{
			case "ex": return 10000 + number;
			case "sf": return 20000 + number;
			case "ll": return 30000 + number;
			default: return number;
		}
	}
}
