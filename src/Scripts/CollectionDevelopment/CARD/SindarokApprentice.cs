/*
 * Defines an uncommon Priest Templar ally (3 cost, 2/4). Whenever it fights an opposing ally while
 * its passives work, it deals that ally 1 magic damage, or 2 when its side has at least two
 * Templar allies.
 */
using UnityEngine;
using SmartFoxClientAPI.Data;
using SharpUnit;
using HiddenObjective;

public class SindarokApprentice : SpecificCard {

    public SindarokApprentice() {
    }

    public override void Init () {
		parent.cardName = "Sindarok Apprentice";
		
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Priest;
		
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		
		parent.castCost = 3;
		
		parent.attack = 2;
		parent.maxHealth = 4;
	}

    /// <summary>
    /// Counts Templar allies on this card's side; e.g. two Templars give true and select the
    /// 2-damage branch.
    /// </summary>
    private bool TwoAlliesAreTemplar()
    {
        int count = 0;

        for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); ++i)
        {
            if (GameModel.GetAlly(parent.ownerSide, i).cardSubType == CardSubTypeEnum.Templar)
            {
                ++count;
            }
        }

        return count >= 2;
    }
	
	public override void OnEnterCombat(QuasaRelCard attacker, QuasaRelCard target) {
		if (attacker != parent && target != parent)
		{
			return;
		}
		
		if (target.ownerSide == attacker.ownerSide)
		{
			return;
		}
		
		
		// Whichever combatant is not this card is the one checked and damaged.
		QuasaRelCard eval = attacker;
		if (eval == parent)
		{
			eval = target;
		}
		
		if (eval.cardType != CardTypeEnum.Ally)
		{
			return;
		}
		
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return;
		}
		
		if (TwoAlliesAreTemplar())
		{
			eval.Damage(2, 0, parent, false, false, AttackTypeEnum.Magic);
		}
		else
		{
			eval.Damage(1, 0, parent, false, false, AttackTypeEnum.Magic);
		}
	}
}
