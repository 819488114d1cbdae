// Enrage - 65
// Common Ability - attachment
// Cast Cost: 4
// Attach to your hero; your hero gains +10 health. Only one can be attached.
public class EnrageCard : SpecificCard {
	public EnrageCard(){}
	
	public override void Init(){
		parent.cardName = "Enrage";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 4;
	}
	public override int NumberOfTargets(){ return 0; }
	/// <summary>
	/// Only one Enrage per hero: a card already attached with the same number and set blocks the
	/// cast.
	/// </summary>
	public override bool CanCast(){
		QuasaRelCard hero = GameModel.GetHero();
		for(int i = 0; i < hero.attachedCards.Count; i++){
			if(hero.attachedCards[i].cardNumber == parent.cardNumber && hero.attachedCards[i].cardSet == parent.cardSet){ return false; }
		}
		
		return true;
	}
	public override void OnCast(){
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		
		QuasaRelCard hero = GameModel.GetHero();
		// Storing the hero as attachedTo is what lets GetHealthValueChange pick it out later.
		parent.attachedTo = GameModel.GetHero();
		hero.AttachCard(parent);
		DoEffect("sfx/PriestBuff", parent.attachedTo, 3);
	}
	public override int GetHealthValueChange(QuasaRelCard card){
		// Adds 10 health only for the card this is attached to; every other card gets 0.
		if(card != parent.attachedTo){ return 0; }
		return 10;
	}
}
