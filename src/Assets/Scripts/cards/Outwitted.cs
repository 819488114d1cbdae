using UnityEngine;

public class Outwitted : SpecificCard {
	public Outwitted()
	{
		
	}
	
	// Override this method to initialize this card
	public override void Init()
	{
		// Card info
		parent.cardName = "Outwitted";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		
		// Card type
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		
		parent.castCost = 4;
	}
	
	public override bool CanCast()
	{
		return CanCastOnlyOneItem();
	}
	
	private int turnCounter;
	
	public override void OnCast()
	{
		GameModel.AddItem(parent);
		turnCounter = 0;
	}
	
	// Can't attack
	public override bool CanAttack( QuasaRelCard check )
	{
		if( check.cardType != CardTypeEnum.Ally ) // A different card, so ignore this
			return true;
		
		if( check.castCost < 5) // ally with a cost less than 5, can attack
			return true;
		
		return false; // Ally with a cost 5 or greater can not attack this turn
	}
	
	public override void OnTurnStart()
	{
		turnCounter++;
		if( turnCounter == 2 )
			parent.Damage(99); // Discard this card at the end of the 2nd turn
	}
}
