/*
 * A Yari ally that, when summoned while passives are usable and the enemy has three or more
 * allies, destroys one of them with 99 Sword damage before joining its side.
 */
using System.Collections.Generic;
using UnityEngine;

public class YariMarksman : SpecificCard {
	
    public YariMarksman() {}

    override public void Init() {
        parent.cardName = "Yari Marksman";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Yari;
        parent.castCost = 4;
        parent.attack = 4;
        parent.maxHealth = 2;
    }

    public bool OnSummonAbilityActive () {
		return GameModel.CheckCanUsePassiveAbilities(parent) && GetTargets().Count > 0;
	}
	
	public override int NumberOfTargets () {
		if (!OnSummonAbilityActive()) {
			return 0;
		}
		
		// With two enemy allies no target is asked for and OnCast just adds the ally; with three,
		// one is chosen.
		if (GameModel.EnemyAlliesCount() >= 3) {
			return 1;
		}
		
		return 0;
	}
	
	public override List<QuasaRelCard> GetTargets () {
		return GetTargets_EnemyAllies();
    }

	public override bool CanCast () {
		return true;
	}
	
	public override void OnCast () {
		if (targets.Count > 0) {
			targets[0].Damage(99, 0.5f, parent, false, false, AttackTypeEnum.Sword);
		}
		
		GameModel.AddAlly(parent);
		targets.Clear();
	}
}
