/*
 * Makes an ally that, once discarded into the graveyard, comes back into play right away for the
 * side passed to the hook.
 */
using UnityEngine;
using GameDataEditor;

public class TenaciousBuccaneer : SpecificCard
{

	public TenaciousBuccaneer(){
	}

	public override void Init()
	{
		parent.cardName = "Tenacious Buccaneer";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 3;
	}

	public override void AfterDiscardedFromAnywhere(int side){
		if(GameModel.GraveyardContains(parent)){
			// It must leave the graveyard first, or the card would sit in two zones.
			GameModel.RemoveGraveyard (parent, true);
			// ownerSide is set before it is added, so it joins that side's allies. summonedAlready
			// keeps summon triggers such as TemplarChampion's from firing again.
			parent.ownerSide = side;
			parent.summonedAlready = true;
			GameModel.AddAllyWithoutSummoning (parent);
		}
	}
}
