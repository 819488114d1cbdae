/*
 * A 2-cost shadow-energy weapon that grants Ambush to its own hero and returns to its original
 * owner's deck after striking. Its 0-cost ability finds the enemy ally with the highest cast cost
 * and makes the current hero attack it. That attack is skipped if the ally is immune to shadow
 * abilities or the attack is not allowed. Using the ability sets abilityWasActivated. That flag
 * makes a hit or a trip to the graveyard report shadow energy use, and it resets at turn start and
 * end.
 */
using UnityEngine;
using System.Collections.Generic;

public class Boomerang : SpecificCard {

	/// <summary>
	/// Set by OnUseAbility and read on hit or graveyard entry to report shadow energy use.
	/// </summary>
	private bool abilityWasActivated = false;

	public override void Init()
	{
		parent.cardName = "Boooomerang";
        parent.rarity = RarityEnum.Common;
		parent.usableBy =  UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 2;
        parent.attack = 2;
        parent.durability = 1; 
        parent.usesShadowEnergy = true;

	}

	public override bool CanCast() {
		return true;
	}

	public override int AbilityCost() {
		return 0;
	}

	public override bool CheckHasAmbush(QuasaRelCard check) {
		if (check != GameModel.GetHero(parent)) { return false; }
		return true;
	}

	public override void OnEnterGraveyard(QuasaRelCard check) {
		if (check != parent) { return; }
		if (abilityWasActivated == true) {
			GameModel.OnUsedShadowEnergy(parent);
		}
	}

	public override void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target) {
		if (GameModel.GetHero(parent) != attacker) { return; }
		if (abilityWasActivated == true) {
			GameModel.OnUsedShadowEnergy(parent);
		}
		// Pulled from both the item slot and the graveyard, then reset, so the card exists only in
		// the deck afterwards.
		GameModel.RemoveItem(parent);
		GameModel.RemoveGraveyard(parent);
		parent.ResetCard();


		parent.ownerSide = parent.originalOwner;

		int curSide = GameModel.CurSide();
		// The current side is switched so that the side-less deck calls below act on the original
		// owner's deck; it is restored at the end.
		GameModel.SetCurSide(parent.ownerSide);

		List<QuasaRelCard> tempDraw = new List<QuasaRelCard>();
		// The deck is emptied into tempDraw, this card is added first, and the saved cards are
		// re-added in their original order.
		while (GameModel.DeckCount() > 0) {
			QuasaRelCard tempCard = GameModel.GetDeck(0);
			tempDraw.Add(tempCard);
			GameModel.RemoveDeck(tempCard);
		}
		GameModel.AddDeck(parent);
		for (int i = 0; i < tempDraw.Count; i++) {
			GameModel.AddDeck(tempDraw[i]);
		}
		GameModel.SetCurSide(curSide);
	}

	public override bool CanUseAbility() {

		if (GetTargets_EnemyAllies().Count <= 0) {
			return false;
		}
		return true;
	}

	public override void OnUseAbility() {
		QuasaRelCard target = null;
		int target_cast = 0;

		// Because target_cast starts at 0 and the test is strict, allies costing 0 are never
		// picked; with costs 2, 4, 4 the first 4 wins.
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			QuasaRelCard temp = GameModel.GetEnemyAlly(i);
			if (temp.castCost > target_cast) {
				target = temp;
				target_cast = temp.castCost;
			}
		}


		// The flag is set before the immunity check, so the shadow energy is reported even when no
		// attack follows.
		abilityWasActivated = true;

		if (target != null) {
			if (target.cardScript.IsImmuneToShadowAbilities() ) {return;}
			if ( GameModel.GetHero().CanAttack(false) == true && target.CanBeAttackedBy( GameModel.GetHero() ) == true) {
				GameModel.Attack( GameModel.GetHero(), target);
			}
		}
	}


	public override void OnTurnStart() {
		abilityWasActivated = false;
	}

	public override void OnTurnEnd() {
		abilityWasActivated = false;
	}
}
