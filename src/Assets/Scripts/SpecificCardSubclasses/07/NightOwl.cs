using UnityEngine;

/*
3 – Night Owl
Rogue Ally
Common
Stealth while the opponent has at least as many allies as its controller.
Draw card when destroyed.
*/
public class NightOwl : SpecificCard {
	public NightOwl() {
	}
	
	public override void Init ()
	{
		parent.cardName = "Night Owl";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 2;
	}
	
	public override bool CheckHasStealth(QuasaRelCard check) {
		if (check != parent) {
			return false;
		}
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return false;
		}
		if (GameModel.AlliesCount(1 - parent.ownerSide) < GameModel.AlliesCount(parent.ownerSide)) {
			return false;
		}
		
		return true;
	}
	
	public override void OnDestroyed(QuasaRelCard card) {
		if (card != parent) {
			return;
		}
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return;
		}
		
		GameModel.Draw(parent.ownerSide);
	}
}
