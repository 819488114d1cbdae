// BloodFrenzy - 70
// Common Ability - attachment
// Cast Cost: 3
// Attach to your hero; at the start of your turn, draw a card and your hero takes 1 damage. 
public class BloodFrenzyCard : SpecificCard {
	public BloodFrenzyCard(){}
	
	public override void Init(){
		parent.cardName = "Blood Frenzy";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}
	public override int NumberOfTargets(){ return 0; }
	/// <summary>
	/// Same one-copy rule as the other hero attachments: a card with matching number and set
	/// already on the hero blocks the cast.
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
		parent.attachedTo = GameModel.GetHero();
		hero.AttachCard(parent);
		DoEffect("sfx/PriestBuff", parent.attachedTo, 3);
	}
	public override void OnTurnStart(){		
		// Each turn start draws for the side whose turn it is, then the hero pays 1 damage for
		// that card.
		GameModel.Draw(GameModel.CurSide());
		GameModel.GetHero().Damage(1, .2f, GameModel.GetHero());
	}
	public override float AI_ActionScore(){
		if(!CanCast()){ return -100; }
		// Half of max health uses integer division: with maxHealth 25 the cutoff is 12, so a hero
		// at 11 declines the cast (-100) and one at 12 accepts (100).
		if(GameModel.GetHero(parent).curHealth < GameModel.GetHero(parent).maxHealth / 2){ return -100; }
		return 100;
	}
}
