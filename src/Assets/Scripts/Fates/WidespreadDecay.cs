/// <summary>
/// Defines an uncommon 5-cost ability with no targets that goes through the non-Support items on
/// both sides. Armor, weapons and artifacts with actual durability lose one durability. Any other
/// item takes 99 damage with the caster's hero as source, as does any item whose durability is
/// still above 500 afterwards. The ability then calls GameModel.Update(5.0f) and moves itself to
/// the graveyard.
/// </summary>
public class WidespreadDecay : SpecificCard {

	public WidespreadDecay() : base() {
	}

	public override void Init() {
		parent.cardName = "Widespread Decay";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 5;
	}

	public override int NumberOfTargets() {
		return 0;
	}

	public override bool CanCast() {
		return true;
	}

	private void DecreaseOrDestroy(QuasaRelCard card) {
		if (card.cardSubType == CardSubTypeEnum.Armor || card.cardSubType == CardSubTypeEnum.Weapon ) {
			card.DecreaseDurability();
		} else if (card.cardSubType == CardSubTypeEnum.Artifact && card.HasActualDurability()) {
			card.DecreaseDurability();
		} else {
			card.Damage(99, 1.0f, GameModel.GetHero() );
		}
		if ( card.durability > 500 ) {
			card.Damage(99, 1.0f, GameModel.GetHero() );
		}
	}
	
	public override void OnCast() {
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		for( int i = 0; i < GameModel.ItemsCount(); i++ ) {
			QuasaRelCard card = GameModel.GetItem(i);
			if ( card.cardSubType != CardSubTypeEnum.Support ) {
				DecreaseOrDestroy(card);
			}
		}
		for( int i = 0; i < GameModel.EnemyItemsCount(); i++ ) {
			QuasaRelCard card = GameModel.GetEnemyItem(i);
			if ( card.cardSubType != CardSubTypeEnum.Support ) {
				DecreaseOrDestroy(card);
			}
		}
		GameModel.Update(5.0f);
		MoveCastCardToGraveyard();
	}

}
