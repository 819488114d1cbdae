/// <summary>
/// Defines a common armor item with cost 2, defense 1 and durability 2, reading the current
/// attacker and target from game data. It adds 1 damage when one of its owner's allies fights an
/// ally costing 3 or less, whether that ally is attacking or defending. Its extra-durability-loss
/// hook returns -99 for itself when its owner's hero attacks, or is attacked by, such a cheap ally,
/// and returns 0 otherwise.
/// </summary>
public class PlatinumChainmail : SpecificCard {

	public PlatinumChainmail() : base() {
	}

	public override void Init() {
		parent.cardName = "Platinum Chainmail";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 2;
		parent.defense = 1;
		parent.durability = 2;
	}

	public override int GetAttackDamageIncrease(QuasaRelCard check, int dmg) {
		if ( check.ownerSide != parent.ownerSide ) return 0;
		if ( check.cardType != CardTypeEnum.Ally ) return 0;
		if ( GameModel.gameData.target.cardType != CardTypeEnum.Ally ) return 0;
		if ( GameModel.gameData.target.castCost > 3 ) return 0;
		return 1;
	}

	public override int GetDefendDamageIncrease(QuasaRelCard check, int dmg) {
		if ( check.ownerSide != parent.ownerSide ) return 0;
		if ( check.cardType != CardTypeEnum.Ally ) return 0;
		if ( GameModel.gameData.attacker.cardType != CardTypeEnum.Ally ) return 0;
		if ( GameModel.gameData.attacker.castCost > 3 ) return 0;
		return 1;
	}

	public override int GetExtraDurabilityLoss(QuasaRelCard card) {
		if ( card != parent ) return 0;
		if ( GameModel.gameData.attacker == GameModel.GetHero(parent.ownerSide) && GameModel.gameData.target.cardType == CardTypeEnum.Ally && GameModel.gameData.target.castCost <= 3 ) {
			return -99;
		}
		if ( GameModel.gameData.target == GameModel.GetHero(parent.ownerSide) && GameModel.gameData.attacker.cardType == CardTypeEnum.Ally && GameModel.gameData.attacker.castCost <= 3 ) {
			return -99;
		}
		return 0;
	}

}
