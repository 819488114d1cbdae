/*
 * Defines an ally that gives +2 health to every other TwilightTribe card on its side while its
 * passives are allowed. When it enters the graveyard it makes its side's allies recalculate their
 * health.
 */
using UnityEngine;
using SharpUnit;

public class TwilightLifebringerCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Twilight Lifebringer";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.TwilightTribe;
		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 3;
	}

    public override int GetHealthValueChange(QuasaRelCard card)
    {
        if(!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return 0;
        }
        if(card.ownerSide != parent.ownerSide)
        {
            return 0;
        }
        // The lifebringer is TwilightTribe too, but it does not buff itself.
        if(card == parent)
        {
            return 0;
        }
        if(card.cardSubType != CardSubTypeEnum.TwilightTribe)
        {
            return 0;
        }
        return 2;
    }

    public override void OnEnterGraveyard(QuasaRelCard card)
    {
        if(card != parent)
        {
            return;
        }
        // Calls UpdateHealth on each ally on its side so that their health is recomputed now that
        // the +2 source has left play.
        for(int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
        {
            GameModel.GetAlly(parent.ownerSide, i).UpdateHealth();
        }
    }
}

public class TwilightLifebringerCard_Test : TestCase
{
    QuasaRelCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(14, CardSet.Fates);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {
    }
}
