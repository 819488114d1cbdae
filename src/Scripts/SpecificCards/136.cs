/// <summary>
/// Human artifact item costing 3 that stays in play. At each turn start it calls Damage with -2 on
/// every ally GameModel lists. Its free ability deals 99 damage to one enemy item, and only enemy
/// items with cardNumber 145 in set Core0 qualify as targets. The ability is therefore usable only
/// while such an item is in play.
/// </summary>
public class GoodAscendant : SpecificCard
{
	public GoodAscendant ()
	{

	}
	
	public override void Init ()
	{
		
		parent.cardName = "Good Ascendant";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;

		parent.castCost = 3;
	}
	
	public override void OnCast ()
	{
		GameModel.AddItem (parent);
	}

	public override int AbilityCost ()
	{
		return 0;
	}
	
	public override int NumberOfAbilityTargets ()
	{
		return 1;
	}
	
	public override System.Collections.Generic.List<QuasaRelCard> GetAbilityTargets ()
	{
		var targets = new System.Collections.Generic.List<QuasaRelCard>();
		for (int i = 0; i < GameModel.EnemyItemsCount(); i ++)
		{
			var card = GameModel.GetEnemyItem(i);
			if (card.cardNumber == 145
			    && card.cardSet == CardSet.Core0)
			{
				targets.Add(card);
			}
		}
		return targets;
	}
	
	public override bool CanCast ()
	{
		return CanCastOnlyOneItem();
	}
	
	public override bool CanUseAbility ()
	{
		if (GetAbilityTargets().Count > 0)
		{
			return true;
		}
		
		return false;
	}
	
	public override void OnTurnStart ()
	{
		for (int i = 0; i < GameModel.AlliesCount (); i ++)
		{
			GameModel.GetAlly(i).Damage(-2, 0.2f, GameModel.GetHero());
		}
	}
	
	public override void OnUseAbility ()
	{
		targets[0].Damage(99);
		
		ClearTargets();
	}
}
