/*
 * Mage weapon that starts at 0 attack and gains one base attack each time any Ally card is
 * destroyed, on either side, up to 5.
 */
using UnityEngine;

public class Mournblade : SpecificCard
{
public Mournblade()
{
}

public override void Init()
{
	parent.cardName = "Mournblade";
	parent.rarity = RarityEnum.Rare;
	parent.usableBy = UsableBy.Mage;
	parent.cardType = CardTypeEnum.Item;
	parent.cardSubType = CardSubTypeEnum.Weapon;

	parent.castCost = 5;

	parent.attack = 0;
	parent.durability = 4;
}

public override float AI_ActionScore()
{
	return AI_ActionScoreHeroItem();
}

public override void OnDestroyed(QuasaRelCard card)
{
	// whenever an ally is destroyed, this gains +1 attack (up to 5).
	if(card.cardType != CardTypeEnum.Ally)
	{
		return;
	}

	// The cap is checked before the gain, so attack 4 becomes 5 and then stops growing;
	// canGainBonus false blocks the gain at any attack.
	if (parent.attack < 5 && parent.canGainBonus)
	{
		parent.GainBaseAttack(1);
	}
}
}
