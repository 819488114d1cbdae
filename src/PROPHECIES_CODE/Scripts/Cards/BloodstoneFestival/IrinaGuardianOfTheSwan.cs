/*
 * Lets this ally, limited to one copy on the field, attack twice before it exhausts.
 */
using UnityEngine;
using GameDataEditor;

public class IrinaGuardianOfTheSwan : SpecificCard
{

	public IrinaGuardianOfTheSwan(){
	}

	public override void Init()
	{
		parent.cardName = "Irina, Guardian of the Swan";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 5;
	}

	public override bool CanCast(){
		return CanCastOnlyOneAlly ();
	}

	/// <summary>
	/// Returning true asks for exhaustion. For any other card it returns true.
	/// </summary>
	public override bool CheckShouldExhaustAfterAttack (QuasaRelCard check){
		if (!GameModel.CheckCanUsePassiveAbilities (parent))
			return true;

		if (parent != check)
			return true;
		
		// After the first attack attackCount is 1, so it stays ready. From the second attack on it
		// exhausts.
		if (check.attackCount >= 2)
			return true;

		return false;
	}
}
