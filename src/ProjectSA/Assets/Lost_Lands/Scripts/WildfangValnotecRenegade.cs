/// <summary>
/// Defines a Shadow Valnotec ally that has ambush only while no other Valnotec ally is on its side.
/// It also gives a once-per-turn discount: another Valnotec ally cast by the same side costs 1
/// less, unless the owner's hero carries the Valnotec flag. OnBeforeCardCast sets reducedAlready
/// when such an ally is cast, and both turn start and turn end clear it.
/// </summary>
public class WildfangValnotecRenegade : SpecificCard {
	bool reducedAlready;
    public WildfangValnotecRenegade(){
    }

    public override void Init() {
        parent.cardName = "Wildfang, Valnotec Renegade";
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Valnotec;
        parent.castCost = 3;
        parent.attack = 2;
        parent.maxHealth = 5;
        parent.attackType = AttackTypeEnum.Claw;
    }
	
    public override bool CanCast() {
        return CanCastOnlyOneAlly();
    }
	
	bool AnyOtherValnotecAllies(){
		for(int i=0;i<GameModel.AlliesCount(parent.ownerSide);i++){
			QuasaRelCard tempAlly = GameModel.GetAlly(parent.ownerSide, i);
			if(tempAlly.cardSubType == CardSubTypeEnum.Valnotec && tempAlly != parent){
				return true;
			}
		}
		return false;
	}
	
    public override bool CheckHasAmbush(QuasaRelCard check) {
        if(check != parent){
			return false;
		}
		return !AnyOtherValnotecAllies();
    }
	
    /// <summary>
    /// Sets the flag for any of its own side's Valnotec allies other than this card, whether or not
    /// a discount was actually given, for example even while the hero's flag blocks the discount.
    /// </summary>
    public override void OnBeforeCardCast(QuasaRelCard card, bool isAbility) {
		if(card.ownerSide != parent.ownerSide){
			return;
		}
		if(card.cardType != CardTypeEnum.Ally){
			return;
		}
		if(card.cardSubType != CardSubTypeEnum.Valnotec){
			return;
		}
		if(card == parent){
			return;
		}
		reducedAlready = true;
	}

    public override int GetSummoningCostIncrease(QuasaRelCard card) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)){
			return 0;
		}
		if(reducedAlready){
			return 0;
		}
		if(card == parent){
			return 0;
		}
		if((GameModel.GetHero(parent.ownerSide).usableBy & UsableBy.Valnotec) == UsableBy.Valnotec){
			return 0;
		}
		if(card.ownerSide != parent.ownerSide){
			return 0;
		}
		if(card.cardType != CardTypeEnum.Ally){
			return 0;
		}
		if(card.cardSubType != CardSubTypeEnum.Valnotec){
			return 0;
		}
		// For example, a cost-3 Valnotec ally shows cost 2 until the first such ally is cast this
		// turn, and later ones pay full cost.
		return -1;
	}
	
	public override void OnTurnEnd(){
		reducedAlready = false;
	}
	
    public override void OnTurnStart() {
        reducedAlready = false;
    }
}
