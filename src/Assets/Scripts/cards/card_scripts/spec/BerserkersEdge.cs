/*
 * A Warrior weapon whose own base attack grows by 1 each time its hero deals attack damage, as
 * long as the card can gain bonuses.
 */
using UnityEngine;

public class BerserkersEdge : SpecificCard{


	public BerserkersEdge()
	{}
	
	public override void Init()
	{
		this.parent.cardName = "Berserker's Edge";
		this.parent.rarity = RarityEnum.Rare;
		this.parent.usableBy = UsableBy.Warrior;
		this.parent.cardType = CardTypeEnum.Item;
		this.parent.cardSubType = CardSubTypeEnum.Weapon;
		this.parent.castCost = 5;
		this.parent.attack = 1;
		this.parent.durability = 4;
	}

    public override float AI_ActionScore()
    {
        return this.AI_ActionScoreHeroItem();
    }

	public override void OnAttackDamage (QuasaRelCard attacker, QuasaRelCard target)
	{
		// Damage from any attacker other than the hero wielding this weapon is ignored.
		if(GameModel.GetHero(this.parent) != attacker)
		{
			return;
		}

		if(this.parent.canGainBonus)
		{
			this.parent.GainBaseAttack(1);
		}
	}
}
