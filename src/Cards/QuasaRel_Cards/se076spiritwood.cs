// TomeOfKnowledge - 76
// Common Artifact (Item)
// Cast Cost: 2
// Ability 2: Draw 1 card if your hand is not full. 
public class TomeOfKnowledgeCard : SpecificCard {
	public TomeOfKnowledgeCard(){}
	
	public override void Init(){
		parent.cardName = "Tome of Knowledge";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 2;
	}
	
	/// <summary>
	/// Castable under the shared one-item rule; once cast it stays in play as an item.
	/// </summary>
	public override bool CanCast(){ return CanCastOnlyOneItem(); }

	public override void OnCast(){
		GameModel.AddItem(parent);
	}
	
	public override int AbilityCost(){ return 2; }
	/// <summary>
	/// The ability costs 2 and is usable only while the hand holds fewer cards than its maximum, so
	/// a full hand blocks the draw.
	/// </summary>
	public override bool CanUseAbility(){
		if(GameModel.HandCount() < GameModel.MaxHandSize()){ return true; }
		return false;
	}
	public override void OnUseAbility(){
		// Draws one card for the side whose turn it is.
		GameModel.Draw(GameModel.CurSide());
	}

}
