/*
 * A Mage or Rogue weapon that freezes newly summoned allies for 2.
 */
using UnityEngine;

public class VoiceOfWinter : SpecificCard{


	public VoiceOfWinter()
	{}
	
	public override void Init()
	{
		this.parent.cardName = "Voice of Winter";
		this.parent.rarity = RarityEnum.Rare;
		this.parent.usableBy = UsableBy.Mage | UsableBy.Rogue;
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


	public override void OnSummoned (QuasaRelCard card)
	{
		// There is no side check, so allies of either side are frozen. Cards already marked as
		// summoned, such as allies added without summoning, are skipped.
		if(card.cardType == CardTypeEnum.Ally && !card.summonedAlready)
		{
			card.Freeze(2);
		}
	}
}
