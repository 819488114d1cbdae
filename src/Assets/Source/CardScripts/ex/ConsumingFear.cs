/*
 * Attaches to one enemy ally. Whenever that host enters combat as the attacker, it loses 2 base
 * attack and 2 health, with the caster's hero as the source. OnCardAbility reuses the same path by
 * passing the card in as the attacker with no target.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConsumingFear : SpecificCard
{
	public ConsumingFear()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Consuming Fear";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
		return GetTargets_EnemyAllies_ForAttachment();
	}
	
	public override bool CanCast()
	{
		return GetTargets().Count > 0;
	}
	
	public override void OnCast()
	{
		targets[0].AttachCard(parent);
	}

	public override void OnEnterCombat(QuasaRelCard attacker, QuasaRelCard target)
	{
		// Only the attacking card is checked against the host, so the host being attacked does
		// nothing.
		if(attacker != parent.attachedTo)
		{
			return;
		}
	
		if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
		{
			return;
		}
						
		// Skips a host already at zero health or already in the graveyard, so a dead card is not
		// hit again.
		if(attacker.curHealth == 0 || GameModel.GraveyardContains(attacker))
		{
			return;
		}
	
		attacker.GainBaseAttack(-2);
		attacker.GainHealth(-2, GameModel.GetHero(parent));
	}
	
	public override void OnCardAbility(QuasaRelCard card)
	{
		// A null target is harmless because OnEnterCombat never reads its target.
		OnEnterCombat(card, null);
	}
}
