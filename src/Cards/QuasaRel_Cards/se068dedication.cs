// Rampage - 68
// Uncommon Ability - attachment
// Cast Cost: 4
// Attach to your hero; any time an enemy ally is destroyed, heal 2 damage from your hero. 
public class RampageCard : SpecificCard {
	public RampageCard(){}
	
	public override void Init(){
		parent.cardName = "Rampage";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 4;
	}
	public override int NumberOfTargets(){ return 0; }
	/// <summary>
	/// One copy per hero: a card already attached to the hero with the same card number and set
	/// blocks the cast.
	/// </summary>
	public override bool CanCast(){
		QuasaRelCard hero = GameModel.GetHero();
		for(int i = 0; i < hero.attachedCards.Count; i++){
			if(hero.attachedCards[i].cardNumber == parent.cardNumber && hero.attachedCards[i].cardSet == parent.cardSet){ return false; }
		}
		
		return true;
	}
	public override void OnCast(){
		QuasaRelCard hero = GameModel.GetHero();
		// The hero stored as attachedTo is what OnDestroyed later reads for the side check and the
		// healing.
		parent.attachedTo = GameModel.GetHero();
		hero.AttachCard(parent);
		DoEffect("sfx/PriestBuff", hero, 3);
	}
	public override void OnDestroyed(QuasaRelCard card){
		// Ignores destructions on the attached card's own side, so only enemy losses heal.
		if(card.ownerSide == parent.attachedTo.ownerSide){ return; }
		if(card.cardType != CardTypeEnum.Ally){ return; }
		// Non-ally destructions were skipped above, so each enemy ally destroyed heals the
		// attached hero by 2, with that hero passed as the source.
		parent.attachedTo.Heal(2, parent.attachedTo);
	}
}
