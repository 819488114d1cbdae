/*
 * A Mage artifact paid for with shadow energy. Its free ability draws three cards for the side in
 * turn, then deals 99 damage to the top resource and 1 to the owner's hero. PaySustainCost charges
 * one shadow energy per call for this card and destroys the card when no energy is left.
 */
using UnityEngine;

public class AmuletOfConjuring : SpecificCard {
	
    public AmuletOfConjuring() {}

    override public void Init() {
        parent.cardName = "Amulet of Conjuring";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 4;
		parent.usesShadowEnergy = true;
    }

    public override bool CanCast() {
		return CanCastOnlyOneItem();
	}
	
	public override void OnCast () {
		GameModel.AddItem(parent);
	}

	public override int AbilityCost () {
		return 0;
	}
	
	public override bool CanUseAbility () {
        if (GameModel.HandCount() < GameModel.MaxHandSize()) {
			return true;
		}
		
		return false;
	}
	
	public override void OnUseAbility () {
		GameModel.Draw(GameModel.CurSide());
		GameModel.Draw(GameModel.CurSide());		
		GameModel.Draw(GameModel.CurSide());
		GameModel.GetTopResource().Damage(99, 1f);
		GameModel.GetHero(parent).Damage(1, 0, GameModel.GetHero(parent));
	}
	
	public override bool PaySustainCost (QuasaRelCard card) {
		if (card != parent) {
			return true;
		}
		// With zero energy the card takes 99 damage and the method returns false; with 2 energy
		// the hero drops to 1 and the method returns true.
		if (GameModel.GetHero(card).shadowEnergy == 0) {
			card.Damage(99, 0, GameModel.GetHero(card), false, false, AttackTypeEnum.None);
			return false;
		}
		GameModel.GetHero(card).SetShadowEnergy (GameModel.GetHero(card).shadowEnergy-1);
		return true;
	}
}
