/*
 * Whenever this card is discarded, every ally on the given side gains 1 health. Homunculus allies
 * also gain 1 base attack.
 */
using UnityEngine;
using GameDataEditor;

public class PlightbredRunt : SpecificCard
{

	public PlightbredRunt(){
	}

	public override void Init()
	{
		parent.cardName = "Plightbred Runt";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.castCost = 2;
		parent.attack = 3;
		parent.maxHealth = 1;
		parent.attackType = AttackTypeEnum.Ice;
	}

	/// <summary>
	/// This hook does not check whether passives are usable, unlike most effects in these cards.
	/// </summary>
	public override void AfterDiscardedFromAnywhere(int side){
		for(int i=0;i<GameModel.AlliesCount(side);i++){
			QuasaRelCard ally = GameModel.GetAlly(side, i);
			ally.GainHealth(1);
			if(ally.cardSubType == CardSubTypeEnum.Homunculus){
				ally.GainBaseAttack(1);
			}
		}
	}
}
