/*
 * Anmor's Call is a hunter attachment ability that attaches to the hero returned by
 * GameModel.GetHero(). While attached, it turns allies on its own side with cast cost 4 or less
 * into resources when they are destroyed. OnDestroyed records each qualifying ally in a pending
 * list. OnEnterGraveyard then takes a recorded card back out of the graveyard, resets it, returns
 * it to its original owner, adds it as a resource and recalculates mana. The list is cleared on
 * cast and at the start and end of every turn, so a conversion only happens when the graveyard
 * entry follows the destruction within the same turn.
 */
using System.Collections.Generic;

using SharpUnit;

public class AnmorsCall : SpecificCard {

    /// <summary>
    /// Holds allies that have been destroyed but have not yet entered the graveyard. A card is
    /// added once for each OnDestroyed call and removed once when it reaches OnEnterGraveyard.
    /// </summary>
    List<QuasaRelCard> alliesToBecomeResources = new List<QuasaRelCard>();
    
    public AnmorsCall() {
    }

    public override void Init() {
        this.parent.cardName = "Anmor's Call";
        this.parent.rarity = RarityEnum.Uncommon;
        this.parent.usableBy = UsableBy.Hunter;
        this.parent.cardType = CardTypeEnum.Ability;
        this.parent.cardSubType = CardSubTypeEnum.Attachment;
        this.parent.castCost = 3;
    }

    public override int NumberOfTargets() {
        return 0;
    }

    /// <summary>
    /// Scans the hero's attachments for a card with the same cardNumber and cardSet, so a hero can
    /// carry only one copy of this card at a time.
    /// </summary>
    public override bool CanCast() {
        QuasaRelCard hero = GameModel.GetHero();
        for(int i=0;i< hero.attachedCards.Count;i++) {
            if (hero.attachedCards[i].cardNumber == this.parent.cardNumber && hero.attachedCards[i].cardSet == this.parent.cardSet) {
                return false;
            }
        }
        return true;
    }

    public override void OnCast() {
        QuasaRelCard hero = GameModel.GetHero();
        // attachedTo is set before AttachCard so that DoEffect on the next lines plays its effect
        // on the hero.
        this.parent.attachedTo = GameModel.GetHero();
        hero.AttachCard(this.parent);
        DoEffect("sfx/PriestBuff", this.parent.attachedTo, 3.0f);
        this.alliesToBecomeResources.Clear();
    }

    /// <summary>
    /// Only allies on this card's side with castCost of 4 or less are recorded. For example, a
    /// cost-4 ally qualifies and a cost-5 ally returns early.
    /// </summary>
    public override void OnDestroyed(QuasaRelCard card) {
        if (card.cardType != CardTypeEnum.Ally) {
            return;
        }
        if (card.ownerSide != this.parent.ownerSide) {
            return;
        }
        if (card.castCost > 4) {
            return;
        }
        this.alliesToBecomeResources.Add(card);
    }

    public override void OnEnterGraveyard(QuasaRelCard check) {
        if (this.alliesToBecomeResources.Contains(check)) {
            // If something already moved the card out of the graveyard, nothing is converted, but
            // the card is still dropped from the pending list below.
            if (GameModel.GraveyardContains(check)) {
                GameModel.RemoveGraveyard(check, true);
                check.ResetCard();
                // ownerSide is reset to originalOwner before AddResource, so a card that changed
                // sides goes back to its original owner.
                check.ownerSide = check.originalOwner;
                GameModel.AddResource(check);
                // Recalculates available mana because the resource count just changed.
                GameModel.UpdateAvailableMana();
            }
            this.alliesToBecomeResources.Remove(check);
        }
    }

    public override void OnTurnStart() {
        this.alliesToBecomeResources.Clear();
    }

    public override void OnTurnEnd() {
        this.alliesToBecomeResources.Clear();
    }
}

public class AnmorsCall_Test : SharpUnit.TestCase {

    QuasaRelCard testCard;
    static int CARD_NUMBER = 88;

    public AnmorsCall_Test() {
    }

    public override void SetUp() {
        GameModel.model = new GameModel();
        this.testCard = new QuasaRelCard(CARD_NUMBER, CardSet.Fates, 0);
    }

    public override void TearDown() {
    }
    [SharpUnit.Test]
    public void TestSetup() {
        Assert.AreEqual(CARD_NUMBER, this.testCard.cardNumber);
    }

    [SharpUnit.Test]
    public void TurnToResource() {
        QuasaRelCard hero1 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero1);
        hero1.curHealth = 20;
        hero1.attack = 4;
        this.testCard.SetTarget(hero1);
        this.testCard.OnCast();
        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);
        QuasaRelCard ally = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally);
        ally.Damage(99);
        GameModel.Update(10.0f);
        // The destroyed ally (card 21) should have become the side's single resource.
        Assert.AreEqual(1, GameModel.ResourcesCount());
    }

    [SharpUnit.Test]
    public void TurnToResourceWithDivineConnection() {
        QuasaRelCard hero1 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero1);
        GameModel.SetHero(new QuasaRelCard(1, 1));
        hero1.curHealth = 20;
        hero1.attack = 4;
        this.testCard.SetTarget(hero1);
        this.testCard.OnCast();
        QuasaRelCard divineConnection = new QuasaRelCard(67, CardSet.Prophecies, 0);
        GameModel.AddHand(divineConnection);
        GameModel.Cast(divineConnection);
        // The other card cast here should be attached alongside Anmor's Call, giving two
        // attachments on hero1.
        Assert.AreEqual(2, hero1.AttachedCardsCount());

        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);
        QuasaRelCard ally = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally);
        QuasaRelCard anmr = new QuasaRelCard(91, CardSet.Fates, 0);
        GameModel.AddHand(anmr);
        GameModel.Cast(anmr);
        anmr.SetTarget(ally);
        anmr.OnCast();
        Assert.AreEqual(1, ally.AttachedCardsCount());
        ally.Damage(99);
        GameModel.Update(10.0f);
        Assert.True(GameModel.DeckContains(anmr));
        Assert.AreEqual(1, GameModel.ResourcesCount());
    }
}
