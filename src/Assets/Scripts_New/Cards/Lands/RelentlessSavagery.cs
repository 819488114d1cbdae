/*
 * Shadow attachment ability costing 2 that is cast onto a friendly ally able to take an
 * attachment. While attached, it raises that ally's attack by 2 for Claw attackers and by 1
 * otherwise. When the host is destroyed, the card goes back to its owner's hand if the host was a
 * Claw attacker and the hand has room.
 */
using System.Collections.Generic;
using UnityEngine;
using SharpUnit;

public class RelentlessSavagery : SpecificCard
{
    #region Constructors and initialization

    public RelentlessSavagery() { }

    public override void Init()
    {
        // General card info
        parent.cardName = "Relentless Savagery";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 2;
    }

    #endregion

    #region Targeting

    public override bool CanCast()
    {
        // Casting is blocked when no friendly ally qualifies as an attachment target.
        return GetTargets().Count > 0;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        return GetTargets_FriendlyAllies_ForAttachment();
    }

    public override int NumberOfTargets()
    {
        return 1;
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
        // UpdateAttack runs after AttachCard, so the attack is refreshed with this card already
        // attached and GetAttackValueChange can apply its bonus.
        targets[0].AttachCard(parent);
        targets[0].UpdateAttack();

        // Emptied after use so the chosen host is not kept for a later cast.
        targets.Clear();
    }

    /// <summary>
    /// Gives 0 for any card other than the current host. Example: a Claw host gets +2, and a host
    /// with any other attack type gets +1.
    /// </summary>
    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if (card != parent.attachedTo)
            return 0;

        if (card.attackType == AttackTypeEnum.Claw)
            return 2;

        return 1;
    }

    /// <summary>
    /// Runs for every destroyed card but acts only on the host. The hand check uses the owner's
    /// side, so a full hand leaves this card where it is.
    /// </summary>
    public override void OnDestroyed(QuasaRelCard card)
    {
        if(card == parent.attachedTo &&
            card.attackType == AttackTypeEnum.Claw &&
            GameModel.HandCount(parent.ownerSide) < GameModel.MaxHandSize(parent.ownerSide))
        {
            parent.ReturnToHand(true);
        }
    }

    #endregion
}

#region Unit Tests

public class RelentlessSavageryTest : TestCase
{
    QuasaRelCard testCard;

    public RelentlessSavageryTest() { }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(131, CardSet.Lands, 0);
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
