/*
 * Defines a common Priest artifact item costing 2, limited by the one-item cast rule, that reduces
 * damage by 2 to friendly allies carrying any attachment.
 */
using UnityEngine;
using SmartFoxClientAPI.Data;
using SharpUnit;
using HiddenObjective;

public class TomeOfBlessings : SpecificCard {

    public TomeOfBlessings() {
    }

    public override void Init () {
		parent.cardName = "Tome of Blessings";
		
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		
		parent.castCost = 2;
	}
	
	public override bool CanCast() {
		return CanCastOnlyOneItem();
	}
	
	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (check.ownerSide != parent.ownerSide)
		{
			return 0;
		}
		
		if (check.cardType != CardTypeEnum.Ally)
		{
			return 0;
		}
		
		// Any attachment counts, and the result is 2 whatever the damage type or attacker.
		if (check.attachedCards.Count > 0)
		{
			return 2;
		}
		
		return 0;
	}
}
