/*
 * Human attachment ability costing 1 that is cast onto a friendly ally able to take an attachment.
 * It gives that host +1 health. When the host is destroyed, the owner draws one card, or two if
 * the host was a Templar or Twilight Tribe ally. All effects key off parent.attachedTo, so they
 * apply only to the current host.
 */
using System.Collections.Generic;
using UnityEngine;
using SharpUnit;

public class SpiritOfDevotion : SpecificCard
{
    #region Constructors and initialization

    public SpiritOfDevotion() { }

    public override void Init()
    {
        // General card info
        parent.cardName = "Spirit of Devotion";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 1;
    }

    #endregion

    #region Targeting

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        return GetTargets_FriendlyAllies_ForAttachment();
    }

    public override bool CanCast()
    {
        // Casting needs at least one friendly ally that can take an attachment.
        return GetTargets().Count > 0;
    }

    public override void StartTargeting()
    {
        targets.Clear();

        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    #endregion

    #region Effects

    public override void OnCast()
    {
        targets[0].AttachCard(parent);

        // Targets are cleared once the card is attached, so the next cast begins with an empty
        // selection.
        targets.Clear();
    }

    /// <summary>
    /// Called for every destroyed card and filtered to the host. Example: a Templar host gives two
    /// draws, and a host of any other subtype gives one.
    /// </summary>
    public override void OnDestroyed(QuasaRelCard card)
    {
        if(card == parent.attachedTo)
        {
            GameModel.Draw(parent.ownerSide);

            if (card.cardSubType == CardSubTypeEnum.Templar ||
                card.cardSubType == CardSubTypeEnum.TwilightTribe)
            {
                GameModel.Draw(parent.ownerSide);
            }
        }
    }

    /// <summary>
    /// Only the current host gets the +1, and every other card gets 0.
    /// </summary>
    public override int GetHealthValueChange(QuasaRelCard card)
    {
        if (card != parent.attachedTo)
            return 0;

        return 1;
    }

    #endregion
}

#region Unit Tests

public class SpiritOfDevotionTest : TestCase
{
    QuasaRelCard testCard;

    public SpiritOfDevotionTest() { }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(121, CardSet.Lands, 0);
    }
    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestAbility()
    {

    }
}

#endregion
