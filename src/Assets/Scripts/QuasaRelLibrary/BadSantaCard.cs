/*
 * An ability card costing 2 that gives each side three draws when cast, then blocks input for a
 * moment and sends itself to the graveyard.
 */
using UnityEngine;


public class BadSantaCard : SpecificCard {
	
	public BadSantaCard(){
		
	}

	override public void Init(){
		parent.cardName = "Bad Santa";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}

	override public void OnCast(){
		MoveToCastPosition();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		for (int i = 0; i < 3; i++){
			GameModel.Draw(parent.ownerSide);
			// The draws alternate, caster first and then the other side, so six cards are drawn in
			// total.
			GameModel.Draw(1 - parent.ownerSide);
		}

		BlockInput(1f);
		MoveCastCardToGraveyard();
	}
}
