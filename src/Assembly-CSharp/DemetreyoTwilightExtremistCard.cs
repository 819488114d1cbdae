/*
 * Defines an ally card that gains haste only while at least two allies of its subtype are counted,
 * and that destroys itself at the end of the turn in which it was freshly summoned. Both rules are
 * answers to queries and turn events from the game model, so the card keeps no fields of its own.
 * The paired test class rebuilds the static game model in SetUp, then checks the self-destruction
 * case, the survival case and the haste case.
 */
using UnityEngine;
using SharpUnit;

public class DemetreyoTwilightExtremistCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Demetreyo, Twilight Extremist";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.TwilightTribe;
		parent.castCost = 3;
		parent.attack = 4;
		parent.maxHealth = 2;
	}
	
	public override bool CanCast()
	{
		return CanCastOnlyOneAlly();
	}
	
	/// <summary>
	/// Answers only for its own card. With this card as the only TwilightTribe ally the count is 1
	/// and haste is denied; one more such ally brings it to 2 and grants haste.
	/// </summary>
	public override bool CheckHasHaste(QuasaRelCard check)
	{
		if(check != parent)
		{
			return false;
		}
		int count = 0;
		for(int i = 0; i < GameModel.AlliesCount(); i++)
		{
			QuasaRelCard ally = GameModel.GetAlly(i);
			if(ally.cardSubType == CardSubTypeEnum.TwilightTribe)
			{
				count++;
			}
		}
		return count > 1;
	}
	
	public override void OnTurnEnd()
	{
		// Both flags are checked, so a card that entered without a fresh summon, as in the
		// AddAllyWithoutSummoning test, survives the turn end.
		if(parent.justSummoned && !parent.summonedAlready)
		{
			// The 99 damage is far above its maximum health of 2, so the hit is lethal; it is
			// tagged EndOfTurn and sourced from the card itself.
			parent.Damage(99, 0f, parent, false, false, AttackTypeEnum.EndOfTurn);
		}
	}
}

public class DemetreyoTwilightExtremistCard_Test : TestCase
{
    QuasaRelCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(23, CardSet.Fates);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestDeathAtEndOfSummonedTurn()
    {
        GameModel.Cast(testCard);
        GameModel.EndTurn();
        testCard.Update(2);
        Assert.True(GameModel.GraveyardContains(testCard));
    }

    [Test]
    public void TestDeathAtEndOfSummonedTurn2()
    {
        GameModel.AddAlly(testCard);
        GameModel.EndTurn();
        testCard.Update(2);
        Assert.True(GameModel.GraveyardContains(testCard));
    }

    [Test]
    public void TestSurvivalIfNotSummoned()
    {
        GameModel.RemoveHand(testCard);
        GameModel.AddAllyWithoutSummoning(testCard);
        GameModel.EndTurn();
        testCard.Update(2);
        Assert.False(GameModel.GraveyardContains(testCard));
    }

    [Test]
    public void TestNoDoubleHaste()
    {
        GameModel.AddAlly(testCard);
        Assert.False(testCard.CanAttack());
        QuasaRelCard extraAlly = new QuasaRelCard(13, CardSet.Fates);
        QuasaRelCard extraAlly2 = new QuasaRelCard(13, CardSet.Fates);
        QuasaRelCard checkAlly = new QuasaRelCard(21, CardSet.Prophecies, 1);
        QuasaRelCard checkAlly2 = new QuasaRelCard(21, CardSet.Prophecies, 1);
        GameModel.AddAlly(extraAlly);
        GameModel.AddAlly(checkAlly);
        GameModel.AddAlly(checkAlly2);
        Assert.True(testCard.CanAttack());
        GameModel.Attack(testCard, checkAlly);
        // After one attack, adding another ally must not give the card a second attack in the same
        // turn.
        Assert.False(testCard.CanAttack());
        GameModel.AddAlly(extraAlly2);
        Assert.False(testCard.CanAttack());
    }
}
