using UnityEngine;

public class Crescendo : SpecificCard
{
public Crescendo()
{
}

public override void Init()
{
	parent.cardName = "Crescendo";
	parent.rarity = RarityEnum.Epic;
	parent.usableBy = UsableBy.Mage | UsableBy.Archer;
	parent.cardType = CardTypeEnum.Item;
	parent.cardSubType = CardSubTypeEnum.Armor;

	parent.castCost = 6;

	parent.defense = 1;
	parent.durability = 6;
}

public override void OnTurnStart()
{
	// At the start of your turn this gains 1 Defense.
	parent.SetDefense(parent.defense + 1);
}

public override void OnTurnEnd()
{
	// At the end of your turn and it has 5 Defense, destroy all creatures your opponent controls.
	// This unit is also destroyed.
	if (parent.defense == 5)
	{
		for (int y = GameModel.EnemyAlliesCount(null) - 1; y >= 0; y--)
		{
			QuasaRelCard enemyAlly = GameModel.GetEnemyAlly(y, null);
			enemyAlly.Damage(99, 0, GameModel.GetHero(parent));
		}
		parent.Damage(99);
	}
}
}
