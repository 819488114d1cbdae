/*
 * Defines a rare artifact item with cost 4 and durability 3, which can be cast only when
 * CanCastOnlyOneItem allows it and is then added as an item. Its ability costs 1 and takes one
 * target, either hero, from the list built by GetAbilityTargets. It deals 1 damage to that hero,
 * raises the hero's shadow energy by one and spends one durability.
 */
using System.Collections.Generic;

public class AldmorAccelerator : SpecificCard {

	public AldmorAccelerator() : base() {
	}

	public override void Init() {
		parent.cardName = "Aldmor Accelerator";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 4;
		parent.durability = 3;
		parent.usesDurability = true;
	}
	
	public override bool CanCast() {
		return CanCastOnlyOneItem();
	}
	
	public override void OnCast() {
		GameModel.AddItem(parent);
	}
	
	public override int AbilityCost() {
		return 1;
	}
	
	public override bool CanUseAbility() {
		return ( GetAbilityTargets().Count > 0 );
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveCameraToAll();
	}

	public override int NumberOfAbilityTargets() {
		return 1;
	}

	/// <summary>
	/// The list holds the caster's hero first and the enemy hero second, each only if it exists and
	/// passes CanBeTargetedBy. An empty list makes CanUseAbility false.
	/// </summary>
	public override List<QuasaRelCard> GetAbilityTargets() {
		List<QuasaRelCard> targets = new List<QuasaRelCard>();
		QuasaRelCard hero = GameModel.GetHero();
		if ( hero != null && hero.CanBeTargetedBy(hero) ) {
			targets.Add(hero);
		}
		QuasaRelCard enemyHero = GameModel.GetEnemyHero();
		if ( enemyHero != null && enemyHero.CanBeTargetedBy(hero) ) {
			targets.Add(enemyHero);
		}
		return targets;
	}
	
	public override void OnUseAbility() {
		// The damage is credited to the hero on the owner's side. Shadow energy is read after the
		// damage and set one higher, so 2 becomes 3.
		targets[0].Damage(1, 0.5f, GameModel.GetHero(parent.ownerSide) );
		targets[0].SetShadowEnergy(targets[0].shadowEnergy + 1);
		parent.DecreaseDurability();

		// Empties the shared targets list once the effect is applied.
		targets.Clear();
	}
}
