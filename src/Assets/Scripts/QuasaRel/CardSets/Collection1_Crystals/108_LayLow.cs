/*
 * Defines the Lay Low ability, which enters play as an item. While there, it blocks attacks by
 * cards on its owner's side and hides that side's hero and allies from targeting whenever
 * GameModel.CheckCanUseHidden allows it. OnTurnEnd counts its calls and sends the card to the
 * graveyard on the second one. The test class rebuilds GameModel.model before each test and checks
 * attacking and targeting before the cast, while the effect holds, and after two turn ends.
 */
using UnityEngine;
using SharpUnit;
public class LayLowCard : SpecificCard
{
	/// <summary>
	/// Counts OnTurnEnd calls on this instance. Only the value 2 triggers the graveyard move, so
	/// later calls (3, 4, ...) do not move the card again.
	/// </summary>
	int counter = 0;

	public LayLowCard()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Lay Low";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 3;
	}

	public override bool CanCast()
	{
		return CanCastOnlyOneItem ();
	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}

	public override bool CanAttack(QuasaRelCard check)
	{
		// Any card on the owner's side is refused an attack unless this card is already dying.
		// Enemy cards are never blocked here.
		if (check.ownerSide == parent.ownerSide && !parent.isThisItemOrAbilityDying())
		{
			return false;
		}
		
		return true;
	}

	public override bool CanBeTargeted(QuasaRelCard check, QuasaRelCard targeter)
	{
		if (check.cardType == CardTypeEnum.Hero || check.cardType == CardTypeEnum.Ally)
		{
			if (check.ownerSide == parent.ownerSide && GameModel.CheckCanUseHidden(check))
			{
				return false;
			}
		}
		
		return true;
	}
	
	public override void OnTurnEnd()
	{
		counter++;
		// Example: the first turn end makes counter 1 and the second makes it 2, which discards
		// the card. The LayLow test expects one graveyard card after two EndTurn calls.
		if (counter == 2)
		{
			GameModel.AddGraveyard(parent);
		}
	}
}
public class LayLowCard_Test : TestCase
{
	static int CARD_NUMBER = 108;
	QuasaRelCard testCard;

	public LayLowCard_Test ()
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
	public void LayLow ()
	{
		QuasaRelCard hero0 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero0);
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero1);
		QuasaRelCard ally = new QuasaRelCard(21, 0);
		GameModel.AddAlly(ally);
		ally.MakeReadied();

		Assert.True(ally.CanAttack());
		Assert.True(ally.CanBeTargetedBy(null));
		Assert.True(hero0.CanBeTargetedBy(null));

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		Assert.False(ally.CanAttack());
		Assert.False(hero0.CanAttack());
		Assert.False(ally.CanBeTargetedBy(null));
		Assert.False(hero0.CanBeTargetedBy(null));

		GameModel.EndTurn();
		GameModel.SetCurSide(0);
		GameModel.EndTurn();
		GameModel.SetCurSide(0);

		Assert.AreEqual(1, GameModel.GraveyardCount());
		Assert.True(ally.CanAttack());
		Assert.True(ally.CanBeTargetedBy(null));
		Assert.True(hero0.CanBeTargetedBy(null));
	}

	[Test]
	public void TestWithHero ()
	{
		QuasaRelCard hero0 = new QuasaRelCard(9, 0);
		GameModel.SetHero(hero0);
		QuasaRelCard weapon = new QuasaRelCard(184, 0);
		GameModel.AddItem(weapon);
		QuasaRelCard ally = new QuasaRelCard(21, 0);
		GameModel.AddAlly(ally);
		QuasaRelCard enemyAlly = new QuasaRelCard(21, 1);
		GameModel.AddAlly(enemyAlly);

		Assert.True(hero0.CanAttack());
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		Assert.False(hero0.CanAttack());
	}
}
