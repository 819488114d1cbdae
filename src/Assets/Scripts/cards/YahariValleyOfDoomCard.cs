/*
 * A location whose ability can be used on either turn. For 3, the owner removes from the game
 * every ally on both sides with cast cost 3 or less that lacks steadfast and is not immune to
 * shadow abilities. For 2, the opponent draws two cards and takes ownership of the location with
 * its ability ready again.
 */
using UnityEngine;

public class YahariValleyOfDoomCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Yahari: Valley of Doom";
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
	
	public override bool CanUseAbility()
	{	
		return true;
	}
	
	public override int AbilityCost()
	{
		return GameModel.CurSide() == parent.ownerSide ? 3 : 2;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 0;
	}

	public override void OnUseAbility()
	{
		if (GameModel.CurSide() == parent.ownerSide)
		{
			for (int i = 0; i < GameModel.AlliesCount(); i++)
			{
				QuasaRelCard check = GameModel.GetAlly(i);
				if ((check.castCost <= 3) && !GameModel.CheckHasSteadfast(check) && !check.cardScript.IsImmuneToShadowAbilities())
				{
					GameModel.RemoveFromTheGame(check);
					// RemoveFromTheGame shrinks the allies list, so stepping the index back keeps
					// the next ally from being skipped; the enemy loop does the same.
					i--;
				}
			}
			
			for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
			{
				QuasaRelCard check = GameModel.GetEnemyAlly(i);
				if ((check.castCost <= 3) && !GameModel.CheckHasSteadfast(check) && !check.cardScript.IsImmuneToShadowAbilities())
				{
					GameModel.RemoveFromTheGame(check);
					i--;
				}
			}
		}
		else
		{
            GameModel.Draw(GameModel.CurSide());
            GameModel.Draw(GameModel.CurSide());
			// After the transfer the new owner's branch applies, and the cost becomes 3 for them.
			parent.ownerSide = GameModel.CurSide();
			parent.SetAbilityExhausted(false);
		}
	}
}
