/*
 * A Warrior attachment that goes on its caster's hero with no target, one copy per hero, and then
 * heals on its owner's turn. Each time a Warrior card other than a weapon or armor is cast, the
 * owner's hero and each Warrior ally heal 1.
 */
using UnityEngine;

public class MettleOfTheWarrior : SpecificCard {
	
    public MettleOfTheWarrior() {}

    override public void Init() {
        parent.cardName = "Mettle of the Warrior";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 4;
    }
	
	public override int NumberOfTargets () {
		return 0;
	}

    public override bool CanCast() {
		QuasaRelCard hero = GameModel.GetHero();
		for (int i=0; i<hero.attachedCards.Count; i++) {
			// A copy is any attached card with the same cardNumber and cardSet.
			if (hero.attachedCards[i].cardNumber == parent.cardNumber && hero.attachedCards[i].cardSet == parent.cardSet) {
				return false;
			}
		}
		
		return true;
    }
	
	public override void OnCast () {
		QuasaRelCard hero = GameModel.GetHero();
		
		parent.attachedTo = GameModel.GetHero();
		hero.AttachCard(parent);
		DoEffect("sfx/PriestBuff",hero,3f);
	}

    public override void OnCardCast(QuasaRelCard check) {
        if (GameModel.CurSide() != parent.ownerSide) {
            return;
        }
        // usableBy is tested as a bit flag, so a card usable by Warrior and other classes also
        // counts.
        if ((check.usableBy & UsableBy.Warrior) != UsableBy.Warrior) {
            return;
        }
        if (check.cardSubType == CardSubTypeEnum.Weapon || check.cardSubType == CardSubTypeEnum.Armor) {
            return;
        }
		
		QuasaRelCard hero = GameModel.GetHero(parent.ownerSide);
		hero.Heal(1, parent);
		
		for (int i=0; i<GameModel.AlliesCount(parent.ownerSide); i++) {
			QuasaRelCard ally = GameModel.GetAlly(parent.ownerSide, i);
			if ((ally.usableBy & UsableBy.Warrior) == UsableBy.Warrior) {
        		ally.Heal(1, parent);
			}
		}
    }
}
