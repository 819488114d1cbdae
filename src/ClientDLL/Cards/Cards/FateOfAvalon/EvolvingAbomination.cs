/// <summary>
/// Mage homunculus ally (cost 3, 2/4) that grows at the end of its owner's turn, as long as its
/// passive abilities are usable.
/// </summary>
public class EvolvingAbomination : SpecificCard {

    public EvolvingAbomination() {
    }

    public override void Init() {
        this.parent.cardName = "Evolving Abomination";
        this.parent.rarity = RarityEnum.Uncommon;
        this.parent.usableBy = UsableBy.Mage;
        this.parent.cardType = CardTypeEnum.Ally;
        this.parent.cardSubType = CardSubTypeEnum.Homunculus;
        this.parent.castCost = 3;
        this.parent.attack = 2;
        this.parent.maxHealth = 4;
    }

    public override void OnTurnEnd() {
        if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
            return;
        }
        if (GameModel.CurSide() != parent.ownerSide) {
            return;
        }
        // The two checks are independent. A turn with no ability summon and no ally summoned gives
        // both +1 base attack and +1 health.
        if (!GameModel.gameData.abilityWasSummonedThisTurn) {
            parent.GainBaseAttack(1);
        }
        if (GameModel.gameData.alliesSummonedThisTurn.Count == 0) {
            parent.GainHealth(1);
        }
    }
}
