/*
 * Makes a TwilightTribe ally that gains +1 attack and +1 health each time another friendly
 * TwilightTribe ally is destroyed, as long as it is still alive itself.
 */
using UnityEngine;
using GameDataEditor;

public class TwilightChampion : SpecificCard
{

	public TwilightChampion(){
	}

	public override void Init()
	{
		parent.cardName = "Twilight Champion";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.TwilightTribe;
		parent.castCost = 4;
		parent.attack = 3;
		parent.maxHealth = 5;
	}

	public override void OnDestroyed(QuasaRelCard card){
		if (!GameModel.CheckCanUsePassiveAbilities (parent))
			return;

		if (card.cardType != CardTypeEnum.Ally)
			return;

		if (card.cardSubType != CardSubTypeEnum.TwilightTribe)
			return;

		if (card.ownerSide != parent.ownerSide)
			return;

		// When this card has zero or less health the growth is skipped. This also covers the case
		// where the destroyed card is this one.
		if (parent.curHealth <= 0)
			return;

		parent.GainBaseAttack (1);
		parent.GainHealth (1);
	}
}
