/*
 * Defines an ally whose free, single-target ability destroys another ally and grows this card by 2
 * base attack and 2 health.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class GrowingBogDwellerCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Growing Bog-Dweller";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.castCost = 5;
		parent.attack = 3;
		parent.maxHealth = 6;
		parent.attackType = AttackTypeEnum.Claw;
	}

	public override int AbilityCost()
	{
		return 0;
	}

	public override bool CanUseAbility()
	{
		// The ability is offered only when GetAbilityTargets finds at least one candidate.
		return GetAbilityTargets().Count > 0;
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	public override List<QuasaRelCard> GetAbilityTargets()
	{
		List<QuasaRelCard> returnVal = new List<QuasaRelCard>();
		for(int i = 0; i < GameModel.AlliesCount(); i++)
		{
			QuasaRelCard card = GameModel.GetAlly(i);
			// Excludes itself and keeps only allies that can currently be damaged and that this
			// card may target.
			if(card != parent && card.CanBeDamaged(false) && card.CanBeTargetedBy(parent))
			{
				returnVal.Add(card);
			}
		}
		return returnVal;
	}

	public override void OnUseAbility()
	{
		// The 99 damage acts as a kill for the chosen target; targets[0] is filled during
		// targeting, and NumberOfAbilityTargets limits the choice to one.
		targets[0].Damage(99);
		parent.GainBaseAttack(2);
		parent.GainHealth(2);
	}

	public override void StartTargeting()
	{
		// Clears targets left over from an earlier use so that the new choice lands in targets[0].
		targets.Clear();
		MoveCameraToPlayer();
	}
}

public class GrowingBogDwellerCard_Test : TestCase
{
    QuasaRelCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(20, CardSet.Fates);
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
