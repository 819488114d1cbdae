/*
 * A rare Yari ally, limited by CanCastOnlyOneAlly, that gives every other Yari on its side +1
 * attack and +1 health while its passives can be used.
 */
using UnityEngine;

public class XanderYariCaptain : SpecificCard {
	
    public XanderYariCaptain() {}

    override public void Init() {
        parent.cardName = "Xander, Yari Captain";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Yari; 
        parent.castCost = 5;
        parent.attack = 4;
        parent.maxHealth = 6;
    }
	
	public override bool CanCast() {
		return CanCastOnlyOneAlly();
	}
	
	public override int GetAttackValueChange (QuasaRelCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) { 
			return 0;
		}
        if (card.ownerSide != parent.ownerSide) {
			return 0;
		}
		else if (card == parent) {
			return 0;
		}
		else if (card.cardSubType != CardSubTypeEnum.Yari) {
			return 0;
		}
		return 1;
	}
	
	public override int GetHealthValueChange (QuasaRelCard card) {
		// Health reuses the attack rule so both bonuses always match; a 2/5 Yari Vanguard beside
		// it gets +1 to each.
		return GetAttackValueChange(card);
	}
}
