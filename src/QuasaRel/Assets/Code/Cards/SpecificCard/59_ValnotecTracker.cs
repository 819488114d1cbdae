/*
 * A 4-cost Valnotec Shadow ally whose attacks draw a card for its owner's side, unless its passive
 * abilities are blocked.
 */
using UnityEngine;

public class ValnotecTracker: SpecificCard
{

	public ValnotecTracker ()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Valnotec Tracker";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 4;

		parent.attackType = AttackTypeEnum.Claw;
	}

	public override void OnAttackDamage (QuasaRelCard attacker, QuasaRelCard target)
	{
		if (!GameModel.CheckCanUsePassiveAbilities (parent)) {
			return;
		}
		// OnAttackDamage also fires for other attackers; only this card's own attacks draw.
		if (attacker == parent) {
			GameModel.Draw (parent.ownerSide);
		}
	}
}
