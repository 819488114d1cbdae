/*
 * Builds a Templar ally that punishes the opponent whenever its owner brings a new Templar into
 * play. Each such summon deals 1 Magic damage to every opposing ally.
 */
using UnityEngine;
using GameDataEditor;

public class TemplarChampion : SpecificCard
{
	
	public TemplarChampion(){
	}

	public override void Init()
	{
		parent.cardName = "Templar Champion";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 6;
	}

	public override void OnSummoned(QuasaRelCard card){
		if (!GameModel.CheckCanUsePassiveAbilities (parent))
			return;

		if (card == parent)
			return;
		
		if (card.ownerSide != parent.ownerSide)
			return;

		// Cards already marked as summoned, such as ones returning without a fresh summon, do not
		// trigger it.
		if (card.summonedAlready)
			return;

		if (card.cardSubType != CardSubTypeEnum.Templar)
			return;

		// Sides are 0 and 1, so 1 - ownerSide picks the opponent. With ownerSide 0, the allies of
		// side 1 are damaged.
		for(int i=0;i<GameModel.AlliesCount(1 - parent.ownerSide);i++){
			GameModel.GetAlly(1 - parent.ownerSide, i).Damage(1, 0, parent, false, false, AttackTypeEnum.Magic);
		}
	}
}
