/// <summary>
/// Human ability costing 4 that deals 3 damage to one chosen enemy and then moves itself to the
/// graveyard.
/// </summary>
public class SpecialDelivery : SpecificCard
{
	public SpecialDelivery ()
	{

	}
	
	public override void Init ()
	{
		
		parent.cardName = "Special Delivery";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		
		parent.cardType = CardTypeEnum.Ability;
		
		
		parent.castCost = 4;
	}
	
	public override int NumberOfTargets ()
	{
		return 1;
	}

	public override System.Collections.Generic.List<QuasaRelCard> GetTargets ()
	{
		return GetTargets_AllEnemies();
	}
	
	public override void OnCast ()
	{
		targets[0].Damage(3, 1.0f, GameModel.GetHero());
		MoveCastCardToGraveyard();
		
		BlockInput (3.0f);
	}
	
	public override QuasaRelCard AI_PickBestTarget ()
	{
		// The AI chooses its target using the same amount, 3, that OnCast deals.
		return BestTargetForDamage (GetTargets(), 3);
	}
}
