/// <summary>
/// Defines a common armor item with cost 2, durability 4 and defense 0 that gains 3 defense
/// whenever its owner's hero takes attack damage, adding each gain to buffedThisTurn. OnTurnStart
/// removes exactly that total: two hits give +6, and the next turn start subtracts 6.
/// </summary>
public class StartleshellVest : SpecificCard {

	private int buffedThisTurn = 0;

	public StartleshellVest() : base() {
	}

	public override void Init() {
		parent.cardName = "Startleshell Vest";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 2;
		parent.durability = 4;
		parent.defense = 0;
	}

	public override bool CanCast() {
		return true;
	}

	public override void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target) {
		if (target != GameModel.GetHero(parent)) return;
		buffedThisTurn += 3;
		parent.SetDefense(parent.defense + 3);
	}


	public override void OnTurnStart() {
		parent.SetDefense(parent.defense - buffedThisTurn);
		buffedThisTurn = 0;
	}
}
