/*
 * Fan of Blades is a rogue weapon (cost 6, attack 1, durability 4) that lets its owner's hero
 * attack up to four times a turn, each time against a different target.
 * CheckShouldExhaustAfterAttack records each of the hero's targets in usedTargets. CanBeAttackedBy
 * then refuses those targets to that hero. The list is emptied on cast and at turn end. When the
 * weapon is destroyed, its owner draws a card.
 */
using System;
using System.Collections.Generic;

public class FanOfBladesScript : SpecificCard {
	/* ==================================================
	 * ### VAR
	 * ================================================== */
	private List<QuasaRelCard> usedTargets = new List<QuasaRelCard>();
	
	/* ==================================================
	 * ### STATIC
	 * ================================================== */
	public FanOfBladesScript() {
	}
	
	/* ==================================================
	 * ### MAIN
	 * ================================================== */
	public override void Init () {
		parent.cardName = "Fan of Blades";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 6;
		parent.attack = 1;
		parent.durability = 4;
	}
	
	public override bool CheckShouldExhaustAfterAttack(QuasaRelCard check) {
		if (check != GameModel.GetHero(parent)) {
			return true;
		}
		// The target is recorded before the count check, so the fourth target is stored too.
		usedTargets.Add(GameModel.gameData.target);
		// attackCount 1 to 3 keeps the hero ready; the fourth attack exhausts it.
		if (check.attackCount < 4) {
			return false;
		}
		return true;
	}
	
	public override void OnDestroyed(QuasaRelCard card) {
		if (card != parent) {
			return;
		}
		// If the hero has already attacked during its owner's turn, losing the weapon fully
		// exhausts it.
		if (GameModel.GetHero(parent).attackCount > 0 && GameModel.CurSide(null) == parent.ownerSide) {
			GameModel.GetHero(parent).SetFullyExhausted(true);
		}
		GameModel.Draw(parent.ownerSide);
	}
	
	public override void OnCast() {
		usedTargets.Clear();
		GameModel.AddItem(parent);
	}
	
	public override void OnTurnEnd() {
		usedTargets.Clear();
	}
	
	public override bool CanBeAttackedBy(QuasaRelCard check, QuasaRelCard attacker) {
		if (attacker != GameModel.GetHero(parent)) {
			return true;
		}
		if (usedTargets.Contains(check)) {
			return false;
		}
		return true;
	}
}
