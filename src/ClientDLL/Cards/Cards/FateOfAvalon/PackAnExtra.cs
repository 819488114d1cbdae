/// <summary>
/// Hunter ability costing 1 with no targets. It adds 1 durability to each weapon among GameModel's
/// items, draws one card for its owner, and then moves itself to the graveyard.
/// </summary>
public class PackAnExtra : SpecificCard {

    public PackAnExtra() {
    }

    public override void Init() {
        this.parent.cardName = "Pack an Extra";
        this.parent.rarity = RarityEnum.Common;
        this.parent.usableBy = UsableBy.Hunter;
        this.parent.cardType = CardTypeEnum.Ability;
        this.parent.castCost = 1;
    }

    public override int NumberOfTargets() {
        return 0;
    }

    public override bool CanCast() {
        return true;
    }

    public override void OnCast() {
        // Items are walked by index up to ItemsCount. Non-weapon items are left as they are, and
        // with no items only the draw happens.
        for (int i = 0; i < GameModel.ItemsCount(); i++) {
            QuasaRelCard itemCard = GameModel.GetItem(i);
            if (itemCard.cardSubType == CardSubTypeEnum.Weapon) {
                itemCard.durability++;
                itemCard.UpdateDurability(false);
            }
        }
        GameModel.Draw(this.parent.ownerSide);
        this.MoveCastCardToGraveyard();
    }
}
