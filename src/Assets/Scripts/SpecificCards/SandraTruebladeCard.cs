//Sandra Trueblade
public class SandraTruebladeCard : SpecificCard
{
	public SandraTruebladeCard()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Sandra Trueblade";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.maxHealth = 3;
		parent.attack = 2;
	}

	public override void OnSummoned (QuasaRelCard obj)
	{
		//summonedAlready only becomes true after the turn, so we can check it for our case here
		if (parent.summonedAlready)
			return;
		if (obj != parent) //not ourself
			return;
		if (GameModel.EnemyResourcesCount() < GameModel.ResourcesCount() || GameModel.EnemyResourcesCount() == 0)
			return;
		if (!GameModel.CheckCanUsePassiveAbilities (parent))
			return;
		MoveCameraToEnemy ();
		DoEffect("sfx/Fireball", GameModel.GetTopEnemyResource(), 3f);
		GameModel.GetTopEnemyResource ().Damage (99, 3f);
	}
}
