/*
 * Defines an ally that reduces damage to its own hero by 1 while every ally on its side is a
 * Templar. Damage of type EmptyDeck is not reduced.
 */
using UnityEngine;
using SharpUnit;

public class GuardianOfUnaxioCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Guardian of Unaxio";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 5;
		parent.attackType = AttackTypeEnum.Magic;
	}
	
	/// <summary>
	/// Also returns true for an empty ally list, because the loop fails only on a non-Templar ally;
	/// the guardian itself is set to Templar in Init, so it never breaks the check.
	/// </summary>
	bool AllAlliesAreTemplar()
	{
        for(int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
        {
            if(GameModel.GetAlly(parent.ownerSide, i).cardSubType != CardSubTypeEnum.Templar)
            {
                return false;
            }
        }
        return true;
    }

	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return 0;
		}
		// Only damage aimed at the hero that GetHero(parent) returns is reduced.
		if(check != GameModel.GetHero(parent))
		{
			return 0;
		}
		if(damageType == AttackTypeEnum.EmptyDeck)
		{
			return 0;
		}
		return AllAlliesAreTemplar() ? 1 : 0;
	}
}

public class GuardianOfUnaxioCard_Test : TestCase
{
    QuasaRelCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(16, CardSet.Fates);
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
