using UnityEngine;


/*
4 – Elizabeth Winterborn
Priest Ally
Rare
Has +2 attack while damaged.
At the end of each turn, if undamaged, draw a card.
*/

public class ElizabethWinterborn : SpecificCard {

	public ElizabethWinterborn () {		
	}
	
	public override void Init ()
	{
		parent.cardName = "Elizabeth Winterborn";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 0;
		parent.maxHealth = 5;
	}
	
	public override bool CanCast ()
	{	
		return CanCastOnlyOneAlly();
	}
	
	public override int GetAttackValueChange(QuasaRelCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		if (card != parent) {
			return 0;
		}
		if (parent.curHealth == parent.maxHealth) {
			return 0;
		}
		return 2;
	}
	
	public override void OnTurnEnd() {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return;
		}
		if (parent.curHealth < parent.maxHealth) {
			return;
		}
		
		GameModel.Draw(parent.ownerSide);
	}
}
