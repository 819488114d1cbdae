/*
 * Defines an ally that, when summoned, can take one attachment off an ally it is allowed to target
 * and move it onto itself, and that has haste while anything is attached to it. NumberOfTargets
 * and GetTargets tell the casting flow whether to ask for a target. The chosen attachment is
 * stored in targets. OnCast only adds the mystic to the allies, and the stored choice is used in
 * OnSummoned. The test moves a surprise attack from a friendly ally to the mystic and checks that
 * ambush moves with it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SharpUnit;

public class ZealousMysticCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Zealous Mystic";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 3;
		parent.attackType = AttackTypeEnum.Magic;
	}

	public bool OnSummonAbilityActive()
	{
		bool onSummonAbilityActive = true;
		// True only when at least one attachment can be targeted and passive abilities are
		// allowed; NumberOfTargets turns this into 1 or 0.
		return (GetTargets().Count > 0 && GameModel.CheckCanUsePassiveAbilities(parent) == onSummonAbilityActive);
	}

	public override int NumberOfTargets()
	{
		return (OnSummonAbilityActive()) ? 1 : 0;
	}

	public override List<QuasaRelCard> GetTargets()
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
        // Collects each attachment on the listed allies that this card may target, so one ally can
        // contribute several entries.
        for(int i = 0; i < GameModel.AlliesCount(); i++)
        {
            QuasaRelCard ally = GameModel.GetAlly(i);
            for(int j = 0; j < ally.attachedCards.Count; j++)
            {
                if(ally.attachedCards[j].CanBeTargetedBy(parent))
                {
                    ret.Add(ally.attachedCards[j]);
                }
            }
        }
		return ret;
	}

	public override void StartTargeting()
	{
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}

	public override bool CanCast()
	{
		return true;
	}

	public override void OnCast()
	{
		GameModel.AddAlly(parent);
	}

	public override void OnSummoned(QuasaRelCard card)
	{
		if(card != parent)
		{
			return;
		}
		// A card that was already summoned does not repeat the steal.
		if(card.summonedAlready)
		{
			return;
		}
		if(targets.Count > 0)
		{
			if(targets[0].ownerSide == parent.ownerSide)
			{
		        // The attachment moves only if it could itself legally target the mystic; it is
		        // removed from its current holder before being attached here.
		        if(targets[0].GetTargets().Contains(parent))
		        {
		            targets[0].attachedTo.RemoveAttachedCard(targets[0]);
		            parent.AttachCard(targets[0]);
		        }
        	}
        	else
        	{
				// For an attachment owned by the other side, the current side is flipped with 1 -
				// side, which assumes sides 0 and 1, so that its GetTargets is evaluated from its
				// owner's side; the side is restored afterward.
				int oldSide = GameModel.CurSide();
				GameModel.SetCurSide(1-oldSide);
		        if(targets[0].GetTargets().Contains(parent))
		        {
		            targets[0].attachedTo.RemoveAttachedCard(targets[0]);
		            parent.AttachCard(targets[0]);
		        }
				GameModel.SetCurSide(oldSide);
        	}
        	// Clears the choice so that a later OnSummoned call cannot move it again.
        	targets.Clear();
		}
	}

	public override bool CheckHasHaste(QuasaRelCard card)
	{
		if(card != parent)
		{
			return false;
		}
		// Any attachment grants haste, whether it was taken from another ally or not.
		return card.AttachedCardsCount() > 0;
	}
}

public class ZealousMysticCard_Test : TestCase
{
    QuasaRelCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(22, CardSet.Fates);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbilityWithSurpriseAttack()
    {
        //Allies to attach to
        QuasaRelCard ally = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally);
        //Surprise attack to verify that we can also use it on friendly cards
        QuasaRelCard surpriseAttack = new QuasaRelCard(88, 0);
        GameModel.AddHand(surpriseAttack);

        //Cast and use surprise attack
        GameModel.Cast(surpriseAttack);
        surpriseAttack.SetTarget(ally);
        surpriseAttack.OnCast();
        //Verify that friendly card got surpriseAttack
        Assert.True(GameModel.CheckHasAmbush(ally));
        //Cast mystic and use surprise attack as the ability
        GameModel.Cast(testCard);
        testCard.SetTarget(surpriseAttack);
        testCard.OnCast();
        //Verify that friendly card lost surpriseAttack
        Assert.False(GameModel.CheckHasAmbush(ally));
        //Verify that mystic can use surprise attack
        Assert.True(GameModel.CheckHasAmbush(testCard));
        //Sanity check that mystic is still on the board, and that the two cards stuck
        Assert.True(GameModel.AlliesContains(testCard));
    }
}
