/*
 * An ally that, when cast while a weapon card sits in either graveyard and its passive abilities
 * are usable, targets one weapon, removes it from the game and gains 2 base attack and 1 health.
 * It also gets +1 attack while its own side holds a Weapon item. NumberOfTargets drives targeting
 * from GetTargets, and OnCast adds the ally to play whether or not a target was picked.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class SwordGobbler : SpecificCard {
	public SwordGobbler(){
	}
	public override void Init() {
		parent.cardName = "Sword Gobbler";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 3;
		parent.attackType = AttackTypeEnum.Sword;
	}
	public override bool CanCast() {
		return true;
	}
	public bool OnSummonAbilityActive() {
		bool everyonesTurn = true;
		// Comparing against true just yields the passive-ability check itself.
		return GetTargets ().Count > 0 && (GameModel.CheckCanUsePassiveAbilities(parent) == everyonesTurn);
	}
	public override int NumberOfTargets() {
		return OnSummonAbilityActive () ? 1 : 0;
	}
	public override List<QuasaRelCard> GetTargets() {
		List<QuasaRelCard> potential = new List<QuasaRelCard> ();
		for(int a = 0; a < GameModel.GraveyardCount(); a++) {
			QuasaRelCard card = GameModel.GetGraveyard(a);
			if(card.cardSubType == CardSubTypeEnum.Weapon) {
				potential.Add (card);
			}
		}
		for(int a = 0; a < GameModel.EnemyGraveyardCount(); a++) {
			QuasaRelCard card = GameModel.GetEnemyGraveyard(a);
			if(card.cardSubType == CardSubTypeEnum.Weapon) {
				potential.Add (card);
			}
		}		
		return potential;
	}
	public override void StartTargeting() {
		targets.Clear ();
		MoveToCastPosition ();
		// The camera shows both sides because targets can come from either graveyard.
		MoveCameraToAll ();
	}
	public override void OnCast() {
		if(targets.Count > 0) {
			// Close the graveyard display before taking the chosen weapon out of it.
			GraveyardListDisplay.CloseGraveyard ();
			GameModel.RemoveGraveyard (targets[0], true);
			GameModel.RemoveFromTheGame (targets[0], true);
			parent.GainBaseAttack (2);
			parent.GainHealth (1);
		}
		GameModel.AddAlly (parent);
		targets.Clear ();
	}
	bool CheckForWeaponControlledByFriendlyHero() {
		for(int a = 0; a < GameModel.ItemsCount(parent.ownerSide); a++) {
			QuasaRelCard item = GameModel.GetItem(parent.ownerSide, a);
			if(item.cardSubType == CardSubTypeEnum.Weapon) {
				return true;
			}
		}
		return false;
	}
	public override int GetAttackValueChange(QuasaRelCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities (parent)) {
			return 0;
		}
		// The bonus applies only to this card, never to other cards asked about.
		if(card != parent) {
			return 0;
		}
		return CheckForWeaponControlledByFriendlyHero () ? 1 : 0;
	}
}

public class SwordGobblerTest: TestCase {
	private QuasaRelCard testCard;
	public SwordGobblerTest(): base() { } //nothing to set up
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard (17, CardSet.Lands, 0);
	}
	public override void TearDown() { }
	
	[Test]
	public void TestAbility() {
	}
}
