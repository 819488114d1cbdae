/*
 * Shadow-energy weapon whose one-target ability hits a chosen enemy ally for 99 damage. The
 * ability is offered only when the enemy has at least three allies. Targets come from the shared
 * enemy-ally helper, and OnUseAbility reads the first selected target.
 */
using System.Collections.Generic;

public class SpiritShuriken : SpecificCard {
    public SpiritShuriken():base(){
    }

    public override void Init(){
        parent.cardName = "Spirit Shuriken";
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Rogue | UsableBy.Undead;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 4;
        parent.attack = 1;
        parent.durability = 4;
        parent.usesShadowEnergy = true;
    }

    public override int AbilityCost(){
        return 1;
    }

    public override int NumberOfAbilityTargets(){
        return 1;
    }

    public override List<QuasaRelCard> GetAbilityTargets(){
        return GetTargets_EnemyAllies();
    }

    public override bool CanUseAbility(){
        // Fewer than three enemy allies, for example two, keeps the ability unavailable.
        if (GameModel.EnemyAlliesCount() >= 3){
            return true;
        }
        return false;
    }

    public override void OnUseAbility(){
        // An ally immune to shadow abilities is skipped silently, but the ability still counts as
        // used.
        if (!targets[0].cardScript.IsImmuneToShadowAbilities()){
            targets[0].Damage(99, 1f, GameModel.GetHero());
        }
    }
}
