/*
 * Hero card script whose 5-energy ability deals 4 electric damage to every non-immune ally on both
 * sides. It can be used while either side has at least one ally.
 */
using UnityEngine;

public class NishavenCard : SpecificCard
{
	public NishavenCard() : base(){}

	public override void Init()
	{
		parent.cardName = "Nishaven";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.water | UsableBy.neutral;
		parent.cardType = CardTypeEnum.Hero;	
		parent.usesShadowEnergy = true;	
		parent.maxHealth = 26;
	}

	public override bool CanUseAbility ()
	{
		if(GameModel.AlliesCount() > 0 || GameModel.EnemyAlliesCount() > 0)
			return true;
		return false;
	}

	public override void OnUseAbility ()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);

		DoEffect("sfx/PlasmaBlastNishaven", null, 8.0f);

		for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			if(!GameModel.GetEnemyAlly(i).cardScript.IsImmuneToShadowAbilities())
				GameModel.GetEnemyAlly(i).Damage(4, 6.5f, parent, false, false, AttackTypeEnum.Electric);
		}

		for(int i = 0; i < GameModel.AlliesCount(); i++)
		{
			if(!GameModel.GetAlly(i).cardScript.IsImmuneToShadowAbilities())
				GameModel.GetAlly(i).Damage(4, 6.5f, parent, false, false, AttackTypeEnum.Electric);
		}
	}

	public override int AbilityCost ()
	{
		return 5;
	}

	public override float AI_ActionScore ()
	{
		int val = 0;
		
		for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			QuasaRelCard temp = GameModel.GetEnemyAlly(i);
			// Each ally counts with its health raised to at least 4, times its cast cost, added
			// for enemies and subtracted for own allies. Example: an enemy at 3 health costing 2
			// adds 8, and an own ally at 6 health costing 3 subtracts 18, so -10 / 5 gives a score
			// of -2.
			val += Mathf.Max(4, temp.curHealth) * temp.castCost;
		}

		for(int i = 0; i < GameModel.AlliesCount(); i++)
		{
			QuasaRelCard temp = GameModel.GetAlly(i);
			val -= Mathf.Max(4, temp.curHealth) * temp.castCost;
		}

		float score = (float)val / (float)AbilityCost();

		return score;
	}
}
