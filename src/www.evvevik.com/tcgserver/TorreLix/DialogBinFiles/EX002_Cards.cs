/// <summary>
/// A common human ally card (cost 3, attack 3, health 4) that gains 1 extra attack damage when it
/// attacks an ally costing 4 or more, but only while GameModel permits its passive abilities.
/// </summary>
public class GaderiBarbarian : SpecificCard {
    public GaderiBarbarian() {
    }

    public override void Init() {
        parent.cardName = "Gaderi Barbarian";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 4;
    }

    public override int GetAttackDamageIncrease(QuasaRelCard check, int dmg) {
        if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
            return 0;
        }

        if (check != parent) {
            return 0;
        }

        // Attacker and target come from shared game state. The bonus applies only during this
        // card's own attack, and only against ally targets, such as a 5-cost ally.
        if (GameModel.gameData.attacker == parent && GameModel.gameData.target.castCost >= 4 && GameModel.gameData.target.cardType == CardTypeEnum.Ally) {
            return 1;
        }

        return 0;
    }
}
