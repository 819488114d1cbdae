/// <summary>
/// Hunter ally (cost 4, 1/6) that lets its hero attack twice. This holds only while
/// CheckCanUsePassiveAbilities allows this card's passives; otherwise the method returns false.
/// </summary>
public class SnowlandSpotter : SpecificCard {

    public SnowlandSpotter() {
    }

    public override void Init() {
        this.parent.cardName = "Snowland Spotter";
        this.parent.rarity = RarityEnum.Uncommon;
        this.parent.usableBy = UsableBy.Hunter;
        this.parent.cardType = CardTypeEnum.Ally;
        this.parent.castCost = 4;
        this.parent.attack = 1;
        this.parent.maxHealth = 6;
    }
    public override bool AllowHeroToAttackTwice() {
        if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
            return false;
        }
        return true;
    }
}
