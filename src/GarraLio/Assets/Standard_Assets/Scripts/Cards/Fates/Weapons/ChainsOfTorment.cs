/// <summary>
/// Weapon card whose only effect is in OnDestroyed: each time a destroyed card is an ally on the
/// opposing side, the weapon gains 1 base attack and then calls UpdateAttack so the displayed
/// attack includes the new base value.
/// </summary>
public class ChainsOfTorment : SpecificCard {
    public ChainsOfTorment():base(){
    }

    public override void Init(){
        parent.cardName = "Chains of Torment";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Human | UsableBy.Undead;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 6;
        parent.attack = 1;
        parent.durability = 5;
    }

    public override void OnDestroyed(QuasaRelCard card){
        if (card.cardType != CardTypeEnum.Ally){
            return;
        }
        if (card.ownerSide == parent.ownerSide){
            return;
        }
        parent.GainBaseAttack(1);
        parent.UpdateAttack();
    }
}
