/// <summary>
/// Card behaviour for Towering Brute. Init writes its fixed stats onto the parent card. Three
/// hooks, each called with a card to check, return a bonus of 2 only for the parent itself while
/// GameModel allows its passive abilities, and return 0 otherwise.
/// </summary>
public class ToweringBrute : SpecificCard {

    public ToweringBrute(){
		
    }

    public override void Init() {
        parent.cardName = "Towering Brute";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Ravager;
        parent.castCost = 4;
        parent.attack = 1;
        parent.maxHealth = 7;
        parent.attackType = AttackTypeEnum.Claw;
    }
    public override int GetAttackValueChange(QuasaRelCard card){
		if(!GameModel.CheckCanUsePassiveAbilities(parent)){
			return 0;
		}
		if(card != parent){
			return 0;
		}
		// Any lost health earns the bonus: at 5 of 7 health this returns 2, and at 7 of 7 it
		// returns 0.
		if(parent.curHealth == parent.maxHealth){
			return 0;
		}
		return 2;
	}

    public override int GetAttackDamageIncrease(QuasaRelCard check, int dmg) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)){
			return 0;
		}
		if(check != parent){
			return 0;
		}
		if(GameModel.gameData.target.cardType != CardTypeEnum.Ally){
			return 0;
		}
		// A target ally costing 3 still qualifies for the bonus, while one costing 4 returns 0.
		if(GameModel.gameData.target.castCost > 3){
			return 0;
		}
		return 2;
    }
    public override int GetDefendDamageIncrease(QuasaRelCard check, int dmg) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)){
			return 0;
		}
		if(check != parent){
			return 0;
		}
		// This mirrors the attack hook, but it reads the attacker from gameData, since the parent
		// is the one being attacked here.
		if(GameModel.gameData.attacker.cardType != CardTypeEnum.Ally){
			return 0;
		}
		if(GameModel.gameData.attacker.castCost > 3){
			return 0;
		}
		return 2;
    }

}
