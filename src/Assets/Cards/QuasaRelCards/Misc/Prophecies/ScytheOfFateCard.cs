/*
 * Neutral artifact whose casting is gated by CanCastOnlyOneItem and which is added through
 * GameModel.AddItem when cast. Its 3-cost ability, always usable, discards one card from each
 * side's deck, this player's first.
 */
using UnityEngine;

public class ScytheOfFateCard : SpecificCard {
	
	public ScytheOfFateCard () : base() {
		
	}
	
	public override void Init () {
		parent.cardName = "Scythe of Fate";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
	}
	
	public override bool CanCast() {
		return CanCastOnlyOneItem();
	}
	
	public override void OnCast () {
		GameModel.AddItem(parent);
	}
	
	public override int AbilityCost() {
		return 3;
	}
	
	public override bool CanUseAbility() {
		return true;
	}
	
	public override void OnUseAbility () {
		GameModel.DiscardOneCardFromMyDeck();
		GameModel.DiscardOneCardFromEnemyDeck();
	}
}
