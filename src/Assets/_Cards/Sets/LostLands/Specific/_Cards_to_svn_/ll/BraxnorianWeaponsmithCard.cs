/*
 * Implements an ally whose summon lets the player pick one cheap weapon from their own deck.
 * NumberOfTargets asks for a target only when OnSummonAbilityActive finds a qualifying weapon.
 * StartTargeting then opens the deck view with those weapons highlighted. OnCast places the ally,
 * moves the chosen weapon from deck to hand and shuffles the deck. GetTargets and StartTargeting
 * use the same IsValidAbilityTarget filter.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// BraxnorianWeaponsmithCard - Braxnorian Weaponsmith
/// (3) Common Warrior Ally 2/5
/// When summoned: Search remaining cards in your Deck for a Weapon with a cost of 4 or lower. Put
/// it in your Hand, then shuffle your Deck.
/// </summary>
public class BraxnorianWeaponsmithCard : SpecificCard
{
	public override void Init()
	{
        parent.cardName = "Braxnorian Weaponsmith";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.None;
        parent.castCost = 3;
        parent.attack = 2;
        parent.maxHealth = 5;
    }
    
    public bool OnSummonAbilityActive()
    {
        bool shouldEffectWork = true;
        // Comparing with shouldEffectWork is a plain truth test, so this is true only with at
        // least one qualifying weapon in the deck and passive abilities allowed.
        return GetTargets().Count > 0 && GameModel.CheckCanUsePassiveAbilities(parent) == shouldEffectWork;
    }

    public override int NumberOfTargets() { return OnSummonAbilityActive() ? 1 : 0; }
    public override bool CanBeCanceled() { return false; }
    
    
    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> targets = new List<QuasaRelCard>();

        for (int i = 0; i < GameModel.DeckCount(); i++)
        {
            QuasaRelCard card = GameModel.GetDeck(i);
            if (IsValidAbilityTarget(card)) { targets.Add(card); }
        }

        return targets;
    }
    
    static bool IsValidAbilityTarget(QuasaRelCard check)
    {
        if (check.cardType != CardTypeEnum.Item) { return false; }
        if (check.cardSubType != CardSubTypeEnum.Weapon) { return false; }
        // A Weapon item costing 4 qualifies; one costing 5 does not.
        if (check.castCost > 4) { return false; }

        return true;
    }

    public override void StartTargeting()
    {

        ClearTargets();
        GameModel.UnhighlightCards();
        GameModel.SetGameState(GameState.GameStateType.target);
        
        List<QuasaRelCard> targets = new List<QuasaRelCard>();

        for (int i = 0; i < GameModel.DeckCount(); i++)
        {
            QuasaRelCard card = GameModel.GetDeck(i);

            if (IsValidAbilityTarget(card))
            {
                targets.Add(card);
                // Removing a card shifts later cards down one index, so i-- makes the next pass
                // read the card that slid into this slot.
                GameModel.RemoveDeck(card);
                i--;
            }
        }
        
        for (int i = 0; i < targets.Count; i++)
        {
            // Each matching weapon is added back to the deck after the scan, in the order it was
            // found.
            GameModel.AddDeck(targets[i]);
        }

        GameModel.gameData.highlightedCards = GetTargets();

        DeckListDisplay.abilityCard = parent;
        DeckListDisplay.ShowDeck(parent.ownerSide);
    }

    public override void OnCast()
    {
        GameModel.AddAlly(parent);
        DeckListDisplay.CloseDeck();
         // If passive abilities are blocked, the ally stays on the board but no weapon is fetched
         // and the deck is not shuffled.
         if (!GameModel.CheckCanUsePassiveAbilities(parent)) { return; }
        // With a full hand the chosen weapon stays in the deck, though the shuffle below still
        // runs.
        if (targets.Count > 0 && GameModel.HandCount() < GameModel.MaxHandSize())
        {
            GameModel.RemoveDeck(targets[0]);
            GameModel.ShowCardForPlayer(targets[0]);
            GameModel.AddHand(targets[0]);
        }

        // The shuffle argument combines both deck sizes and both heroes' current health.
        int deckCount = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
        GameModel.ShuffleDeck(GameModel.CurSide(), deckCount);
        targets.Clear();
    }
    
    public override bool DisableDragWhenCast() { return true; }
}
