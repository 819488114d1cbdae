/*
 * A Yari ally that has steadfast while its passives can be used and gets +1 attack when every ally
 * on its side is a Yari.
 */
using UnityEngine;

public class YariVanguard : SpecificCard {
	
    public YariVanguard() {}

    override public void Init() {
        parent.cardName = "Yari Vanguard";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Yari;
        parent.castCost = 3;
        parent.attack = 2;
        parent.maxHealth = 5;
    }
	
	/// <summary>
	/// Returns true for an empty side. The Vanguard is a Yari itself, so a single non-Yari ally is
	/// enough to drop the bonus.
	/// </summary>
	bool AllAlliesAreYari() {
		for (int i=0; i<GameModel.AlliesCount(parent.ownerSide); i++) {
			QuasaRelCard ally = GameModel.GetAlly(parent.ownerSide,i);
			if (ally.cardSubType != CardSubTypeEnum.Yari) {
				return false;
			}
		}
		return true;
	}
	
	public override int GetAttackValueChange(QuasaRelCard card) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) 
			return 0;
		
		if (card != parent)
			return 0;
		
		return AllAlliesAreYari() ? 1 : 0;
	}
	
    public override bool CheckHasSteadfast(QuasaRelCard check) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) 
			return false;
		
		if (check != parent)
			return false;
		
        return true;
    }
}
