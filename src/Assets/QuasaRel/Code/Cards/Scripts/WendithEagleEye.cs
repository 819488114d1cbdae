/*
 * Defines a 3/5 bow ally with Ambush. While its passive abilities are usable, its owner's hero
 * weapon deals 1 extra damage in fights against an ally, both when attacking and when defending.
 */
using UnityEngine;

public class WendithEagleEye : SpecificCard {
	#region implemented abstract members of SpecificCard
	
	public override void Init ()
    {
        parent.cardName = "Wendith Eagle-eye";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 5;
        parent.attack = 3;
        parent.maxHealth = 5;

        parent.attackType = AttackTypeEnum.Bow;

        parent.keywords = KeywordAbilities.Ambush;
	}
	
	public override bool CanCast()
	{
        return CanCastOnlyOneAlly();
	}
	
	public override int GetAttackDamageIncrease(QuasaRelCard check, int dmg)
	{
        if (!GameModel.CheckCanUsePassiveAbilities(parent)) return 0;
        // The bonus applies only to the weapon of this card's hero, and only when gameData.target
        // is an ally.
        if (check != GameModel.GetWeapon(GameModel.GetHero(parent))) return 0;
        if (GameModel.gameData.target.cardType != CardTypeEnum.Ally) return 0;
        return 1;
	}

	public override int GetDefendDamageIncrease(QuasaRelCard check, int dmg)
	{
        if (!GameModel.CheckCanUsePassiveAbilities(parent)) return 0;
        if (check != GameModel.GetWeapon(GameModel.GetHero(parent))) return 0;
        // When defending, the opposing card is read from gameData.attacker instead of
        // gameData.target.
        if (GameModel.gameData.attacker.cardType != CardTypeEnum.Ally) return 0;
        return 1;
	}
	#endregion
}
