/*
 * Holds per-turn flags and counters, the state of an attack in progress, the state of a card being
 * cast, and lists of highlighted cards and locations. EndTurn returns most per-turn fields to
 * false, zero, empty or null. The copy constructor builds a separate instance that carries over
 * the per-turn fields and copies each location card, while combat, casting and highlight state
 * start at their defaults. Fields are public and set and read directly by callers; nothing here
 * checks that they agree with each other.
 */
using System.Collections.Generic;

public class GameData
    {
        /// <summary>
        /// Unlike most turn fields, this flag and heroAttackedThisTurn are not cleared by EndTurn,
        /// though the copy constructor does copy both.
        /// </summary>
        public bool heroKilledAllyDuringCombat;
        public bool allyWasKilledThisTurn;
        public bool opposingAllyWasKilledThisTurn;
        public bool opposingValnotecAllyWasKilledThisTurn;
        public bool opposingTwilightAllyWasKilledThisTurn;
        public bool allyWasKilledByRavagerThisTurn;
        public bool heroAttackedThisTurn;
        public bool friendlyAllyHasAttackedThisTurn;
        /// <summary>
        /// Counters here and below are reset to 0 by EndTurn and carried over by the copy
        /// constructor.
        /// </summary>
        public int cardsExiledThisTurn;
        public int abilitiesOrLocationsDiscardedFromMyHandThisTurn;
        /// <summary>
        /// EndTurn empties this list with Clear, so the list object is reused rather than replaced,
        /// and sets lastAllySummonedThisTurn to null alongside it.
        /// </summary>
        public List<QuasaRelCard> alliesSummonedThisTurn = new List<QuasaRelCard>();
        public QuasaRelCard lastAllySummonedThisTurn;
        public bool undeadAllyWasSummonedThisTurn;
        public bool undeadAllyLeftMyGraveyardThisTurn;
        public bool allyHasGainedBaseAttackOrHealthThisTurn;
        public bool shadowEnergyWasUsedThisTurn;
        public bool shadowEnergyWasUsedNotHeroThisTurn;
        public bool arcaneDamageWasDealtToEnemyThisTurn;
        public bool fireDamageWasDealtToEnemyThisTurn;
        public bool electricDamageWasDealtThisTurn;
        public bool abilityWasSummonedThisTurn;
        public bool locationWasSummonedThisTurn;
        public bool abilityWasDiscardedFromMyHandThisTurn;
        public bool abilityWasDiscardedFromEnemyHandThisTurn;
        public bool itemWasSummonedThisTurn;
        public bool artifactAtLeast4ccEnteredOrLeftPlayThisTurn;
        public int numAttachmentsSummonedThisTurn;
        public bool discardedFromMyDeckThisTurn;
        public bool discardedFromAnywhereThisTurn;
        public bool opposingPlayerHasDrawnACardThisTurn;
        /// <summary>
        /// trapTriggered and the two shard flags keep their values through EndTurn; the copy
        /// constructor copies trapTriggered but leaves both shard flags false.
        /// </summary>
        public bool trapTriggered;
        public bool shardOfPowerForPlayer0;
        public bool shardOfPowerForPlayer1;

        /// <summary>
        /// Combat state from here to weaponShouldLoseAdditionalDurability is neither copied nor
        /// reset in this class, so a copy starts with no attacker, no target and every counter at
        /// 0.
        /// </summary>
        public QuasaRelCard attacker;
        public QuasaRelCard target;
        public bool isMultipleTargets;
        public int targetsNeeded;
        public int targetsPicked;
        public bool doingAttackAnimation;
        public bool abortCombat;
        public int attackPart;
        public bool isAbility;
        public bool isAttacking;
        public bool inCombat;
        public bool endingTurn;
        public bool attackerWasRevivedInCombat;
        public bool weaponShouldLoseAdditionalDurability;

        /// <summary>
        /// Casting state, likewise left at defaults by the copy constructor and untouched by
        /// EndTurn.
        /// </summary>
        public QuasaRelCard CastedCard;
        public bool castedFromButton;
        public bool usedShadowEnergy;
        public bool cancelCast;

        /// <summary>
        /// Neither list is cleared by EndTurn.
        /// </summary>
        public List<QuasaRelCard> highlightedCards = new List<QuasaRelCard>();
        public List<QuasaRelCard> locations = new List<QuasaRelCard>();

        public GameData() { }

        /// <summary>
        /// Copies every per-turn field above except the two shard flags; combat, casting and
        /// highlightedCards start fresh.
        /// </summary>
        public GameData(GameData copy)
        {
            this.abilityWasSummonedThisTurn = copy.abilityWasSummonedThisTurn;
            this.locationWasSummonedThisTurn = copy.locationWasSummonedThisTurn;
            this.abilityWasDiscardedFromMyHandThisTurn = copy.abilityWasDiscardedFromMyHandThisTurn;
            this.abilityWasDiscardedFromEnemyHandThisTurn = copy.abilityWasDiscardedFromEnemyHandThisTurn;
            this.allyWasKilledByRavagerThisTurn = copy.allyWasKilledByRavagerThisTurn;
            this.allyWasKilledThisTurn = copy.allyWasKilledThisTurn;
            this.opposingAllyWasKilledThisTurn = copy.opposingAllyWasKilledThisTurn;
            this.opposingValnotecAllyWasKilledThisTurn = copy.opposingValnotecAllyWasKilledThisTurn;
            this.opposingTwilightAllyWasKilledThisTurn = copy.opposingTwilightAllyWasKilledThisTurn;
            this.cardsExiledThisTurn = copy.cardsExiledThisTurn;
            this.abilitiesOrLocationsDiscardedFromMyHandThisTurn = copy.abilitiesOrLocationsDiscardedFromMyHandThisTurn;
            // A new list holding the same card references, so adding to or clearing one instance's
            // list leaves the other's alone, while the cards themselves are shared;
            // lastAllySummonedThisTurn likewise points at the same card object.
            this.alliesSummonedThisTurn = new List<QuasaRelCard>(copy.alliesSummonedThisTurn);
            this.lastAllySummonedThisTurn = copy.lastAllySummonedThisTurn;
            this.arcaneDamageWasDealtToEnemyThisTurn = copy.arcaneDamageWasDealtToEnemyThisTurn;
            this.fireDamageWasDealtToEnemyThisTurn = copy.fireDamageWasDealtToEnemyThisTurn;
            this.electricDamageWasDealtThisTurn = copy.electricDamageWasDealtThisTurn;
            this.discardedFromAnywhereThisTurn = copy.discardedFromAnywhereThisTurn;
            this.discardedFromMyDeckThisTurn = copy.discardedFromMyDeckThisTurn;
            this.opposingPlayerHasDrawnACardThisTurn = copy.opposingPlayerHasDrawnACardThisTurn;
            this.heroAttackedThisTurn = copy.heroAttackedThisTurn;
            this.friendlyAllyHasAttackedThisTurn = copy.friendlyAllyHasAttackedThisTurn;
            this.heroKilledAllyDuringCombat = copy.heroKilledAllyDuringCombat;
            this.itemWasSummonedThisTurn = copy.itemWasSummonedThisTurn;
            this.artifactAtLeast4ccEnteredOrLeftPlayThisTurn = copy.artifactAtLeast4ccEnteredOrLeftPlayThisTurn;
            this.numAttachmentsSummonedThisTurn = copy.numAttachmentsSummonedThisTurn;
            this.shadowEnergyWasUsedThisTurn = copy.shadowEnergyWasUsedThisTurn;
            this.shadowEnergyWasUsedNotHeroThisTurn = copy.shadowEnergyWasUsedNotHeroThisTurn;
            this.trapTriggered = copy.trapTriggered;
            this.undeadAllyWasSummonedThisTurn = copy.undeadAllyWasSummonedThisTurn;
            this.undeadAllyLeftMyGraveyardThisTurn = copy.undeadAllyLeftMyGraveyardThisTurn;
            this.allyHasGainedBaseAttackOrHealthThisTurn = copy.allyHasGainedBaseAttackOrHealthThisTurn;
            // Highlights are not carried over; the copy starts with none.
            this.highlightedCards = new List<QuasaRelCard>();
            this.locations = new List<QuasaRelCard>();
            for (int i = 0; i < copy.locations.Count; i++)
            {
                // Each location goes through QuasaRelCard's copy constructor, so the new list
                // holds new card objects rather than the originals.
                this.locations.Add(new QuasaRelCard(copy.locations[i]));
            }

        }

        /// <summary>
        /// Clears the per-turn fields at a turn boundary; the hero attack and kill flags,
        /// trapTriggered, the shard flags, combat and casting state, highlightedCards and locations
        /// all keep their values.
        /// </summary>
        public void EndTurn()
        {
            this.discardedFromMyDeckThisTurn = false;
            this.discardedFromAnywhereThisTurn = false;
            this.opposingPlayerHasDrawnACardThisTurn = false;
            this.friendlyAllyHasAttackedThisTurn = false;
            this.allyWasKilledThisTurn = false;
            this.opposingAllyWasKilledThisTurn = false;
            this.opposingValnotecAllyWasKilledThisTurn = false;
            this.opposingTwilightAllyWasKilledThisTurn = false;
            this.allyWasKilledByRavagerThisTurn = false;
            this.cardsExiledThisTurn = 0;
            this.abilitiesOrLocationsDiscardedFromMyHandThisTurn = 0;
            this.alliesSummonedThisTurn.Clear();
            this.lastAllySummonedThisTurn = null;
            this.undeadAllyWasSummonedThisTurn = false;
            this.undeadAllyLeftMyGraveyardThisTurn = false;
            this.allyHasGainedBaseAttackOrHealthThisTurn = false;
            this.shadowEnergyWasUsedThisTurn = false;
            this.shadowEnergyWasUsedNotHeroThisTurn = false;
            this.arcaneDamageWasDealtToEnemyThisTurn = false;
            this.fireDamageWasDealtToEnemyThisTurn = false;
            this.electricDamageWasDealtThisTurn = false;
            this.abilityWasSummonedThisTurn = false;
            this.locationWasSummonedThisTurn = false;
            this.abilityWasDiscardedFromMyHandThisTurn = false;
            this.abilityWasDiscardedFromEnemyHandThisTurn = false;
            this.itemWasSummonedThisTurn = false;
            this.artifactAtLeast4ccEnteredOrLeftPlayThisTurn = false;
            this.numAttachmentsSummonedThisTurn = 0;
        }

    }
