/*
 * Implements an ally that, when summoned while its hero holds no weapon, takes a weapon card out
 * of either graveyard. NumberOfTargets requests one target only in that case. GetTargets lists
 * Weapon-subtype cards from your own graveyard first, then from the enemy's. OnCast moves the
 * chosen card to this side's items with its durability set to 1.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// YariPlundererCard - Yari Plunderer
/// (4) Common Warrior Ally - Yari 3/5 
/// When summoned, if you control no weapon: take control of a weapon from any Graveyard, with 1 durability.
/// </summary>
public class YariPlundererCard : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Yari Plunderer";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Yari;
        parent.castCost = 4;
	    parent.attack = 3;
        parent.maxHealth = 5;
    }
    
    
	public override int NumberOfTargets()
	{
        if ( GameModel.GetWeapon( GameModel.GetHero() ) != null ) { return 0; }

		return 1;
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
		List<QuasaRelCard> targets = new List<QuasaRelCard>();

        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            QuasaRelCard card = GameModel.GetGraveyard(i);

            // Only the subtype is checked here, not the card type.
            if (card.cardSubType == CardSubTypeEnum.Weapon)
            {
                targets.Add(card);
            }
        }

        for (int i = 0; i < GameModel.EnemyGraveyardCount(); i++)
        {
            QuasaRelCard card = GameModel.GetEnemyGraveyard(i);

            if (card.cardSubType == CardSubTypeEnum.Weapon)
            {
                targets.Add(card);
            }
        }
		return targets;
	}
	
    public override void StartTargeting()
	{
		targets.Clear();

		MoveToCastPosition();
		MoveCameraToAll();
	}
	
    public override void OnCast()
    {
		GameModel.AddAlly(parent);
        // The ally is placed before this check, so blocked passive abilities still summon it but
        // skip taking the weapon.
        if (!GameModel.CheckCanUsePassiveAbilities(parent)) { return; }
        GraveyardListDisplay.CloseGraveyard();

        if (targets.Count > 0)
        {
			GameModel.RemoveGraveyard(targets[0], true);
			
			// Ownership is set to this card's side before the weapon is added as an item, so an
			// enemy's weapon is taken over.
			targets[0].ownerSide = parent.ownerSide;
			GameModel.AddItem(targets[0]);
            // Durability is forced to 1 whatever value the card held before, and then
            // UpdateDurability(false) is called with that new value.
            targets[0].durability = 1;
            targets[0].UpdateDurability(false);
		}
		
		targets.Clear();
	}
}
