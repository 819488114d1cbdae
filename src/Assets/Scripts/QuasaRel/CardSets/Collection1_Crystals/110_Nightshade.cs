/*
 * Defines Nightshade, a 1-attack, 2-health ally with the Stealth and Ambush keywords and no custom
 * hooks beyond always being castable. Its test places it against a readied enemy ally and logs the
 * stealth checks. It then expects Nightshade to be missing from that ally's attack targets and to
 * take no damage when it attacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SharpUnit;
public class NightshadeCard: SpecificCard
{
	public NightshadeCard ()
	{
	}
	
	public override void Init() {
		parent.cardName = "Nightshade";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 2;
		parent.curHealth = 2;
		// Keywords are a bit-flag set, so both abilities are combined with bitwise OR.
		parent.keywords = KeywordAbilities.Stealth | KeywordAbilities.Ambush;
	}

	public override bool CanCast()
	{
		return true;
	}
}
public class NightshadeCard_Test : TestCase
{
	static int CARD_NUMBER = 110;
	QuasaRelCard testCard;
	
	public NightshadeCard_Test ()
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
	public void Nightshade ()
	{
		Debug.Log ("*** Nightshade Test ***");
		
		QuasaRelCard hero0 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero0);
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero1);
		QuasaRelCard ally1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally1);
		ally1.MakeReadied ();
		
		GameModel.AddAlly(testCard);
	
		Debug.Log ("   CheckHasStealth " + GameModel.CheckHasStealth (testCard));
		Debug.Log ("   CheckCanUseStealth " + GameModel.CheckCanUseStealth (testCard));
		Debug.Log ("   CheckCanUsePassiveAbilities " + GameModel.CheckCanUsePassiveAbilities (testCard));
		
		GameModel.EndTurn ();
		
		List<QuasaRelCard> list = GameModel.GetAttackTargets (ally1, false);
		Assert.False (list.Contains (testCard));

		// Nightshade is the attacker here, and the assertion expects it to keep full health
		// afterward.
		GameModel.Attack (testCard, ally1);
		Assert.AreEqual (testCard.maxHealth, testCard.curHealth);
	}
}
