/// <summary>
/// Hunter bow weapon that reacts to combat starting. If the owner's hero attacks an ally, or an
/// ally attacks the owner's hero, that ally takes 1 fire damage from the hero and is set on fire.
/// Hero-versus-hero combat and combat between other cards are ignored.
/// </summary>
public class EmoreCrossbow : SpecificCard {
    public EmoreCrossbow():base(){
    }

    public override void Init(){
        parent.cardName = "Emore Crossbow";
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.attackType = AttackTypeEnum.Bow;
        parent.castCost = 7;
        parent.attack = 2;
        parent.durability = 4;
    }

    public override void OnEnterCombat(QuasaRelCard attacker, QuasaRelCard target){
        QuasaRelCard owner = GameModel.GetHero(parent.ownerSide);
        if (attacker == owner && target.cardType == CardTypeEnum.Ally){
            target.Damage(1, 0.5f, owner, false, false, AttackTypeEnum.Fire);
            target.SetOnFire(owner);
        }else if (target == owner && attacker.cardType == CardTypeEnum.Ally){
            attacker.Damage(1, 0.5f, owner, false, false, AttackTypeEnum.Fire);
            attacker.SetOnFire(owner);
        }
    }
}
