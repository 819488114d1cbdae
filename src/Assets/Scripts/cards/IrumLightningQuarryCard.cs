/*
 * A location that renews 3 resources when an ally takes electric damage above 0 on the owner's
 * turn, at most twice per turn. On their own turn the opponent may pay 2 to deal 2 damage to every
 * ally on both sides that is not immune to shadow abilities. The location is then removed from the
 * game.
 */
using UnityEngine;

public class IrumLightningQuarryCard : SpecificCard
{
	/// <summary>
	/// Counts renewals this turn; reset on cast, turn start and turn end, so the cap of 2 allows at
	/// most 6 resources per turn.
	/// </summary>
	private int timesRenewed;

	public override void Init()
	{
		parent.cardName = "Irum: Lightning Quarry";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Location;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 0;
		parent.usesShadowEnergy = true;
	}
	
	public override bool CanCast()
	{
		return GameModel.CanCastLocation(5, parent);
	}

	public override void OnCast()
	{
		GameModel.AddLocation(parent);
		timesRenewed = 0;
	}

	public override int AbilityCost()
	{
		// Only the cost of 2 matters in practice, because CanUseAbility rejects the owner's turn.
		return GameModel.CurSide() == parent.ownerSide ? 0 : 2;
	}
	
	public override bool CanUseAbility()
	{		
		return (GameModel.CurSide() != parent.ownerSide);
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 0;
	}

	public override void OnUseAbility()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			if (!GameModel.GetAlly(i).cardScript.IsImmuneToShadowAbilities())
			{
				GameModel.GetAlly(i).Damage(2, 0.0f, GameModel.GetHero(GameModel.CurSide()));
			}
		}
		
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			if (!GameModel.GetEnemyAlly(i).cardScript.IsImmuneToShadowAbilities())
			{
				GameModel.GetEnemyAlly(i).Damage(2, 0.0f, GameModel.GetHero(GameModel.CurSide()));
			}
		}
		
		// Removal comes after both damage loops, so the sweep happens once and the location leaves
		// play.
		GameModel.RemoveFromTheGame(parent);
	}

	public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
	{
		if (GameModel.CurSide() != parent.ownerSide)
		{
			return;
		}
		
		if (damagedCard.cardType != CardTypeEnum.Ally)
		{
			return;
		}
		
		if (timesRenewed >= 2)
		{
			return;
		}
		
		// Zero electric damage does not count. Example: a 3-damage electric hit renews 3 and
		// raises timesRenewed to 1, and a third hit in the same turn is ignored.
		if ((di.damageType == AttackTypeEnum.Electric) && (di.damage > 0))
		{
			GameModel.RenewResources(3);
			timesRenewed++;
		}
	}
	
	public override void OnTurnEnd()
	{
		timesRenewed = 0;
	}
	
	public override void OnTurnStart()
	{
		timesRenewed = 0;
	}
}
