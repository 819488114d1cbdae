/*
 * Defines an ally whose free ability can always be used and gives it 3 base attack, after which it
 * destroys itself at the end of that turn.
 */
using UnityEngine;
using SharpUnit;

public class TwilightOpportunistCard : SpecificCard
{
	/// <summary>
	/// Set by the ability and read at turn end, which ties the self-destruction to the turn the
	/// ability was used.
	/// </summary>
	private bool usedAbility;

	public override void Init()
	{
		parent.cardName = "Twilight Opportunist";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.TwilightTribe;
		parent.castCost = 2;
		parent.attack = 0;
		parent.maxHealth = 4;
	}

	public override int AbilityCost()
	{
		return 0;
	}

	public override bool CanUseAbility()
	{
		return true;
	}

	public override void OnUseAbility()
	{
		usedAbility = true;
		parent.GainBaseAttack(3);
	}

	public override void OnTurnEnd()
	{
		if(usedAbility)
		{
			parent.Damage(99, 0f, parent, false, false, AttackTypeEnum.EndOfTurn);
			// Reset so that the flag does not carry into a later turn.
			usedAbility = false;
		}
	}
}

public class TwilightOpportunistCard_Test : TestCase
{
    QuasaRelCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(13, CardSet.Fates);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {
    }
}
