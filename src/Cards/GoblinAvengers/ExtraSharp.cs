/*
 * Defines an attachment ability that gives one friendly ally +2 attack until OnTurnStart removes
 * it, plus a test. Targets come from the friendly allies that can take attachments. OnCast
 * attaches the card to the first target and asks that ally to recompute attack, which picks up the
 * bonus through GetAttackValueChange.
 */
using UnityEngine;
using System.Collections.Generic;  
using SharpUnit;

public class ExtraSharp  : SpecificCard
{        
	public ExtraSharp() 
	{
	}
    public override void Init()
	{
		parent.cardName = "Extra Sharp";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 2;
	}

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        // Clearing first drops any target chosen in an earlier targeting pass, so targets[0] in
        // OnCast is the new choice.
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer(); 
    }

    public override List<QuasaRelCard> GetTargets()
    {
        return GetTargets_FriendlyAllies_ForAttachment();
    }

    public override void OnCast()
    {
        QuasaRelCard target = targets[0];
        parent.attachedTo = targets[0];
        // Attaching before UpdateAttack matters, because GetAttackValueChange grants the bonus
        // only once the target's attachedCards contains this card.
        target.AttachCard(parent);
        target.UpdateAttack();
    }

    public override void OnTurnStart()
    {
        parent.attachedTo.RemoveAttachedCard(parent, false);
    }

    public override bool CanCast()
    {
        if (GetTargets().Count > 0)
        {
            return true; 
        }
        return false; 
    }

    public override int GetAttackValueChange(QuasaRelCard card)
    {
        // Any card not carrying this attachment gets 0 and the carrier gets 2, so an ally with
        // attack 1 hits for 3.
        if (!card.attachedCards.Contains(parent))
        {
            return 0;
        }
        return 2;
    }
}

public class ExtraSharp_Test : TestCase
{
    private static int CARD_NUMBER = 154;
    private QuasaRelCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER, 0);
        QuasaRelCard hero = new QuasaRelCard(1, 0); // Redcap
        GameModel.SetHero(hero);
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1); // Redcap
        GameModel.SetHero(enemyHero);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestCast()
    {
        QuasaRelCard testAlly = new QuasaRelCard(47, 0); // Tease
        // Low attack and high health let the test measure damage one hit at a time without the
        // ally dying.
        testAlly.attack = 1; // make 1 attack, but with 100 health
        testAlly.curHealth = 100;
        GameModel.AddAlly(testAlly);
  
        QuasaRelCard enemyAlly = new QuasaRelCard(40, 1); // Eule
        enemyAlly.SetHealth(8);
        GameModel.AddAlly(enemyAlly);

        // first hit is one damage
        GameModel.Attack(testAlly, enemyAlly);
        Assert.AreEqual(7,enemyAlly.curHealth);

        // cast card; next attack will do 3
        testCard.SetTarget(testAlly);
        testCard.OnCast();

        GameModel.Attack(testAlly, enemyAlly);
        Assert.AreEqual(4,enemyAlly.curHealth);  // 7 - (1+2)

        // check wears off after two turns
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Attack(testAlly, enemyAlly);// ignore summoning sickness
        // After two turn ends the bonus is gone and the hit is back to 1, so health goes from 4 to
        // 3.
        Assert.AreEqual(3, enemyAlly.curHealth);
    }

}
