/// <summary>
/// Defines a Shadow Valnotec ally that has ambush only while no other Valnotec ally is on its
/// owner's side. At turn end, it draws one card for its owner if any other Valnotec ally was
/// summoned this turn. It skips the draw when the owner's hero carries the Valnotec usable-by flag
/// or passives are blocked.
/// </summary>
public class ValnotecTraitor : SpecificCard {
    public ValnotecTraitor(){
    }

    public override void Init() {
        parent.cardName = "Valnotec Traitor";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Valnotec;
        parent.castCost = 2;
        parent.attack = 1;
        parent.maxHealth = 3;
        parent.attackType = AttackTypeEnum.Claw;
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
	
	public override void OnTurnEnd(){
		if((GameModel.GetHero(parent.ownerSide).usableBy & UsableBy.Valnotec) == UsableBy.Valnotec){
			return;
		}
		if(!GameModel.CheckCanUsePassiveAbilities(parent)){
			return;
		}
		// The break limits the draw to one card, however many Valnotec allies were summoned.
		for(int i=0;i<GameModel.gameData.alliesSummonedThisTurn.Count;i++){
			if(GameModel.gameData.alliesSummonedThisTurn[i] != parent && GameModel.gameData.alliesSummonedThisTurn[i].cardSubType == CardSubTypeEnum.Valnotec){
				GameModel.Draw(parent.ownerSide);
				break;
			}
		}
	}
}
