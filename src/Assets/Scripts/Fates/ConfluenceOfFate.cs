	/// <summary>
	/// Defines a rare 3-cost attachment ability that needs no targets and attaches itself to the
	/// caster's hero. It refuses to be cast if a card with the same number and set is already
	/// attached there. At each turn end it draws one card for its owner if at least one attachment
	/// was summoned that turn, and a second card if more than one was.
	/// </summary>
	public class ConfluenceOfFate : SpecificCard {

	public ConfluenceOfFate() : base() {
	}

	public override void Init() {
		parent.cardName = "Confluence of Fate";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}

	public override int NumberOfTargets() {
		return 0;
	}

	public override bool CanCast() {
		QuasaRelCard hero = GameModel.GetHero();
		for(int i = 0; i < hero.attachedCards.Count; i++) {
			if ( hero.attachedCards[i].cardNumber == parent.cardNumber && hero.attachedCards[i].cardSet == parent.cardSet ) {
				return false;
			}
		}
		return true;
	}
	
	public override void OnCast() {
		QuasaRelCard hero = GameModel.GetHero();
		parent.attachedTo = GameModel.GetHero();
		hero.AttachCard(parent);
		DoEffect("sfx/PriestBuff", hero, 3.0f);
	}

	public override void OnTurnEnd() {
		if ( GameModel.gameData.numAttachmentsSummonedThisTurn > 0 ) GameModel.Draw(parent.ownerSide);
		if ( GameModel.gameData.numAttachmentsSummonedThisTurn > 1 ) GameModel.Draw(parent.ownerSide);
	}
}
