/*
 * A Warrior or Priest weapon that renews 2 resources each time its hero attacks.
 */
using UnityEngine;

public class JewelersDream : SpecificCard{


	public JewelersDream()
	{}
	
	public override void Init()
	{
		this.parent.cardName = "Jeweler's Dream";
		this.parent.rarity = RarityEnum.Rare;
		this.parent.usableBy = UsableBy.Warrior | UsableBy.Priest;
		this.parent.cardType = CardTypeEnum.Item;
		this.parent.cardSubType = CardSubTypeEnum.Weapon;
		this.parent.castCost = 4;
		this.parent.attack = 1;
		this.parent.durability = 4;
	}

    public override float AI_ActionScore()
    {
        return this.AI_ActionScoreHeroItem();
    }

	public override void OnAttackBy (QuasaRelCard attacker, QuasaRelCard target)
	{
		// Attacks by any card other than this card's hero give nothing; the target is not checked.
		if(attacker != GameModel.GetHero(this.parent)) return;
		
		GameModel.RenewResources(2);		
	}
}
