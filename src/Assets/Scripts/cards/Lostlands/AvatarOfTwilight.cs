/*
 * When this ally is itself summoned for the first time and its passive abilities are usable, it
 * pulls up to two Twilight Tribe allies costing 5 or less out of the graveyard and puts them into
 * play as 1/1 allies without a summon.
 */
using UnityEngine;
using System.Collections.Generic;

public class AvatarOfTwilight : SpecificCard {
	public AvatarOfTwilight(){
	}
	public override void Init() {
		parent.cardName = "Avatar of Twilight";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.TwilightTribe;
		parent.castCost = 6;
		parent.attack = 4;
		parent.maxHealth = 4;
	}
	public override bool CanCast() {
		return CanCastOnlyOneAlly ();
	}
	public override void OnSummoned(QuasaRelCard obj) {
		if(parent.summonedAlready) {
			return;
		}
		if(obj != parent) {
			return;
		}
		if(!GameModel.CheckCanUsePassiveAbilities (parent)) {
			return;
		}
		List<QuasaRelCard> used = new List<QuasaRelCard>();
		int summoned = 0;
		// Each pass scans from the highest graveyard index down; used stops a card being tried
		// twice, and a pass that finds no eligible untried card ends the loop.
		while(summoned < 2) {
			bool valid = false;
			for(int a = GameModel.GraveyardCount()-1; a >= 0; a--) {
				QuasaRelCard card = GameModel.GetGraveyard(a);
				if(used.Contains (card)) {
					continue;
				}
				if(card.cardType != CardTypeEnum.Ally || card.cardSubType != CardSubTypeEnum.TwilightTribe || card.castCost > 5) {
					continue;
				}
				valid = true;
				used.Add (card);
				if(card.CanCast ()) {
					GameModel.RemoveGraveyard (card, true);
					summoned++;
					card.summonedAlready = true;
					card.maxHealth = 1;
					card.baseHealth = 1;
					card.curHealth = 1;
					card.baseAttack = 1;
					card.attack = 1;
					GameModel.AddAllyWithoutSummoning (card);
					card.UpdateAttack ();
					break;
				}
			}
			if(!valid) {
				return;
			}
		}
	}
}
