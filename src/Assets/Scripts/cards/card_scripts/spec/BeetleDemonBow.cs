/*
 * A Rare Hunter bow that can be used once as an ability, for 2 energy, to turn itself into an
 * ally. The conversion rewrites the card's type, stats and artwork in place and moves it from the
 * item slot onto the board.
 */
using UnityEngine;

public class BeetleDemonBow : SpecificCard{


	public BeetleDemonBow()
	{}
	
	public override void Init()
	{
		this.parent.cardName = "Beetle Demon Bow";
		this.parent.rarity = RarityEnum.Rare;
		this.parent.usableBy = UsableBy.Hunter;
		this.parent.cardType = CardTypeEnum.Item;
		this.parent.cardSubType = CardSubTypeEnum.Weapon;
		this.parent.castCost = 4;
		this.parent.attack = 1;
		this.parent.durability = 4;
		this.parent.attackType = AttackTypeEnum.Bow;

		this.parent.usesShadowEnergy = true;
	}

    public override float AI_ActionScore()
    {
        return this.AI_ActionScoreHeroItem();
    }

	
	public override int AbilityCost()
	{
		// The ability costs 2 while the card is a weapon and 0 once it has become an ally.
		if(this.parent.cardSubType == CardSubTypeEnum.Weapon)
			return 2;
		else
			return 0;
	}
	
	public override bool CanUseAbility()
	{
		// Once OnUseAbility sets cardSubType to None, this returns false, so the conversion can
		// happen only once.
		if(this.parent.cardSubType == CardSubTypeEnum.Weapon)
			return true;
		else
			return false;
	}
	
	public override void OnUseAbility()
	{
		// turn into normal ally

		//BelfazBrute special, Remove the attached item card to battle border first
		this.parent.cardType = CardTypeEnum.Ally;
		// Clearing the subtype is what disables further ability use.
		this.parent.cardSubType = CardSubTypeEnum.None;
		this.parent.attackType = AttackTypeEnum.Claw;
		// The card leaves the item slot, and its attached cards are removed, before it is added as
		// an ally further down.
		GameModel.RemoveItem(this.parent);
		this.parent.RemoveAttachCards(-1);

		// Every attack field is set to 3 and any end-of-turn bonus is cleared, so no weapon buffs
		// carry over.
		this.parent.baseAttack = 3;
		this.parent.originalAttack = 3;
		this.parent.attack = 3;
		this.parent.attackBonusEndTurn = 0;
		

		// All four health fields are set to 5 before UpdateHealth refreshes the display.
		this.parent.maxHealth = 5;
		this.parent.originalHealth = 5;
		this.parent.baseHealth = 5;
		this.parent.curHealth = 5;
		
		this.parent.UpdateHealth();
		
		// Artwork, foil and cardFlag are only changed when the card has a scene object.
		if(this.parent.gameObject != null)
		{
			Transform front = this.parent.gameObject.GetComponent<CardObject>().cardFront;
			AssetBundleManager.LoadTextureForObjectAsync(front.gameObject, "se187b");
			
			Transform foil = this.parent.gameObject.GetComponent<CardObject>().foil;
			if(foil)
			{
				foil.gameObject.SetActive(false);
			}
			this.parent.cardFlag = CardFlag.Normal;
		}

		// The card is flagged as already summoned before it is placed as an ally without
		// summoning. Attack is refreshed only after it is on the board.
		this.parent.summonedAlready = true;
		GameModel.AddAllyWithoutSummoning(this.parent);
		this.parent.UpdateAttack();
		
	}
}
