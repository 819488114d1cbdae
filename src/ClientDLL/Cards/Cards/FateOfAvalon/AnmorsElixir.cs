/// <summary>
/// Hunter artifact item costing 2 that can be cast only when CanCastOnlyOneItem allows it, and is
/// then added through GameModel.AddItem with no second argument. Its ability costs 0 and
/// CanUseAbility always returns true; using it deals 99 damage to the card returned by
/// GameModel.GetTopResource and draws one card for the owner.
/// </summary>
public class AnmorsElixir : SpecificCard {

    public AnmorsElixir() {
    }

    public override void Init() {
        this.parent.cardName = "Anmor's Elixir";
        this.parent.rarity = RarityEnum.Common;
        this.parent.usableBy = UsableBy.Hunter;
        this.parent.cardType = CardTypeEnum.Item;
        this.parent.cardSubType = CardSubTypeEnum.Artifact;
        this.parent.castCost = 2;
    }
    public override bool CanCast() {
        return this.CanCastOnlyOneItem();
    }

    public override void OnCast() {
        GameModel.AddItem(this.parent, null);
    }

    public override int AbilityCost() {
        return 0;
    }

    public override bool CanUseAbility() {
        return true;
    }

    public override void OnUseAbility() {
        GameModel.GetTopResource().Damage(99, 0.5f);
        GameModel.Draw(this.parent.ownerSide);
    }

}
