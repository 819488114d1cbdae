/*
 * Hunter armor that draws a card for its owner each time an enemy ally is destroyed by damage
 * dealt in combat. OnDamage notes enemy allies hit for at least their current health during
 * combat, OnDestroyed draws and removes a noted ally when it dies, and the list is emptied at
 * every turn start and end.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrideOfTheMountainCard : SpecificCard {
	private List<QuasaRelCard> alliesToDrawCardFor = new List<QuasaRelCard>();
	
	public PrideOfTheMountainCard () : base() {
		
	}
	
	public override void Init () {
		parent.cardName = "Pride of the Mountain";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 4;
		parent.defense = 1;
		parent.durability = 4;
	}
	
	public override void OnDamage (QuasaRelCard damagedCard, DamageInfo di) {
		if (damagedCard.cardType != CardTypeEnum.Ally) {
			return;
		}
		if (damagedCard.ownerSide == parent.ownerSide) {
			return;
		}
		// Damage equal to current health counts, e.g. 3 damage on an ally with 3 health is noted.
		if (di.damage < damagedCard.curHealth) {
			return;
		}
		if (!GameModel.gameData.inCombat) {
			return;
		}
		alliesToDrawCardFor.Add(damagedCard);
	}
	
	public override void OnDestroyed (QuasaRelCard card) {
		if (card.cardType != CardTypeEnum.Ally) {
			return;
		}
		if (card.ownerSide == parent.ownerSide) {
			return;
		}
		if (alliesToDrawCardFor.Contains(card)) {
			GameModel.Draw(parent.ownerSide);
			alliesToDrawCardFor.Remove(card);
		}
	}
	
	public override void OnTurnStart() {
		alliesToDrawCardFor.Clear();
	}
	
	public override void OnTurnEnd() {
		alliesToDrawCardFor.Clear();
	}
}
