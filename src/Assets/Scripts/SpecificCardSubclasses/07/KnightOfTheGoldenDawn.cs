using UnityEngine;
using System.Linq.Expressions;

/*
5 – Knight of the Golden Dawn
Priest Ally
Uncommon
Heal your hero for the amount healed to this ally.
Gain attack equal to the number of all attachments on him.
*/

public class KnightOfTheGoldenDawn : SpecificCard {
	
	public KnightOfTheGoldenDawn () {
		
	}
	
	public override void Init ()
	{
		parent.cardName = "Knight of the Golden Dawn";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 5;
		parent.attack = 4;
		parent.maxHealth = 6;
	}
	
	public override void OnHealed(QuasaRelCard card, QuasaRelCard source, int amount) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return;
		}
		if (card != parent) {
			return;
		}
		GameModel.GetHero(parent).Heal(amount, parent);
	}
	
	public override void OnCardAttached(QuasaRelCard attachedCard) {
		parent.UpdateAttack();
	}
	
	public override void OnCardDetached(QuasaRelCard attachedTo, QuasaRelCard removed, bool dontKill, int sideBeforeGraveyard) {
		parent.UpdateAttack();
	}
	
	public override int GetAttackValueChange(QuasaRelCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		if (card != parent) {
			return 0;
		}
		return parent.AttachedCardsCount();
	}
}
