/*
 * A 5-cost Shadow ally that, on its own destruction and if passives are allowed, deals 2 damage to
 * the hero GetHero returns for it.
 */
using UnityEngine;

public class BrutalMinotaur: SpecificCard
{

	public BrutalMinotaur ()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Brutal Minotaur";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 5;
		parent.attack = 6;
		parent.maxHealth = 6;
	}

	public override void OnDestroyed (QuasaRelCard card)
	{
		// Other cards' destruction is ignored.
		if (card != parent) {
			return;
		}
		if (!GameModel.CheckCanUsePassiveAbilities (parent)) {
			return;
		}
		
		GameModel.GetHero (parent).Damage (2, 0, parent);


	}
}
