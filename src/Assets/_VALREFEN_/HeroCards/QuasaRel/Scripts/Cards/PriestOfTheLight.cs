/*
 * Defines a 3-cost ally that, when summoned, lowers the enemy hero's shadow energy by 1 and gives
 * its own hero 1 health.
 */
using UnityEngine;

// Priest of the Light
public class PriestOfTheLight : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Priest of the Light";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 3;
	}

	public override void OnSummoned(QuasaRelCard card)
	{
		// A card that returns with summonedAlready set, as Earthen Protector sets it, does not
		// trigger this effect again.
		if (parent.summonedAlready) return;

		if (card != parent) return;

		if (!GameModel.CheckCanUsePassiveAbilities(parent)) return;

		QuasaRelCard enemyHero = GameModel.GetEnemyHero();
		int curValue = enemyHero.shadowEnergy;
		enemyHero.SetShadowEnergy(curValue - 1);

		GameModel.GetHero().GainHealth(1);
	}
}
