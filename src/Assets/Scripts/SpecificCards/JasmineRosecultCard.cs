/*
 * Defines a three-cost ally whose activated ability, costing 2, distracts one enemy ally.
 * GetAbilityTargets walks the enemy allies through GameModel and keeps those this card can target
 * whose distractedCountdown is not above zero. CanUseAbility and the AI target pick both reuse
 * that list, and OnUseAbility distracts the first chosen target.
 */
using System.Collections.Generic;

//Jasmine Rosecult
public class JasmineRosecultCard : SpecificCard
{
	public JasmineRosecultCard()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Jasmine Rosecult";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 4;
	}

	public override int AbilityCost ()
	{
		return 2;
	}

	public override int NumberOfAbilityTargets ()
	{
		return 1;
	}

	public override List<QuasaRelCard> GetAbilityTargets ()
	{
		List<QuasaRelCard> retval = new List<QuasaRelCard>();
		for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			var curCard = GameModel.GetEnemyAlly(i);
			if (curCard.CanBeTargetedBy (parent) && curCard.distractedCountdown <= 0)
			{
				retval.Add (curCard);
			}
		}
		return retval;
	}

	public override void OnUseAbility ()
	{
		targets [0].Distract ();
	}

	public override bool CanUseAbility ()
	{
		if (GetAbilityTargets ().Count > 0)
			return true;
		return false;
	}

	public override QuasaRelCard AI_PickBestTarget ()
	{
		return BestTargetToDisable (GetAbilityTargets ());
	}
}
