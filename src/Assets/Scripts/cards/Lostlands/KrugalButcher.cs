/*
 * Hunter ally (cost 5, 5/4, bow). When summoned, it deals 99 damage to one enemy ally that is
 * poisoned or disabled, if such an ally exists and passives are usable.
 */
using UnityEngine;
using System.Collections.Generic;

public class KrugalButcher : SpecificCard {

	public KrugalButcher()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Krugal Butcher";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.None;

		parent.castCost = 5;
		parent.attack = 5;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Bow;
	}
	
	public bool OnSummonAbilityActive()
	{
		bool _true =  true;
		return (GetTargets().Count > 0 && GameModel.CheckCanUsePassiveAbilities(parent) == _true);
	}
	
	public override int NumberOfTargets()
	{
		return (OnSummonAbilityActive() ? 1 : 0);
	}
	
	/// <summary>
	/// An enemy ally qualifies only if it is targetable, poisoned or disabled, and damageable. An
	/// empty list makes NumberOfTargets return 0, so no target is requested.
	/// </summary>
	public override List<QuasaRelCard> GetTargets()
	{
		List<QuasaRelCard> targets = new List<QuasaRelCard>();
		for (int i = 0 ; i < GameModel.EnemyAlliesCount() ; i++)
		{
			QuasaRelCard card = GameModel.GetEnemyAlly(i);
			if (card.CanBeTargetedBy())
			{
				if (card.isPoisoned || card.IsDisabled())
				{
					if (card.CanBeDamaged())
					{
						targets.Add(GameModel.GetEnemyAlly(i));
					}
				}
			}
		}
		return targets;
	}
	
	public override void OnCast()
	{
		GameModel.AddAlly(parent);
		// Reads the inherited targets list filled during targeting rather than calling GetTargets,
		// and damages only its first entry.
		if (targets.Count > 0)
		{
			targets[0].Damage(99 , 0.0f , parent);
		}
	}
}
