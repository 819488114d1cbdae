/*
 * Tests card 17 as hero: using its ability is expected to add 2 damage to its fights. Each attack
 * follows an EndTurn, so testCard and an ally take turns attacking each other. The bonus is
 * expected on testCard's attack right after the use and on the damage it deals back in the next
 * attack against it, but not on its own attack after that.
 */
using UnityEngine;
using SharpUnit;

public class se017_Test : TestCase
{
    QuasaRelCard testCard;
    //-----------------------------------------------------------------	
    private static int CARD_NUMBER = 17;
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        // Unlike the other tests here, SetUp doesn't make the card the hero; TestDamage does that
        // first.
        testCard = new QuasaRelCard(CARD_NUMBER,0);
    }

	//-----------------------------------------------------------------	
    public override void TearDown()
    {
    }
    //-----------------------------------------------------------------	
    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER,testCard.cardNumber);
    }
    //-----------------------------------------------------------------	
    [Test]
    public void TestDamage()
    {
        GameModel.SetHero(testCard);
        QuasaRelCard target1 = new QuasaRelCard(45,1);	//Claw Farmer
        GameModel.AddAlly(target1);
        QuasaRelCard target2 = new QuasaRelCard(45,1);	//Claw Farmer
        GameModel.AddAlly(target2);
        QuasaRelCard target3 = new QuasaRelCard(45,1);	//Claw Farmer
        GameModel.AddAlly(target3);
        QuasaRelCard target4 = new QuasaRelCard(45,1);	//Claw Farmer
        GameModel.AddAlly(target4);

        QuasaRelCard weapon1 = new QuasaRelCard(184,0);
        GameModel.AddItem(weapon1);	//Chupacabra, self equip
        // The weapon's attack is saved before any use, so later checks measure the bonus on top of
        // it.
        int attackCheck = weapon1.attack;

        GameModel.EndTurn();
        int lastHealth = testCard.maxHealth;
        // target1 attacks and takes weapon1.attack back as counter damage, while testCard loses
        // target1.attack.
        GameModel.Attack(target1,testCard);	//Check no damage bonus
        Assert.AreEqual(target1.maxHealth-weapon1.attack,target1.curHealth);
        Assert.AreEqual(lastHealth-target1.attack,testCard.curHealth);

        GameModel.EndTurn();
        testCard.OnUseAbility();
        lastHealth = testCard.curHealth;
        GameModel.Attack(testCard,target2);	//Check damage bonus
        // Example: if attackCheck were 3, target2 would end at maxHealth minus 5; testCard is
        // expected to take no damage back here.
        Assert.AreEqual(target2.maxHealth-attackCheck-2,target2.curHealth);
        Assert.AreEqual(lastHealth,testCard.curHealth);

        lastHealth = testCard.curHealth;
        GameModel.EndTurn();
        GameModel.Attack(target3,testCard);
        // Counter damage on target3 still includes the 2 one turn after the use.
        Assert.AreEqual(target3.maxHealth-attackCheck-2,target3.curHealth);
        Assert.AreEqual(lastHealth-target3.attack,testCard.curHealth);

        GameModel.EndTurn();
        lastHealth = testCard.curHealth;
        GameModel.Attack(testCard,target4);	//Check no damage bonus
        // Two turns later the bonus is expected to be gone.
        Assert.AreEqual(target4.maxHealth-attackCheck,target4.curHealth);
        Assert.AreEqual(lastHealth-target4.attack,testCard.curHealth);
    }
}
