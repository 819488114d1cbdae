/// <summary>
/// Defines a Shadow Ravager ally with a free ability that can always be used. The ability deals 2
/// damage to its owner's hero and adds 2 attack through GetAttackValueChange until the turn ends,
/// when the flag clears and attack is recalculated.
/// </summary>
public class Feasterling : SpecificCard {
	bool usedAbility;

    public Feasterling(){
		
    }
	
    public override void Init() {
        parent.cardName = "Feasterling";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Ravager;
        parent.castCost = 2;
        parent.attack = 1;
        parent.maxHealth = 3;
        parent.attackType = AttackTypeEnum.Claw;
    }
	
    public override int AbilityCost() {
        return 0;
    }

    public override bool CanUseAbility() {
		return true;
    }
	
    public override void OnUseAbility() {
		// The flag is set before UpdateAttack so the recalculation includes the bonus. A second
		// use in the same turn hurts the hero again, but the bonus stays at 2.
		usedAbility = true;
		parent.UpdateAttack();
		GameModel.GetHero(parent).Damage(2, 0.5f, parent);
    }
	
    public override int GetAttackValueChange(QuasaRelCard card) {
		if(card != parent){
			return 0;
		}
		if(usedAbility){
			return 2;
		}
		return 0;
	}
	
    public override void OnTurnEnd() {
		if(usedAbility){
			usedAbility = false;
			parent.UpdateAttack();
		}
	}
}
