/// <summary>
/// Human ability costing 1 that takes one item with cast cost 4 or less out of play and adds it to
/// a hand. Enemy items are eligible only while the enemy hand holds fewer than 7 cards, and own
/// items only while the own hand holds fewer than 8. CanCast needs at least one eligible item.
/// </summary>
public class ShrineOfNegatia : SpecificCard
{
	public ShrineOfNegatia ()
	{
		
	}
	
	public override void Init ()
	{
		
		parent.cardName = "Shrine of Negatia";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		
		parent.cardType = CardTypeEnum.Ability;
		
		parent.castCost = 1;
	}
	
	public override int NumberOfTargets ()
	{
		return 1;
	}
	
	public override System.Collections.Generic.List<QuasaRelCard> GetTargets ()
	{
		var targets = new System.Collections.Generic.List<QuasaRelCard> ();
		var card = new QuasaRelCard ();
		if (GameModel.EnemyHandCount () < 7)
		{
			for (int i = 0; i < GameModel.EnemyItemsCount(); i ++)
			{
				card = GameModel.GetEnemyItem(i);
				if (card.castCost <= 4)
				{
					targets.Add(card);
				}
			}
		}
		
		if (GameModel.HandCount () < 8)
		{
			for (int i = 0; i < GameModel.ItemsCount(); i ++)
			{
				card = GameModel.GetItem(i);
				if (card.castCost <= 4)
				{
					targets.Add(card);
				}
			}
		}
		
		return targets;
	}
	
	public override void StartTargeting ()
	{
		MoveToCastPosition();
		targets.Clear();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}
	
	public override bool CanCast ()
	{
		return GetTargets ().Count > 0;
	}
	
	public override void OnCast ()
	{
		GameModel.RemoveItem (targets [0]);
		// RemoveItem takes the item out of play first, then it is reset with -1 before AddHand.
		targets[0].ResetCard(-1);
		GameModel.AddHand (targets [0]);
		
		MoveCastCardToGraveyard ();
	}
}
