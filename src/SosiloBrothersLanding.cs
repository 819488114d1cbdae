/*
 * Lets the owner arm this location on their own turn. If it is still the active location at turn
 * end, the owner draws two cards for each ability or location discarded from their hand that turn.
 * On the opponent's turn, after an opposing ally was killed, using it discards one card from the
 * enemy hand at an index derived from a game id and the deck size.
 */
using SharpUnit;

public class SosiloBrothersLanding: SpecificCard
{
	private bool abilityActivated = false;

	public override void Init()
	{
		parent.cardName = "Sosilo: Brother's Landing";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;

		parent.cardType = CardTypeEnum.Location;
		parent.cardSubType = CardSubTypeEnum.None;

		parent.castCost = 0;

		parent.usesShadowEnergy = true;
	}
	public override bool CanCast()
	{
		return GameModel.CanCastLocation(5, parent);
	}
	public override void OnCast()
	{
		GameModel.AddLocation(parent);
		abilityActivated = false;
	}
	public override int AbilityCost()
	{
		return (GameModel.CurSide() == parent.ownerSide) ? 1 : 0;
	}
	public override bool CanUseAbility()
	{
		if(GameModel.CurSide() == parent.ownerSide)
			return true;
		else
			return GameModel.gameData.opposingAllyWasKilledThisTurn;
	}
	public override int NumberOfAbilityTargets()
	{
		return 0;
	}
	public override void OnUseAbility()
	{
		if(GameModel.CurSide() == parent.ownerSide)
		{
			abilityActivated = true;
		}
		else
		{
			// Returns early on an empty hand, which also keeps the modulo below from dividing by
			// zero.
			if(GameModel.EnemyHandCount() == 0)
				return;
			int index;
			// Example: with mid 7, a deck of 10 and an enemy hand of 4, the index is (613 + 7 +
			// 10) % 4 = 2.
			if(GameManager.mid != 0)
				index = (613 + GameManager.mid + GameModel.DeckCount()) % GameModel.EnemyHandCount();
			else
				index = (613 + GameManager.qid + GameModel.DeckCount()) % GameModel.EnemyHandCount();
			QuasaRelCard card = GameModel.GetEnemyHand(index);
			GameModel.RemoveHand(card);
			int side = 1 - GameModel.CurSide();
			GameModel.AddGraveyard(card);
			GameModel.OnDiscardFromHand(side, card);
		}
	}
	public override void OnTurnStart()
	{
		abilityActivated = false;
	}
	public override void OnTurnEnd()
	{
		// Three such discards give 6 draws.
		int draw = GameModel.gameData.abilitiesOrLocationsDiscardedFromMyHandThisTurn * 2;
		if(GameModel.CurSide() == parent.ownerSide && GameModel.GetActiveLocation() == parent && abilityActivated)
		{
			for(int i = 0; i < draw; i++)
				GameModel.Draw(parent.ownerSide);
		}
		abilityActivated = false;
	}
}

public class SosiloBrothersLanding_Test: TestCase
{
	private QuasaRelCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(182, CardSet.Lands, 0);
	}
	public override void TearDown()
	{}
	[Test]
	public void TestAbility()
	{}
}
