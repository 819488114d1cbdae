/*
 * A Hunter bow that plays a buff effect when cast and makes its hero count as a defender. Its
 * defended damage is raised by 1 until the card is killed.
 */
using UnityEngine;

public class GuardiansOath : SpecificCard
{
	/// <summary>
	/// Reset in OnCast and set in OnKilled; while true, it switches off the damage increase.
	/// </summary>
	bool killed;
	
	public GuardiansOath()
	{}
	
	public override void Init()
	{
		this.parent.cardName = "Guardian's Oath";
		this.parent.rarity = RarityEnum.Rare;
		this.parent.usableBy = UsableBy.Hunter;
		this.parent.cardType = CardTypeEnum.Item;
		this.parent.cardSubType = CardSubTypeEnum.Weapon;
		this.parent.castCost = 5;
		this.parent.attack = 1;
		this.parent.durability = 5;
		this.parent.attackType = AttackTypeEnum.Bow;
	}

    public override float AI_ActionScore()
    {
        return this.AI_ActionScoreHeroItem();
    }

	public override void OnCast()
	{
		base.OnCast();
		DoEffect("sfx/PriestBuff", GameModel.GetHero(), 3.0f);
		this.killed = false;
	}

	/// <summary>
	/// Returns true only when the checked card is this card's hero, whichever attacker is given.
	/// </summary>
	public override bool CheckIsDefender(QuasaRelCard checkCard, QuasaRelCard attacker)
	{
		// is this already valid defender?
		if(checkCard != GameModel.GetHero(this.parent)) return false;

		return true;
	}
	
	/// <summary>
	/// Adds 1 only when the checked card is this card and it has not been killed. Any other card,
	/// or this card after OnKilled, gets 0.
	/// </summary>
	public override int GetDefendDamageIncrease(QuasaRelCard check, int dmg)
	{
		if(check != this.parent) return 0;
		if(killed) return 0;
		return 1;
	}

	public override void OnKilled ()
	{
		this.killed = true;
	}
}
