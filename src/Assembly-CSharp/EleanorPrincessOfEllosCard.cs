/*
 * Defines an ally card that gets +1 attack and cannot be attacked while its owner's side has two
 * or more allies, as long as GameModel allows its passive abilities. Both effects are recomputed
 * on every query rather than stored. The test casts two copies to show the buff, then counts an
 * enemy ally's attack targets before and after one copy dies.
 */
using UnityEngine;
using System;
using SharpUnit;

public class EleanorPrincessOfEllosCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Eleanor, Princess of Ellos";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 2;
		parent.attack = 2;
		parent.maxHealth = 1;
	}
	
	public override bool CanCast()
	{
		return CanCastOnlyOneAlly();
	}
	
	public override int GetAttackValueChange(QuasaRelCard card)
	{
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return 0;
		}
		if(card != parent)
		{
			return 0;
		}
		// The count includes this card when it is among its side's allies: alone it gives 1 and no
		// bonus, and with a second ally it gives 2 and +1.
		if(GameModel.AlliesCount(parent.ownerSide) >= 2)
		{
			return 1;
		}
		return 0;
	}
	
	public override bool CanBeAttacked(QuasaRelCard check)
	{
		if(check != parent)
		{
			return true;
		}
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return true;
		}
		// Returns false, so this card cannot be attacked, under the same two-ally threshold that
		// grants the attack bonus.
		return GameModel.AlliesCount(parent.ownerSide) < 2;
	}
}

public class EleanorPrincessOfEllosCard_Test : TestCase
{
    QuasaRelCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(21, CardSet.Fates);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {
        QuasaRelCard otherAlly = new QuasaRelCard(21, 1);
        GameModel.AddAlly(otherAlly);
        otherAlly.MakeReadied();
        QuasaRelCard eleanorCopy = new QuasaRelCard(21, 0);
        GameModel.AddHand(eleanorCopy);
        //Show Eleanor getting buffed from playing a second ally
        GameModel.Cast(testCard);
        int power = testCard.attack;
        GameModel.Cast(eleanorCopy);
        Assert.AreEqual(power+1, testCard.attack);

        GameModel.EndTurn();
        Assert.AreEqual(1, GameModel.GetAttackTargets(otherAlly).Count);
        eleanorCopy.Damage(99);
        eleanorCopy.Update(5f);
        Assert.AreEqual(1, GameModel.EnemyAlliesCount());
        Assert.AreEqual(1, GameModel.GetAttackTargets(otherAlly).Count);
    }
}
