/*
 * Defines an ally with steadfast whose free ability discards one Ability card from the hand
 * GameModel reports, giving this card 2 base attack and 1 health.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class KnightOfUnaxioCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Knight of Unaxio";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 4;
		parent.attack = 3;
		parent.maxHealth = 5;
	}
	
	/// <summary>
	/// Steadfast applies only to this card itself, and only while its passive abilities are
	/// allowed.
	/// </summary>
	public override bool CheckHasSteadfast(QuasaRelCard check)
	{
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return false;
		}
		if(check != parent)
		{
			return false;
		}
		return true;
	}

	public override int AbilityCost()
	{
		return 0;
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	public override void StartTargeting()
	{
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}

	public override List<QuasaRelCard> GetAbilityTargets()
	{
		List<QuasaRelCard> returnVal = new List<QuasaRelCard>();
		for(int i = 0; i < GameModel.HandCount(); i++)
		{
			QuasaRelCard card = GameModel.GetHand(i);
			if(card.cardType == CardTypeEnum.Ability)
			{
				returnVal.Add(card);
			}
		}
		return returnVal;
	}

	/// <summary>
	/// Usable only while the hand holds at least one Ability card, which is the candidate list
	/// GetAbilityTargets builds.
	/// </summary>
	public override bool CanUseAbility()
	{
		return GetAbilityTargets().Count > 0;
	}

	public override void OnUseAbility()
	{
		// The card is taken out of the hand and put in the graveyard before the discard
		// notification fires; only then is this card buffed.
		GameModel.RemoveHand(targets[0]);
		GameModel.AddGraveyard(targets[0]);
		GameModel.OnDiscardFromHand(parent.ownerSide, targets[0]);
		parent.GainBaseAttack(2);
		parent.GainHealth(1);
	}
}

public class KnightOfUnaxioCard_Test : TestCase
{
    QuasaRelCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(19, CardSet.Fates);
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
