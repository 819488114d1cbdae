/*
 * Hunter attachment ability that can be cast only while some enemy ally can take an attachment,
 * and casting attaches it to the chosen ally. While attached it lowers that ally's health value by
 * 1. When it is detached without dontKill, its owner draws two cards before the base detach runs.
 */
using System.Collections.Generic;

public class HuntersGambit : SpecificCard {

    public HuntersGambit() {
    }

    public override void Init() {
        this.parent.cardName = "Hunter's Gambit";
        this.parent.rarity = RarityEnum.Common;
        this.parent.usableBy = UsableBy.Hunter;
        this.parent.cardType = CardTypeEnum.Ability;
        this.parent.cardSubType = CardSubTypeEnum.Attachment;
        this.parent.castCost = 2;
    }

    public override int NumberOfTargets() {
        return 1;
    }
    public override bool CanCast() {
        return GetTargets().Count > 0;
    }

    public override List<QuasaRelCard> GetTargets() {
        return GetTargets_EnemyAllies_ForAttachment();
    }
    public override void StartTargeting() {
        this.targets.Clear();
        MoveToCastPosition();
        MoveCameraToEnemy();
    }

    public override void OnCast() {
        this.targets[0].AttachCard(this.parent);
        // UpdateHealth runs right after attaching, so GetHealthValueChange, which matches on
        // attachedTo, takes effect at once.
        this.targets[0].UpdateHealth();
    }

    public override int GetHealthValueChange(QuasaRelCard card) {
        // Any other card gets no change, and so does an attached ally that is immune to enemy
        // attachments.
        if (card != this.parent.attachedTo) {
            return 0;
        }
        if (GameModel.CheckImmuneToEnemyAttachments(card)) {
            return 0;
        }
        return -1;
    }

    public override void Detatch(bool dontKill, bool parentLeftPlay) {
        if (!dontKill) {
            GameModel.Draw(this.parent.ownerSide);
            GameModel.Draw(this.parent.ownerSide);
        }
        // The base detach runs in both cases. Only the two draws depend on dontKill.
        base.Detatch(dontKill, parentLeftPlay);
    }
}
