/// <summary>
/// Human ability costing 2 that can always be cast; it heals each ally GameModel lists by 2, draws
/// one card for the current side and then goes to the graveyard.
/// </summary>
public class CampfireStories : SpecificCard
{
	public CampfireStories ()
	{

	}

	public override void Init ()
	{
		parent.cardName = "Campfire Stories";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}
	
	public override void OnCast ()
	{
		for (int i = 0; i < GameModel.AlliesCount (); i ++)
		{
			var ally = GameModel.GetAlly (i);
			ally.Heal (2, GameModel.GetHero ());
		}
		
		GameModel.Draw (GameModel.CurSide ());
		MoveCastCardToGraveyard ();
	}

	public override bool CanCast ()
	{
		return true;
	}
}
