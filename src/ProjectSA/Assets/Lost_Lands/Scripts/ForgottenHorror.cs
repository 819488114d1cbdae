/// <summary>
/// Defines a Shadow Undead ally with a summon effect that runs only while its owner's side is
/// current and it has abilities and usable passives. The effect freezes each non-Undead card in the
/// GetAlly list for 1. It then hits the enemy ally with the highest attack for 4 Ice damage and
/// freezes that ally for 1.
/// </summary>
public class ForgottenHorror : SpecificCard {
    public ForgottenHorror(){
    }

    public override void Init() {
        parent.cardName = "Forgotten Horror";
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Undead;
        parent.castCost = 6;
        parent.attack = 4;
        parent.maxHealth = 4;
        parent.attackType = AttackTypeEnum.Ice;
    }
	
    public override void OnSummoned(QuasaRelCard card) {
        if(card != parent){
			return;
		}
		if(parent.ownerSide != GameModel.CurSide()){
			return;
		}
		if(card.hasNoAbilities){
			return;
		}
		if(!GameModel.CheckCanUsePassiveAbilities(parent)){
			return;
		}
		
		for(int i=0;i<GameModel.AlliesCount();i++){
			QuasaRelCard tempCard = GameModel.GetAlly(i);
			if(tempCard.cardSubType != CardSubTypeEnum.Undead){
				tempCard.Freeze(1);
			}
		}
		
		QuasaRelCard attackCard = null;
		int curAttack = -999;
		for(int i=0;i<GameModel.EnemyAlliesCount();i++){
			QuasaRelCard tempCard = GameModel.GetEnemyAlly(i);
			// Strict > keeps the first of several allies tied for highest attack, and starting at
			// -999 lets any ally be picked. With no enemy allies, nothing is hit.
			if(tempCard.attack > curAttack){
				attackCard = tempCard;
				curAttack = tempCard.attack;
			}
		}
		if(attackCard != null){
			attackCard.Damage(4, 0.0f, parent, false, false, AttackTypeEnum.Ice);
			attackCard.Freeze(1);
		}
    }

}
