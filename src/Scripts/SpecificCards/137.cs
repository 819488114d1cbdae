/// <summary>
/// Human ability costing 2 that lowers the enemy hero's shadow energy by 2 through SetShadowEnergy,
/// then moves itself to the graveyard.
/// </summary>
public class RadiantSunlight : SpecificCard
{
	public RadiantSunlight ()
	{

	}
	
	public override void Init ()
	{
		
		parent.cardName = "Radiant Sunlight";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		
		parent.cardType = CardTypeEnum.Ability;
		
		
		parent.castCost = 2;
	}

	public override void OnCast()
	{
		GameModel.GetEnemyHero().SetShadowEnergy(GameModel.GetEnemyHero().shadowEnergy-2);
		
		MoveCastCardToGraveyard();
	}
}
