/*
 * A weapon with a 1-cost ability that targets one targetable ally, enemy or friendly. Unless the
 * target is immune to shadow abilities, it deals 1 damage from the owner's hero and remembers the
 * target. The remembered card gains +2 attack until turn end or until it resets or is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class GrommsAxe : SpecificCard {

	/// <summary>
	/// The card given +2 attack by GetAttackValueChange; OnUseAbility sets it.
	/// </summary>
	private QuasaRelCard allyDamaged = null;

	public override void Init()
	{
		parent.cardName = "Gromm's Axe";
        parent.rarity = RarityEnum.Rare;
		parent.usableBy =  UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 5;
        parent.attack = 2;
        parent.durability = 4; 
		parent.usesShadowEnergy = true;
	}
    
    public override bool CanCast() {
		return true;
	}

	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override int AbilityCost() {
		return 1;
	} 

	public override void OnCardReset(QuasaRelCard card)
	{
		if (card == allyDamaged)
		{
			allyDamaged = null;
		}
	}

	public override void OnDestroyed(QuasaRelCard card)
	{
		if (card == allyDamaged)
		{
			allyDamaged = null;
		}
	}

	public override List<QuasaRelCard> GetAbilityTargets() {
		// Enemy allies are listed first, then friendly allies, keeping only those this card can
		// target.
		List<QuasaRelCard> targets = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			QuasaRelCard target = GameModel.GetEnemyAlly(i);
			if (target.CanBeTargetedBy(parent) == true) {
				targets.Add(target);
			}
		}
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			QuasaRelCard ally = GameModel.GetAlly(i);
			if (ally.CanBeTargetedBy(parent) == true) {
				targets.Add(ally);
			}
		}
		return targets;
	}

	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}
			
	public override void OnUseAbility() {
		// targets is the inherited list of chosen targets; only the first is used, since
		// NumberOfAbilityTargets is 1.
		if (targets.Count > 0){
			if (targets[0].cardScript.IsImmuneToShadowAbilities() ) {return;}
			// The card is remembered before the damage, so the bonus applies even if the damage
			// changes its state.
			allyDamaged = targets[0];
			targets[0].Damage( 1, 0, GameModel.GetHero(parent) );
		}				
	}


	public override int GetAttackValueChange(QuasaRelCard card) {
		if (card != allyDamaged) { return 0; }
		return 2;
	}

	public override void OnTurnEnd()
	{
		allyDamaged = null;
	}
    
}
