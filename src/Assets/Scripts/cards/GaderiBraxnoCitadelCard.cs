/*
 * A location under which every card of the owner's side counts as a defender, for any attacker. On
 * their own turn the opponent may pay 1 to set abilityActivated. If that flag is set and this is
 * still the active location when that turn ends, the location is removed from the game.
 */
using UnityEngine;

public class GaderiBraxnoCitadelCard : SpecificCard
{
	private bool abilityActivated;

	public override void Init()
	{
		parent.cardName = "Gaderi: Braxno Citadel";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Location;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 0;
		parent.usesShadowEnergy = true;
	}
	
	public override bool CanCast()
	{
		return GameModel.CanCastLocation(4, parent);
	}

	public override void OnCast()
	{
		GameModel.AddLocation(parent);
	}
	
	public override int AbilityCost()
	{
		// The owner's cost of 0 never applies in practice, because CanUseAbility is false on the
		// owner's turn.
		return GameModel.CurSide() == parent.ownerSide ? 0 : 1;
	}
	
	public override bool CanUseAbility()
	{		
		return (GameModel.CurSide() != parent.ownerSide);
	}

	public override void OnTurnStart()
	{
		abilityActivated = false;
	}

	public override void OnTurnEnd()
	{
		// Removal needs all three conditions; the flag is cleared afterwards either way, so an
		// unused activation does not carry into the next turn.
		if ((GameModel.CurSide() != parent.ownerSide) && (GameModel.GetActiveLocation() == parent) && abilityActivated)
		{
			GameModel.RemoveFromTheGame(parent);
		}
		abilityActivated = false;
	}

	public override void OnUseAbility()
	{
		if (GameModel.CurSide() != parent.ownerSide)
		{
			abilityActivated = true;
		}
	}
	
	public override bool CheckIsDefender(QuasaRelCard checkCard, QuasaRelCard attacker)
	{
		// The result depends only on the card's side; the attacker is not checked.
		if (checkCard.ownerSide != parent.ownerSide)
		{
			return false;
		}
		
		return true;
	}
}
