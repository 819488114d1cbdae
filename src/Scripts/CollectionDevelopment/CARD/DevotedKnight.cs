/*
 * Defines a common Priest Templar ally (3 cost, 3/3, magic attack). When it is destroyed while its
 * passives work, it leaves the graveyard for its original owner's resources. OnDestroyed only arms
 * a flag, and OnEnterGraveyard, which must come after it, does the move.
 */
using UnityEngine;
using SmartFoxClientAPI.Data;
using SharpUnit;
using HiddenObjective;

public class DevotedKnight : SpecificCard {

	//Variables =============
	private bool becomeResource = false;
	//Variables =============

    public DevotedKnight() {
    }

    public override void Init () {
		parent.cardName = "Devoted Knight";
		
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		
		parent.castCost = 3;
		
		parent.attack = 3;
		parent.maxHealth = 3;
		
		becomeResource = false;

        parent.attackType = AttackTypeEnum.Magic;
	}
	
	/// <summary>
	/// Arms the move only for this card's own destruction, and only if passives are usable at that
	/// moment.
	/// </summary>
	public override void OnDestroyed(QuasaRelCard card) {
		if (card != parent)
		{
			return;
		}
		
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return;
		}
		
		becomeResource = true;
	}
	
	public override void OnEnterGraveyard(QuasaRelCard check) {
		if (check != parent)
		{
			return;
		}
		
		if (!becomeResource)
		{
			return;
		}
		
		if (GameModel.GraveyardContains(parent))
		{
			GameModel.RemoveGraveyard(check);
			
			check.ResetCard();
			
			check.ownerSide = check.originalOwner;
			
			GameModel.AddResource(check);
			GameModel.UpdateAvailableMana();
		}
		else
		{
			becomeResource = false;
		}
	}
	
	/// <summary>
	/// Clearing on both turn edges keeps a flag armed in one turn from firing on a later graveyard
	/// entry.
	/// </summary>
	public override void OnTurnStart() {
		becomeResource = false;
	}
	
	public override void OnTurnEnd() {
		becomeResource = false;
	}
}
