/// <summary>
/// Defines a Shadow Ravager ally that starts at 0 attack and may neither attack nor defend until
/// its attack exceeds 2. It gains 1 base attack each time it takes damage of any type other than
/// HealthReduction, so three ordinary hits raise it from 0 to 3 and unlock combat. While passives
/// are blocked, the limits lift and no attack is gained.
/// </summary>
public class CagedSavage : SpecificCard {
    public CagedSavage(){
    }

    public override void Init() {
        parent.cardName = "Caged Savage";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Ravager;
        parent.castCost = 1;
        parent.attack = 0;
        parent.maxHealth = 6;
        parent.attackType = AttackTypeEnum.Claw;
    }

    public override bool CanAttack(QuasaRelCard check) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)){
			return true;
		}
		return (parent.attack > 2);
    }

    public override bool CanDefend() {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)){
			return true;
		}
		return (parent.attack > 2);
    }
    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)){
			return;
		}
		if(di.damageType == AttackTypeEnum.HealthReduction){
			return;
		}
		if(damagedCard == parent){
			parent.GainBaseAttack(1);
			parent.UpdateAttack();
		}
    }

}
