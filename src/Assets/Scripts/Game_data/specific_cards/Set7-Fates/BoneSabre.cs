/*
 * A hero weapon that grants Ambush to its own hero and sets up a follow-up attack. When that hero
 * deals attack damage to an enemy ally, the ally is remembered. When a combat involving that ally
 * ends, and the game is not simulating, the owner's strongest Undead ally attacks it if it can.
 * The remembered ally is cleared after every combat exit, at turn end, and when that card resets
 * or is destroyed.
 */
using UnityEngine;

public class BoneSabre : SpecificCard {

	/// <summary>
	/// The enemy ally the hero just damaged; OnAttackDamage writes it and OnExitCombat reads it.
	/// </summary>
	private QuasaRelCard allyDamaged = null;

	public override void Init()
	{
		parent.cardName = "Bone Sabre";
        parent.rarity = RarityEnum.Rare;
		parent.usableBy =  UsableBy.Valnotec | UsableBy.BattleMage;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 5;
        parent.attack = 1;
        parent.durability = 4;
		parent.keywords = KeywordAbilities.Ambush;
	}

	public override bool CanCast() {
		return true;
	}


	public override bool CheckHasAmbush(QuasaRelCard check) {
		// Only the hero holding this card gets Ambush from it.
		if (check != GameModel.GetHero(parent)) { return false; }
		return true;
	}

	public override void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target ){ 
        if(GameModel.GetHero(parent) != attacker){ return;}
        if(target.cardType != CardTypeEnum.Ally){ return; }	
        if(target.ownerSide == attacker.ownerSide ){ return; }	
        allyDamaged = target;
    }

	public override void OnExitCombat(QuasaRelCard attacker, QuasaRelCard target)
	{
		if(allyDamaged == attacker || allyDamaged == target)
		{
			if(GameModel.isSimulating == false)
			{
				QuasaRelCard bestAlly = null;
				// Starting at -999 lets any Undead ally win the first comparison; the strict >
				// keeps the earlier ally on ties, so attacks of 3 and 3 pick the first.
				int bestAttack = -999;
				for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
				{
					QuasaRelCard ally = GameModel.GetAlly(parent.ownerSide, i);
					if (ally.attack > bestAttack && ally.cardSubType == CardSubTypeEnum.Undead)
					{
						bestAlly = ally;
						bestAttack = ally.attack;
					}
				}
				// The remembered ally must still be in play and alive, since the combat that just
				// ended may have killed it.
				if (bestAlly != null && bestAlly.CanAttack(false) && allyDamaged.CanBeAttackedBy(bestAlly) && GameModel.StillInPlayAndAlive(allyDamaged) )
				{
					GameModel.Attack (bestAlly, allyDamaged, false);

					// The input block scales inversely with game speed, for example 10 / 2 = 5 at
					// speed 2.
					float time = 10.0f / GameManager.Instance.gameSpeed;
					this.BlockInput (time);
				}
			}
		}
		// Cleared whether or not the follow-up ran, so a later combat cannot trigger it again.
		allyDamaged = null;
	}

	public override void OnCardReset(QuasaRelCard card)
	{
		if (card == allyDamaged)
		{
			allyDamaged = null;
		}
	}

	public override void OnDestroyed(QuasaRelCard card)
	{
		if (card == allyDamaged)
		{
			allyDamaged = null;
		}
	}

	public override void OnTurnEnd()
	{
		allyDamaged = null;
	}

}
