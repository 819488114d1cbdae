/*
 * Makes an ally card whose summon can destroy one opposing card. It offers one target only when
 * passive abilities are allowed, a target exists, and the count of opposing attachments plus enemy
 * items is three or more. Targets are attachments owned by the other side and enemy items this
 * card can target. OnCast summons the ally first and then deals 99 damage to the chosen target.
 */
using UnityEngine;
using System.Collections.Generic;

public class SorcererOfEndiaCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Sorcerer of Endia";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 4;
		parent.maxHealth = 4;
	}

	public bool OnSummonAbilityActive()
	{
        return GameModel.CheckCanUsePassiveAbilities(parent) && GetTargets().Count > 0;
	}

    public override int NumberOfTargets()
    {
        if(!OnSummonAbilityActive())
        {
            return 0;
        }
        // For example, two opposing attachments and one enemy item make 3, so one target is asked
        // for; two attachments and no items make 2, so none is.
        if(CountAllEnemyAttachments() + GameModel.EnemyItemsCount() >= 3)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Counts attached cards whose owner side differs from this card's, on both heroes, on all
    /// allies and on all items of both sides. An opposing attachment on a friendly card counts too.
    /// </summary>
    int CountAllEnemyAttachments()
    {
        int amount = 0;
        QuasaRelCard hero = GameModel.GetHero();
        // A missing hero is skipped rather than dereferenced, and the same applies to the enemy
        // hero below.
        if(hero != null)
        {
            for(int i = 0; i < hero.attachedCards.Count; i++)
            {
                if(hero.attachedCards[i].ownerSide != parent.ownerSide)
                {
                    amount++;
                }
            }
        }
        for(int i = 0; i < GameModel.AlliesCount(); i++)
        {
            // The variable named hero is reused for allies and items; only their attachedCards
            // lists are read.
            hero = GameModel.GetAlly(i);
            for(int j = 0; j < hero.attachedCards.Count; j++)
            {
                if(hero.attachedCards[j].ownerSide != parent.ownerSide)
                {
                    amount++;
                }
            }
        }
        for(int i = 0; i < GameModel.ItemsCount(); i++)
        {
            hero = GameModel.GetItem(i);
            for(int j = 0; j < hero.attachedCards.Count; j++)
            {
                if(hero.attachedCards[j].ownerSide != parent.ownerSide)
                {
                    amount++;
                }
            }
        }
        hero = GameModel.GetEnemyHero();
        if(hero != null)
        {
            for(int i = 0; i < hero.attachedCards.Count; i++)
            {
                if(hero.attachedCards[i].ownerSide != parent.ownerSide)
                {
                    amount++;
                }
            }
        }
        for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            hero = GameModel.GetEnemyAlly(i);
            for(int j = 0; j < hero.attachedCards.Count; j++)
            {
                if(hero.attachedCards[j].ownerSide != parent.ownerSide)
                {
                    amount++;
                }
            }
        }
        for(int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            hero = GameModel.GetEnemyItem(i);
            for(int j = 0; j < hero.attachedCards.Count; j++)
            {
                if(hero.attachedCards[j].ownerSide != parent.ownerSide)
                {
                    amount++;
                }
            }
        }
        return amount;
    }

	public override List<QuasaRelCard> GetTargets()
	{
        // Attachments are kept by owner side alone, while enemy items are kept only if they can be
        // targeted by this card.
        List<QuasaRelCard> attachments = GetTargets_AllAttachments(parent);
        List<QuasaRelCard> ret = new List<QuasaRelCard>();
        for(int i = 0; i < attachments.Count; i++)
        {
            if(attachments[i].ownerSide != parent.ownerSide)
            {
                ret.Add(attachments[i]);
            }
        }
        for(int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            QuasaRelCard card = GameModel.GetEnemyItem(i);
            if (card.CanBeTargetedBy(parent))
			{
				ret.Add(card);
			}
        }
		return ret;
	}

	public override void OnCast()
	{
		GameModel.AddAlly(parent);
		// With no target, the card is only summoned.
		if(targets.Count > 0)
		{
            targets[0].Damage(99);
        }
		targets.Clear();
	}
}
