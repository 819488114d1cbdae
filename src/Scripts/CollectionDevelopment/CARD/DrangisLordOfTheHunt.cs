/*
 * Defines a rare Hunter ally (6 cost, 4/8, one-copy cast rule). While usable, its passive gives
 * every other friendly Hunter ally +1 attack and +1 health. It also gives friendly Hunter allies
 * ambush when they attack.
 */
using UnityEngine;
using SmartFoxClientAPI.Data;
using SharpUnit;
using HiddenObjective;

public class DrangisLordOfTheHunt : SpecificCard {

    public DrangisLordOfTheHunt() {
    }

    public override void Init () {
		parent.cardName = "Drangis, Lord of the Hunt";
		
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Hunter;
		
		parent.cardType = CardTypeEnum.Ally;
		
		parent.castCost = 6;
		
		parent.attack = 4;
		parent.maxHealth = 8;
	}
	
	public override bool CanCast() {
		return CanCastOnlyOneAlly();
	}
	
	public override int GetAttackValueChange(QuasaRelCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return 0;
		}
		
		// Drangis leaves itself out of the stat bonus, though CheckHasAmbush has no such check and
		// so also covers it.
		if (card == parent)
		{
			return 0;
		}
		
		if (card.ownerSide != parent.ownerSide)
		{
			return 0;
		}
		
		if (card.usableBy != UsableBy.Hunter)
		{
			return 0;
		}
		
		if (card.cardType != CardTypeEnum.Ally)
		{
			return 0;
		}
		
		return 1;
	}
	
	/// <summary>
	/// Health runs the same checks as attack, so the two bonuses always match.
	/// </summary>
	public override int GetHealthValueChange(QuasaRelCard card) {
		return GetAttackValueChange(card);
	}
	
	public override bool CheckHasAmbush(QuasaRelCard attacker) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return false;
		}
		
		if (attacker.cardType != CardTypeEnum.Ally)
		{
			return false;
		}
		
		if (attacker.ownerSide != parent.ownerSide)
		{
			return false;
		}
		
		if (attacker.usableBy != UsableBy.Hunter)
		{
			return false;
		}
		
		return true;
	}
}
