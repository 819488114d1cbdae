/*
 * Mage ability that spends one shadow energy to turn an enemy ally into an artifact item. Casting
 * needs shadow energy above zero and at least one enemy ally with no matching card among the enemy
 * items. OnCast changes the target's type, strips its attachments and negative effects, and
 * removes it as an ally. It then gives the target a new SpecificCard script and adds it as an
 * item.
 */
using System.Collections.Generic;

public class TransmogrificationCurse : SpecificCard {
    public TransmogrificationCurse() {
    }

    public override void Init() {
        this.parent.cardName = "Transmogrification Curse";
        this.parent.rarity = RarityEnum.Uncommon;
        this.parent.usableBy = UsableBy.Mage;
        this.parent.cardType = CardTypeEnum.Ability;
        this.parent.castCost = 4;
    }
    public override bool CanCast() {
        return GetTargets().Count > 0 && GameModel.GetHero(this.parent.ownerSide).shadowEnergy > 0;
    }

    public override void StartTargeting() {
        this.targets.Clear();
        MoveToCastPosition();
        MoveCameraToEnemy();
    }

    public override int NumberOfTargets() {
        return 1;
    }

    public override List<QuasaRelCard> GetTargets() {
        List<QuasaRelCard> targets = GetTargets_EnemyAllies();
        for (int i = 0; i < targets.Count; i++) {
            QuasaRelCard target = targets[i];
            for (int j = 0; j < GameModel.EnemyItemsCount(); j++) {
                // An ally is dropped when any enemy item reports the same card number and set.
                if (GameModel.GetEnemyItem(j).IsCardNumber(target.cardNumber, target.cardSet)) {
                    targets.RemoveAt(i);
                    // RemoveAt shifts later entries down, so i steps back to test the entry that
                    // is now at i. Removing index 1 of [A,B,C] leaves C at index 1 for the next
                    // pass.
                    i--;
                    break;
                }
            }
        }
        return targets;
    }

    public override void OnCast() {
        GameModel.GetHero(this.parent.ownerSide).SetShadowEnergy(GameModel.GetHero(this.parent.ownerSide).shadowEnergy-1);
        QuasaRelCard target = this.targets[0];
        target.cardType = CardTypeEnum.Item;
        target.cardSubType = CardSubTypeEnum.Artifact;
        target.RemoveAttachCards(-1);
        target.RemoveNegativeEffects();
        target.UpdateEffects();
        GameModel.RemoveAlly(target);
        // The new script points back at the target, which replaces the card's own script class and
        // its overrides. summonedAlready is set before the card is added as an item.
        target.cardScript = new SpecificCard();
        target.cardScript.parent = target;
        target.summonedAlready = true;
        GameModel.AddItem(target, null);
        UpdateHand();
        MoveCastCardToGraveyard();
    }
}
