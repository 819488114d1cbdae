/*
 * Represents one game card, either live on the board with a Unity object or as a headless copy
 * used for simulations, and carries its identity, stats, status effects and attachments. A card is
 * built from a packed integer that encodes set, foil/alt flag and number; SetCard decodes it,
 * picks a SpecificCard script by class name and lets that script's Init fill in the stats, which
 * then become the card's baselines. Most rule questions (can attack, be targeted, be damaged,
 * attack and health bonuses) are answered by asking every hero, ally, item, attachment and the
 * active location through their cardScript and combining the answers. Damage, healing and death
 * run through Damage, _DoDamage and the per-frame Update, which applies delayed damage, shows
 * floating numbers and finishes dying cards. The static caches let deck-building code look up
 * cards without building a full card each time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class QuasaRelCard
{

	/// <summary>
	/// Backing store for the stats listed in EVID; each such property reads and writes here only
	/// while data.enabled is true, otherwise it uses the plain private field of the same name.
	/// </summary>
	public EncryptedData data = new EncryptedData();

	/// <summary>
	/// Keys under which each stat is kept in data; the values are only lookup keys and are not
	/// ordered or related to one another.
	/// </summary>
	private enum EVID {
		cardNumber = 412,
		castCost = 12,
		maxHealth = 32,
		curHealth = 94,
		durability = 74,
		defense = 842,
		attack = 162,
		shadowEnergy = 126,
		baseAttack = 743,
		baseHealth = 472,
	}

	public UnityEngine.GameObject gameObject;
	public CardObject cardObjectScript;

	/// <summary>
	/// -1 means "not yet assigned"; SetCard(int, int) fills it only on the first call, so later
	/// changes of ownerSide leave it pointing at the first owner.
	/// </summary>
	public int originalOwner = -1;
	public int ownerSide;

	public string cardName = string.Empty;

	private int _cardNumber;
	public RarityEnum rarity;
	public UsableBy usableBy;
	public CardFlag cardFlag;
	public CardSet cardSet;
	/// <summary>
	/// Also a -1 sentinel that SetCard fills once with the first packed number the card was built
	/// from, so it keeps its value when the card is later re-set.
	/// </summary>
	public int originalCardNumber = -1;
	public CardSubTypeEnum cardSubType;
	public KeywordAbilities keywords;
	public CardTypeEnum cardType;
	/// <summary>
	/// Overwritten in SetCard with whatever cardType the card has after its script's Init runs.
	/// </summary>
	public CardTypeEnum originalCardType = CardTypeEnum.Ally;
	private int _castCost;
	private int _maxHealth;
	private int _curHealth;
	private int _durability;
	private int _defense;

	public bool isPlayedFaceDown;
	public bool isHighlighted;
	/// <summary>
	/// Plain flags toggled by SetCanAttack and SetCanDefend; CanAttack and CanDefend read them
	/// alongside many other vetoes, and ResetCard sets both back to true.
	/// </summary>
	public bool isCanAttack = true;
	public bool isCanDefend = true;
	public bool isFullyExhausted;
	public bool isAbilityExhausted;
	public bool hasNoAbilities;
	/// <summary>
	/// While true, isEffectivelyExhausted treats the card as exhausted unless the haste conditions
	/// apply; MakeReadied clears it.
	/// </summary>
	public bool neverBeenReadied;
	public bool usesShadowEnergy;
	public bool usesDurability;
	public bool usableByAnyone;
	public bool attackedDirectlyThisTurn;
	public bool exileWhenMovedToGraveyard;
	public bool revived;
	public QuasaRelCard revivedBy;
	public bool revivedAtEndOfTurnBeforeReadying;
	public bool wasDisabled;
	public bool wasFrozen;

	/// <summary>
	/// When false, every positive attack bonus is dropped in UpdateAttack and GainBaseAttack, and
	/// GetAttackDamageIncrease/GetDefendDamageIncrease return 0 for this card; negative changes
	/// still apply.
	/// </summary>
	public bool canGainBonus = true;

	public bool justSummoned = true;

	private int _attack;
	private int _baseAttack;
	public int originalAttack;
	public int originalHealth;
	private int _baseHealth;
	private int _shadowEnergy;

    /// <summary>
    /// Set once a lethal state is seen in Update or when an item/ability takes damage in _DoDamage;
    /// deathDelay counts the seconds left before the death is finished.
    /// </summary>
    private bool isDying = false;
    private float deathDelay = 0.0f;

	Transform cardFront = null;
	Transform cardBack = null;
	Transform cardFoil = null;

	public List<QuasaRelCard> attachedCards = new List<QuasaRelCard>();
	public QuasaRelCard attachedTo = null;
	public SpecificCard cardScript;

    Gameplay game;

	/// <summary>
	/// Damage queued by Damage with a non-zero delay; Update counts each entry down and applies it
	/// through _DoDamage when its delay reaches zero.
	/// </summary>
	private List<DamageInfo> pendingDamage = new List<DamageInfo>();
	/// <summary>
	/// Damage amounts applied this frame, summed and shown as one floating number on the next
	/// Update and then cleared.
	/// </summary>
	private List<int> showDamage = new List<int>();

	public AttackTypeEnum attackType;
	public AttackTypeEnum originalAttackType;
	public int attackCount;
	/// <summary>
	/// Turn counters for status effects: stoned counts down at turn start, webbed and distracted at
	/// turn end, while disabled and frozen count down at turn end only after a turn start has set
	/// wasDisabled or wasFrozen.
	/// </summary>
	public int stonedCountdown = 0;
	public int distractedCountdown = 0;
	public int webbedCountdown = 0;
	public int disabledCountdown = 0;
	public int frozenCountdown = 0;

	public bool isOnFire = false;
	public QuasaRelCard fireSource = null;
	public bool summonedAlready = false;
	public bool isPoisoned = false;
	public QuasaRelCard poisonSource = null;
	public bool isCrippled = false;
	public int attackBonusEndTurn = 0;


    /// <summary>
    /// Keyed by card number plus set offset (no foil or alt offset); filled by CacheUsableByData
    /// and read by CheckCard, filterCards and GetCardName to avoid building a full card.
    /// </summary>
    public static Hashtable usableByCache = new Hashtable();
    public static Hashtable typeCache = new Hashtable();
    public static Hashtable subTypeCache = new Hashtable();
    public static Hashtable nameCache = new Hashtable();


	/// <summary>
	/// Builds a card from whatever cardNumber currently holds and leaves it unhighlighted; the game
	/// reference must be taken before SetCard, which passes it on to the card script.
	/// </summary>
	public QuasaRelCard()
	{
        game = GameModel.game;
		SetCard (cardNumber);
		HighlightCard (false);
	}

	/// <summary>
	/// Same as the two-argument form with side 0.
	/// </summary>
	public QuasaRelCard(int aCardNumberAndSet) : this(aCardNumberAndSet, 0) {}

	/// <summary>
	/// Side is 1 only for CardSet.Set1 and 0 for every other set.
	/// </summary>
	public QuasaRelCard(int aCardNumber, CardSet aCardSet) : this(aCardNumber, aCardSet, aCardSet == CardSet.Set1 ? 1 : 0) {}

	public QuasaRelCard(int aCardNumberAndSet, int aSide)
	{
        game = GameModel.game;
		SetCard (aCardNumberAndSet, aSide);
		HighlightCard (false);
	}

	/// <summary>
	/// Adds the set offset to a plain card number so SetCard can decode it again, e.g. Fates card
	/// 12 becomes 20012; Crystals and any other set add nothing.
	/// </summary>
	public QuasaRelCard(int aCardNumber, CardSet aCardSet, int aSide)
	{
		if (aCardSet == CardSet.Prophecies) {
			aCardNumber += 10000;
		} else if (aCardSet == CardSet.Fates) {
			aCardNumber += 20000;
		} else if (aCardSet == CardSet.Lands) {
			aCardNumber += 30000;
		} else if (aCardSet == CardSet.Sleeves) {
			aCardNumber += 510000;
		} else if (aCardSet == CardSet.Playmat) {
			aCardNumber += 540000;
		}

		game = GameModel.game;
		SetCard (aCardNumber, aSide);
		HighlightCard (false);
	}

	/// <summary>
	/// Like the constructor above but also folds the flag in: Foil adds 1000 and Alt adds 2000, so
	/// Fates 12 foil becomes 21012 and GetCardInfo splits it back into Fates, Foil, 12.
	/// </summary>
	public QuasaRelCard(int aCardNumber, CardSet aCardSet, int aSide, CardFlag aCardFlag)
	{
		if (aCardSet == CardSet.Prophecies) {
			aCardNumber += 10000;
		} else if (aCardSet == CardSet.Fates) {
			aCardNumber += 20000;
		} else if (aCardSet == CardSet.Lands) {
			aCardNumber += 30000;
		} else if (aCardSet == CardSet.Sleeves) {
			aCardNumber += 510000;
		} else if (aCardSet == CardSet.Playmat) {
			aCardNumber += 540000;
		}

		if ((aCardFlag & CardFlag.Foil) == CardFlag.Foil) {
			aCardNumber += 1000;
		}

		if ((aCardFlag & CardFlag.Alt) == CardFlag.Alt) {
			aCardNumber += 2000;
		}

		game = GameModel.game;
		SetCard (aCardNumber, aSide);
		HighlightCard (false);
	}

	/// <summary>
	/// Copies the state a simulation needs, without a game object; a null copy leaves a blank card
	/// that has not been through SetCard at all.
	/// </summary>
	public QuasaRelCard(QuasaRelCard copy)
	{
		// Copies only minimal values needed for simulations
		if (copy == null) {
			return;
		}

		// Turning data off first makes every following stat write go to the plain fields, so the
		// copy never touches the data store.
		data.enabled = false;
		cardSet = copy.cardSet;
		cardFlag = copy.cardFlag;
		cardSubType = copy.cardSubType;
		// SetCard rebuilds the card script and default stats for the copy; the assignments below
		// then overwrite those defaults with the source card's live values.
		SetCard (copy.cardNumber, copy.cardSet, copy.cardFlag, copy.ownerSide);
		keywords = copy.keywords;
		originalOwner = copy.originalOwner;
		ownerSide = copy.ownerSide;
		cardNumber = copy.cardNumber;
		cardType = copy.cardType;
		castCost = copy.castCost;
		maxHealth = copy.maxHealth;
		curHealth = copy.curHealth;
		durability = copy.durability;
		defense = copy.defense;
		isHighlighted = copy.isHighlighted;
		isFullyExhausted = copy.isFullyExhausted;
		neverBeenReadied = copy.neverBeenReadied;
		isAbilityExhausted = copy.isAbilityExhausted;
		hasNoAbilities = copy.hasNoAbilities;
		isCanAttack = copy.isCanAttack;
		isCanDefend = copy.isCanDefend;
		usesDurability = copy.usesDurability;
		attack = copy.attack;
		attackType = copy.attackType;
		originalAttackType = copy.originalAttackType;
		originalCardType = copy.originalCardType;
		isDying = copy.isDying;
		deathDelay = copy.deathDelay;
		game = copy.game;
		// The copy starts with no queued damage, so delayed hits waiting on the source card are
		// not carried over.
		pendingDamage = new List<DamageInfo>();
		shadowEnergy = copy.shadowEnergy;
		isPlayedFaceDown = copy.isPlayedFaceDown;
		attackCount = copy.attackCount;
		frozenCountdown = copy.frozenCountdown;
		stonedCountdown = copy.stonedCountdown;
		webbedCountdown = copy.webbedCountdown;
		distractedCountdown = copy.distractedCountdown;
		disabledCountdown = copy.disabledCountdown;
		wasDisabled = copy.wasDisabled;
		isOnFire = copy.isOnFire;
		isPoisoned = copy.isPoisoned;
		summonedAlready = copy.summonedAlready;
		isCrippled = copy.isCrippled;
		baseAttack = copy.baseAttack;
		originalAttack = copy.originalAttack;
		originalHealth = copy.originalHealth;
		canGainBonus = copy.canGainBonus;
		justSummoned = copy.justSummoned;
		attackedDirectlyThisTurn = copy.attackedDirectlyThisTurn;
		exileWhenMovedToGraveyard = copy.exileWhenMovedToGraveyard;
		revived = copy.revived;
		revivedBy = copy.revivedBy;
		revivedAtEndOfTurnBeforeReadying = copy.revivedAtEndOfTurnBeforeReadying;
		// Burn and poison stay on, but their sources are cleared so the copy holds no link to
		// cards outside the simulation.
		fireSource = null;
		poisonSource = null;
		attackBonusEndTurn = copy.attackBonusEndTurn;
		

		// Attached cards are copied recursively and re-linked to this copy, so the copied tree
		// never points back into the original tree.
		for (int i = 0; i < copy.attachedCards.Count; ++i) {
			QuasaRelCard newCopy = new QuasaRelCard(copy.attachedCards[i]);

			newCopy.attachedTo = this;
			attachedCards.Add(newCopy);
		}
        rarity = copy.rarity;
        usableBy = copy.usableBy;
        usesShadowEnergy = copy.usesShadowEnergy;
        usesDurability = copy.usesDurability;
        usableByAnyone = copy.usableByAnyone;
	}

	/// <summary>
	/// Coroutine that fills the four static caches by building each known card once; it yields one
	/// frame after every 20 cards so the work is spread over many frames. The caches are cleared
	/// first because Hashtable.Add throws on a key that is already present.
	/// </summary>
	public static IEnumerator CacheUsableByData() {
		usableByCache.Clear ();
		typeCache.Clear ();
		subTypeCache.Clear ();
		nameCache.Clear ();

		// Yields once before starting so the caller's frame can finish before the first batch of
		// cards is built.
		yield return null;
		// Crystals numbers 1 to 201 are stored under their plain number.
		for (int i = 1; i <= 201; i++) {
			QuasaRelCard card = new QuasaRelCard (i, CardSet.Crystals, 0);
			usableByCache.Add (i, card.usableBy);
			typeCache.Add (i, card.cardType);
			subTypeCache.Add (i, card.cardSubType);
			nameCache.Add (i, card.cardName);
			if (i % 20 == 0) {
				yield return null;
			}
		}
		// Prophecies cards are stored under number + 10000, in two ranges: 1 to 152 and 201 to
		// 220, which become keys 10001–10152 and 10201–10220.
		for (int i = 1; i <= 152; i++) {
			QuasaRelCard card = new QuasaRelCard (i, CardSet.Prophecies, 0);
			usableByCache.Add (i + 10000, card.usableBy);
			typeCache.Add (i + 10000, card.cardType);
			subTypeCache.Add (i + 10000, card.cardSubType);
			nameCache.Add (i + 10000, card.cardName);
			if (i % 20 == 0) {
				yield return null;
			}
		}
		for (int i = 201; i <= 220; i++) {
			QuasaRelCard card = new QuasaRelCard (i, CardSet.Prophecies, 0);
			usableByCache.Add (i + 10000, card.usableBy);
			typeCache.Add (i + 10000, card.cardType);
			subTypeCache.Add (i + 10000, card.cardSubType);
			nameCache.Add (i + 10000, card.cardName);
			if (i % 20 == 0) {
				yield return null;
			}
		}
		// Fates cards are stored under number + 20000 for 1 to 199 and then 201 to 202.
		for (int i = 1; i < 200; i++) {
			QuasaRelCard card = new QuasaRelCard (i, CardSet.Fates, 0);
			usableByCache.Add (i + 20000, card.usableBy);
			typeCache.Add (i + 20000, card.cardType);
			subTypeCache.Add (i + 20000, card.cardSubType);
			nameCache.Add (i + 20000, card.cardName);
			if (i % 20 == 0) {
				yield return null;
			}
		}
		for (int i = 201; i <= 202; i++) {
			QuasaRelCard card = new QuasaRelCard (i, CardSet.Fates, 0);
			usableByCache.Add (i + 20000, card.usableBy);
			typeCache.Add (i + 20000, card.cardType);
			subTypeCache.Add (i + 20000, card.cardSubType);
			nameCache.Add (i + 20000, card.cardName);
			if (i % 20 == 0) {
				yield return null;
			}
		}
		// Lands cards are stored under number + 30000 for 1 to 200 and then 301 to 310.
		for (int i = 1; i <= 200; i++) {
			QuasaRelCard card = new QuasaRelCard (i, CardSet.Lands, 0);
			usableByCache.Add (i + 30000, card.usableBy);
			typeCache.Add (i + 30000, card.cardType);
			subTypeCache.Add (i + 30000, card.cardSubType);
			nameCache.Add (i + 30000, card.cardName);
			if (i % 20 == 0) {
				yield return 0;
			}
		}
		for (int i = 301; i <= 310; i++) {
			QuasaRelCard card = new QuasaRelCard (i, CardSet.Lands, 0);
			usableByCache.Add (i + 30000, card.usableBy);
			typeCache.Add (i + 30000, card.cardType);
			subTypeCache.Add (i + 30000, card.cardSubType);
			nameCache.Add (i + 30000, card.cardName);
			if (i % 20 == 0) {
				yield return 0;
			}
		}
		Debug.Log ("Finished caching UsableBy data");
	}

	/// <summary>
	/// Returns the number with its set offset but without the foil/alt offsets, e.g. 21005 decodes
	/// to Fates, Foil, 5 and comes back as 20005.
	/// </summary>
	public static int GetNormalizedCardNumber(int cardNumberAndSet)
	{
		CardNumberInfo cardInfo = QuasaRelCard.GetCardInfo (cardNumberAndSet);
		int cardNum = cardInfo.cardNumber;
		if (cardInfo.cardSet == CardSet.Prophecies) {
			cardNum += 10000;
		} else if (cardInfo.cardSet == CardSet.Fates) {
			cardNum += 20000;
		} else if (cardInfo.cardSet == CardSet.Lands) {
			cardNum += 30000;
		} else if (cardInfo.cardSet == CardSet.Sleeves) {
			cardNum += 510000;
		} else if (cardInfo.cardSet == CardSet.Playmat) {
			cardNum += 540000;
		}
		return cardNum;
	}

	/// <summary>
	/// Scans the deck for the first entry inside any of the hero ranges and maps it to a small hero
	/// index; returns 0 when the deck holds none. Foil copies (1000 higher) map to the same index
	/// as the plain ones.
	/// </summary>
	public static int GetNormalizedHero(List<int> deck, bool wantAltHeroes)
	{
		for (int i = 0; i < deck.Count; ++i) {
			int num = deck [i];
			if (num >= 1 && num <= 20) {
				return num;
			}
			if (num >= 1001 && num <= 1020) {
				return num - 1000;
			}
			// Prophecies heroes 10201–10220 (and their foil copies) map to 1–20, or to 201–220
			// when wantAltHeroes is true; e.g. 10205 gives 5 or 205.
			if (num >= 10201 && num <= 10220) {
				if (wantAltHeroes) {
					return 200 + num - 10200;
				} else {
					return num - 10200;
				}
			}
			if (num >= 11201 && num <= 11220) {
				if (wantAltHeroes) {
					return 200 + num - 11200;
				} else {
					return num - 11200;
				}
			}

			// Fates heroes map past the Crystals range: 20001–20010 give 21–30, and 20201–20202
			// give 31–32.
			if (num >= 20001 && num <= 20010) {
				return 20 + num - 20000;
			}
			if (num >= 21001 && num <= 21010) {
				return 20 + num - 21000;
			}
			if (num >= 20201 && num <= 20202) {
				return 30 + num - 20200;
			}
			if (num >= 21201 && num <= 21202) {
				return 30 + num - 21200;
			}

			// Lands entries 30301–30310 map to 321–330, e.g. 30305 gives 20 + 305 = 325.
			if (num >= 30301 && num <= 30310) {
				return 20 + num - 30000;
			}
			if (num >= 31301 && num <= 31310) {
				return 20 + num - 31000;
			}
		}
		return 0;
	}

	/// <summary>
	/// Splits a packed number into set, flags and plain number by peeling off the largest offsets
	/// first; e.g. 31301 leaves Lands, then Foil, then number 301.
	/// </summary>
	public static CardNumberInfo GetCardInfo(int cardNumberAndSet)
	{
		CardNumberInfo cardInfo = new CardNumberInfo ();

		cardInfo.cardNumberAndSet = cardNumberAndSet;
		// Hero or Ability is decided from the packed value before any offset is removed, so only
		// the listed hero ranges count as heroes and every other card is reported as an Ability
		// here.
		if ((cardNumberAndSet <= 20) ||
			((cardNumberAndSet >= 1000) && (cardNumberAndSet <= 1020)) ||
			((cardNumberAndSet >= 10201) && (cardNumberAndSet <= 10220)) ||
			((cardNumberAndSet >= 11201) && (cardNumberAndSet <= 11220)) ||
			((cardNumberAndSet >= 20001) && (cardNumberAndSet <= 20010)) ||
			((cardNumberAndSet >= 21001) && (cardNumberAndSet <= 21010)) ||
			((cardNumberAndSet >= 20201) && (cardNumberAndSet <= 20202)) ||
			((cardNumberAndSet >= 21201) && (cardNumberAndSet <= 21202)) ||
			((cardNumberAndSet >= 30301) && (cardNumberAndSet <= 30310)) ||
			((cardNumberAndSet >= 31301) && (cardNumberAndSet <= 31310))) {
			cardInfo.cardType = CardTypeEnum.Hero;
		} else {
			cardInfo.cardType = CardTypeEnum.Ability;
		}

		cardInfo.cardSet = CardSet.Crystals;
		if (cardNumberAndSet >= 540000) {
			cardInfo.cardSet = CardSet.Playmat;
			cardNumberAndSet -= 540000;
		}
		if (cardNumberAndSet >= 510000) {
			cardInfo.cardSet = CardSet.Sleeves;
			cardNumberAndSet -= 510000;
		}
		if (cardNumberAndSet >= 30000) {
			cardInfo.cardSet = CardSet.Lands;
			cardNumberAndSet -= 30000;
		}
		if (cardNumberAndSet >= 20000) {
			cardInfo.cardSet = CardSet.Fates;
			cardNumberAndSet -= 20000;
		} 
		if (cardNumberAndSet >= 10000) {
			cardInfo.cardSet = CardSet.Prophecies;
			cardNumberAndSet -= 10000;
		}
		// Alt is checked before Foil so a value carrying both (3000 extra) ends with both flags
		// set.
		if (cardNumberAndSet >= 2000) {
			cardInfo.cardFlag = CardFlag.Alt;
			cardNumberAndSet -= 2000;
		}
		if (cardNumberAndSet >= 1000) {
			cardInfo.cardFlag |= CardFlag.Foil;
			cardNumberAndSet -= 1000;
		}
		cardInfo.cardNumber = cardNumberAndSet;

		return cardInfo;
	}

	/// <summary>
	/// Every stat property below follows the same rule: plain private field while data.enabled is
	/// false, otherwise the data store keyed by the matching EVID value.
	/// </summary>
	public int cardNumber {
		get {
			if (!data.enabled) {
				return _cardNumber;
			}
			return data.GetInt ((int)EVID.cardNumber);
		}
		set {
			if (!data.enabled) {
				_cardNumber = value;
			} else {
				data.SetInt ((int)EVID.cardNumber, value);
			}
		}
	}
	public int castCost {
		get {
			if (!data.enabled) {
				return _castCost;
			}
			return data.GetInt ((int)EVID.castCost);
		}
		set {
			if (!data.enabled) {
				_castCost = value;
			} else {
				data.SetInt ((int)EVID.castCost,value);
			}
		}
	}
	public int maxHealth {
		get {
			if (!data.enabled) {
				return _maxHealth;
			}
			return data.GetInt ((int)EVID.maxHealth);
		}
		set {
			if (!data.enabled) {
				_maxHealth = value;
			} else {
				data.SetInt ((int)EVID.maxHealth, value);
			}
		}
	}
	/// <summary>
	/// True when any attached card is Crystals number 97.
	/// </summary>
	private bool isAllyAffectedByHolyShield() {
		for (int i = 0; i < attachedCards.Count; ++i) {
			if (attachedCards [i].cardNumber == 97 && attachedCards [i].cardSet == CardSet.Crystals) {
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Reads the shard flag for this card's side from the shared game data; the card script also
	/// has to agree that it can be hit by the shard.
	/// </summary>
	private bool isAffectedByShard() {
		bool hasShard = ownerSide == 0 ? GameModel.gameData.shardOfPowerForPlayer0 : GameModel.gameData.shardOfPowerForPlayer1;
		return hasShard && cardScript.CanBeDamagedByShard ();
	}

	/// <summary>
	/// Adjusts the health that curHealth reports for an ally that is on the board. A value of 1 is
	/// passed through; a value at or below 0 reads as 1 while isAllyAffectedByHolyShield holds and
	/// as 0 otherwise; any other positive value reads as 1 under the shard. E.g. stored health 5
	/// with the shard active reads as 1.
	/// </summary>
	private int healthOverrideByShardOrHolyShield(int hlth) {
		if (hlth == 1 || cardType != CardTypeEnum.Ally || !GameModel.AlliesContains(this)) {
			return hlth;
		}
		if (hlth <= 0) {
			return isAllyAffectedByHolyShield () ? 1 : 0;
		}
		return isAffectedByShard () ? 1 : hlth;
	}

	/// <summary>
	/// Reports the stored health after the shard/holy-shield override, while writes go straight to
	/// storage; code that needs the real stored number uses curHealthNotCapped.
	/// </summary>
	public int curHealth {
		get {
			int underlyingHealth;
			if (!data.enabled) {
				underlyingHealth = _curHealth;
			} else {
				underlyingHealth = data.GetInt ((int)EVID.curHealth);
			}
			return healthOverrideByShardOrHolyShield (underlyingHealth);
		}
		set {
			if (!data.enabled) {
				_curHealth = value;
			} else {
				data.SetInt ((int)EVID.curHealth, value);
			}
		}
	}

	/// <summary>
	/// The stored health without the override, used when exact arithmetic on remaining health is
	/// needed (damage clamping, healing, UpdateHealth).
	/// </summary>
	public int curHealthNotCapped {
		get {
			int underlyingHealth;
			if (!data.enabled) {
				underlyingHealth = _curHealth;
			} else {
				underlyingHealth = data.GetInt ((int)EVID.curHealth);
			}
			return underlyingHealth;
		}
		set {
			if (!data.enabled) {
				_curHealth = value;
			} else {
				data.SetInt ((int)EVID.curHealth, value);
			}
		}
	}

	public int durability {
		get {
			if (!data.enabled) {
				return _durability;
			}
			return data.GetInt ((int)EVID.durability);
		}
		set {
			if (!data.enabled) {
				_durability = value;
			} else {
				data.SetInt ((int)EVID.durability, value);
			}
		}
	}
	public int defense {
		get {
			if (!data.enabled) {
				return _defense;
			}
			return data.GetInt ((int)EVID.defense);
		}
		set {
			if (!data.enabled) {
				_defense = value;
			} else {
				data.SetInt ((int)EVID.defense, value);
			}
		}
	}
	public int attack {
		get {
			if (!data.enabled) {
				return _attack;
			}
			return data.GetInt ((int)EVID.attack);
		}
		set {
			if (!data.enabled) {
				_attack = value;
			} else {
				data.SetInt ((int)EVID.attack, value);
			}
		}
	}

	public int baseAttack {
		get {
			if (!data.enabled) {
				return _baseAttack;
			}
			return data.GetInt ((int)EVID.baseAttack);
		}
		set {
			if (!data.enabled) {
				_baseAttack = value;
			} else {
				data.SetInt ((int)EVID.baseAttack, value);
			}
		}
	}

	public int baseHealth {
		get {
			if (!data.enabled) {
				return _baseHealth;
			}
			return data.GetInt ((int)EVID.baseHealth);
		}
		set {
			if (!data.enabled) {
				_baseHealth = value;
			} else {
				data.SetInt ((int)EVID.baseHealth, value);
			}
		}
	}

	public int shadowEnergy {
		get {
			if (!data.enabled) {
				return _shadowEnergy;
			}
			return data.GetInt ((int)EVID.shadowEnergy);
		}
		set {
			if (!data.enabled) {
				_shadowEnergy = value;
			} else {
				data.SetInt ((int)EVID.shadowEnergy, value);
			}
		}
	}

	/// <summary>
	/// Returns 1 when the card may go into a deck built around heroCard and 0 otherwise. Sleeves
	/// and playmats (510000 and up) always pass; other cards pass when card and hero share at least
	/// one of the class flags checked below.
	/// </summary>
	public static int CheckCard(int heroCard, int cardNumberAndSet)
	{
		if (cardNumberAndSet >= 510000) {
			return 1;
		}

		UsableBy cardSpec = UsableBy.Unusable;

		// A cache miss, for example a foil number whose key is not cached, builds a temporary card
		// from the decoded set and number, which drops any foil or alt flag.
		if (usableByCache.ContainsKey (cardNumberAndSet)) {
			cardSpec = (UsableBy)usableByCache [cardNumberAndSet];
		} else {
			CardNumberInfo cardInfo = QuasaRelCard.GetCardInfo(cardNumberAndSet);
			QuasaRelCard card = new QuasaRelCard(cardInfo.cardNumber, cardInfo.cardSet, 0);
			cardSpec = card.usableBy;
		}

		UsableBy heroSpec = UsableBy.Unusable;

		if (usableByCache.ContainsKey (heroCard)) {
			heroSpec = (UsableBy)usableByCache [heroCard];
		} else {
			CardNumberInfo cardInfo = QuasaRelCard.GetCardInfo(heroCard);
			QuasaRelCard card = new QuasaRelCard(cardInfo.cardNumber, cardInfo.cardSet, 0);
			heroSpec = card.usableBy;
		}

		if ((heroSpec & UsableBy.Human) == UsableBy.Human && (cardSpec & UsableBy.Human) == UsableBy.Human) {
			return 1;
		}
		if ((heroSpec & UsableBy.Shadow) == UsableBy.Shadow && (cardSpec & UsableBy.Shadow) == UsableBy.Shadow) {
			return 1;
		}
		if ((heroSpec & UsableBy.Warrior) == UsableBy.Warrior && (cardSpec & UsableBy.Warrior) == UsableBy.Warrior) {
			return 1;
		}
		if ((heroSpec & UsableBy.Mage) == UsableBy.Mage && (cardSpec & UsableBy.Mage) == UsableBy.Mage) {
			return 1;
		}
		if ((heroSpec & UsableBy.Hunter) == UsableBy.Hunter && (cardSpec & UsableBy.Hunter) == UsableBy.Hunter) {
			return 1;
		}
		if ((heroSpec & UsableBy.Priest) == UsableBy.Priest && (cardSpec & UsableBy.Priest) == UsableBy.Priest) {
			return 1;
		}
		if ((heroSpec & UsableBy.Rogue) == UsableBy.Rogue && (cardSpec & UsableBy.Rogue) == UsableBy.Rogue) {
			return 1;
		}
		if ((heroSpec & UsableBy.Elemental) == UsableBy.Elemental && (cardSpec & UsableBy.Elemental) == UsableBy.Elemental) {
			return 1;
		}
		if ((heroSpec & UsableBy.Valnotec) == UsableBy.Valnotec && (cardSpec & UsableBy.Valnotec) == UsableBy.Valnotec) {
			return 1;
		}

		return 0;
	}

	/// <summary>
	/// Answers whether a card matches a collection filter; TypeSearch.any passes everything without
	/// a lookup.
	/// </summary>
	public static bool filterCards(int cardNumber, CardSet cardSet, TypeSearch type)
	{
		if (type == TypeSearch.any) {
			return true;
		}

		CardTypeEnum cardType = CardTypeEnum.Resource;
		CardSubTypeEnum cardSubType = CardSubTypeEnum.None;

		// Builds the same key the caches use; no offset is added for Sleeves or Playmat, and those
		// sets are never constructed here, so they keep the Resource/None defaults.
		int cardNumberAndSet = cardNumber;
		if (cardSet == CardSet.Lands) {
			cardNumberAndSet += 30000;
		}
		if (cardSet == CardSet.Fates) {
			cardNumberAndSet += 20000;
		}
		if (cardSet == CardSet.Prophecies) {
			cardNumberAndSet += 10000;
		}

		if (typeCache.Contains(cardNumberAndSet)) {
			cardType = (CardTypeEnum)typeCache[cardNumberAndSet];
			cardSubType = (CardSubTypeEnum)subTypeCache[cardNumberAndSet];
		}
		else if (cardSet != CardSet.Sleeves && cardSet != CardSet.Playmat) {
			QuasaRelCard card = new QuasaRelCard (cardNumber, cardSet, 0);
			cardType = card.cardType;
			cardSubType = card.cardSubType;
		}

		if (type == TypeSearch.abilities) {
			if (cardSet == CardSet.Sleeves || cardSet == CardSet.Playmat) {
				return false;
			}
			if (cardType != CardTypeEnum.Ability) {
				return false;
			}
			return true;
		} else if (type == TypeSearch.allies) {
			if (cardSet == CardSet.Sleeves || cardSet == CardSet.Playmat) {
				return false;
			}
			if (cardType != CardTypeEnum.Ally) {
				return false;
			}
			return true;
		} else if (type == TypeSearch.alignedallies) {
			if (cardSet == CardSet.Sleeves || cardSet == CardSet.Playmat) {
				return false;
			}
			if (cardType != CardTypeEnum.Ally) {
				return false;
			}
			if (cardSubType == CardSubTypeEnum.None) {
				return false;
			}
			return true;
		} else if (type == TypeSearch.items) {
			if (cardSet == CardSet.Sleeves || cardSet == CardSet.Playmat) {
				return false;
			}
			if (cardType != CardTypeEnum.Item) {
				return false;
			}
			if (cardSubType == CardSubTypeEnum.Weapon) {
				return false;
			}
			if (cardSubType == CardSubTypeEnum.Armor) {
				return false;
			}
			return true;
		} else if (type == TypeSearch.armors) {
			if (cardSet == CardSet.Sleeves || cardSet == CardSet.Playmat) {
				return false;
			}
			if (cardSubType != CardSubTypeEnum.Armor) {
				return false;
			}
			return true;
		} else if (type == TypeSearch.sleeves) {
			if (cardSet != CardSet.Sleeves && cardSet != CardSet.Playmat) {
				return false;
			}
			return true;
		} else if (type == TypeSearch.weapons) {
			if (cardSet == CardSet.Sleeves || cardSet == CardSet.Playmat) {
				return false;
			}
			if (cardSubType != CardSubTypeEnum.Weapon) {
				return false;
			}
			return true;
		} else if (type == TypeSearch.locations) {
			if (cardSet == CardSet.Sleeves || cardSet == CardSet.Playmat) {
				return false;
			}
			if (cardType != CardTypeEnum.Location) {
				return false;
			}
			return true;
		}
		return true;
	}

	/// <summary>
	/// Links the card and its CardObject both ways; a null object is ignored and the previous link
	/// stays.
	/// </summary>
	public void SetObject(GameObject obj)
	{
		if (obj != null) {
			gameObject = obj;
			cardObjectScript = obj.GetComponent <CardObject> ();
			cardObjectScript.cardScript = this;
		}
	}

	/// <summary>
	/// Per-frame driver: advances the data store, runs the card script's update while the card is
	/// in play, animates highlight particles, finishes dying cards, applies delayed damage and
	/// shows the damage number collected this frame.
	/// </summary>
	public void Update(float deltaTime)
	{
		data.Update ( deltaTime );

		// The script update is skipped for cards sitting in a deck, hand or graveyard.
		if (!GameModel.DeckContains(this) && !GameModel.HandContains(this, null) && !GameModel.GraveyardContains(this, null)) {

			// Do not trigger for degenerate cards
			cardScript.OnUpdate(deltaTime);
		}

		// While the card is highlighted, energy fragment particles are cleared and hidden whenever
		// a tween on the card, or on the card it is attached to, is less than 0.5 into its run,
		// and shown again after that; each tween in the array sets the state in turn.
		if (game != null && isHighlighted && gameObject != null) {
			GameObject particlesHolder = gameObject.transform.FindChild ("particles").gameObject;

			foreach (Transform child in particlesHolder.transform) {
				if (child.name.Equals ("energyFragments") || child.name.Equals("energyFragments1_7")) {
					foreach (Transform fragmentTransform in child.transform) {
						sTween[] tweens = gameObject.GetComponents<sTween>();

						for (int i = 0; i < tweens.Length; ++i) {
							if (tweens [i].curTime < 0.5) {
								ParticleSystem particles = fragmentTransform.gameObject.GetComponent<ParticleSystem>();
								particles.Clear ();
								fragmentTransform.gameObject.SetActive (false);
							} else {
								fragmentTransform.gameObject.SetActive (true);
							}
						}
						if(attachedTo != null) {
							sTween[] tweens2 = attachedTo.gameObject.GetComponents<sTween>();
							
							for (int i = 0; i < tweens2.Length; ++i) {
								if (tweens2 [i].curTime < 0.5) {
									ParticleSystem particles = fragmentTransform.gameObject.GetComponent<ParticleSystem>();
									particles.Clear ();
									fragmentTransform.gameObject.SetActive (false);
								} else {
									fragmentTransform.gameObject.SetActive (true);
								}
							}
						}
					}
				}
			}
		}

		// curHealth includes the holy-shield override, so an ally held at 1 by an attachment does
		// not start dying; only allies and heroes die here, items and abilities are destroyed
		// directly in _DoDamage.
		if (curHealth == 0 && !isDying) {
			if (cardType == CardTypeEnum.Ally || cardType == CardTypeEnum.Hero) {
				isDying = true;
				deathDelay = 2.0f;
				if (game != null) {
					// Controllers and input stay blocked one second longer than the death delay so
					// nothing acts on the card while its death resolves.
					game.PauseControllers (deathDelay + 1.0f);
                    game.BlockInput(deathDelay + 1.0f);
				}
			}
		}
		if (isDying && deathDelay > 0) {
			deathDelay -= deltaTime;
			if (deathDelay <= 0) {
				// A hero's death ends the match: side 0 losing its hero means defeat, the other
				// side means victory.
				if (cardType == CardTypeEnum.Hero) {
					if (ownerSide == 0) {
						GameModel.GameStateActivate (GameState.GameStateType.defeat);
					}
					else {
						GameModel.GameStateActivate (GameState.GameStateType.victory);
					}
				} else {
					DestroyCard ();
				}
			}
		}

		// Applying damage can reset the card, and ResetCard replaces pendingDamage with a new
		// empty list, so removal is guarded by the count; --i keeps the next entry from being
		// skipped after a removal.
		for (int i = 0; i < pendingDamage.Count; ++i) {
			pendingDamage[i].delay -= deltaTime;
			if (pendingDamage[i].delay <= 0) {
				_DoDamage(pendingDamage[i]);
                if (pendingDamage.Count > i) {
				    pendingDamage.RemoveAt (i);
                }
				--i;
			}
		}

		// All hits from this frame are shown as one number built from digit sprites: the ones
		// digit always, and the tens digit placed to its right when the total is 10 or more, e.g.
		// 13 shows 3 then 1.
		if (showDamage.Count > 0) {
			int totalDamage = 0;
			for (int i = 0; i < showDamage.Count; ++i) {
				totalDamage += showDamage [i];
			}
			showDamage.Clear ();

			if (gameObject != null) {
				Vector3 pos = gameObject.transform.position;
				// A hero with no parent transform gets a larger offset than cards laid out under a
				// parent.
				if (cardType == CardTypeEnum.Hero && gameObject.transform.parent == null) {
					pos.x -= 21;
					pos.y += 1;
					pos.z += 27;
				} else {
					pos.x -= 10;
					pos.y += 1;
					pos.z += 14.5f;
				}

				GameObject dmg = (GameObject)GameObject.Instantiate ((UnityEngine.Object)Resources.Load ("HealNumber"), pos, gameObject.transform.rotation);
				dmg.transform.parent = gameObject.transform;

				SetNumber (dmg, totalDamage % 10);
				dmg.GetComponent<Renderer>().material.color = new Color (1, 0.0f, 0.0f);
				sTween.fadeTo (dmg, 2.0f, 0.0f, 0.0f);
				sTween.moveTo (dmg, 2, 0, dmg.transform.localPosition.x, dmg.transform.localPosition.y, -33.0f, sTween.EasingType.linear);
				sTween.scaleTo (dmg, 2.0f, 0.0f, 1.5f, 1.5f, 1.5f);

				if (game != null) {
					game.BlockInput (2.0f);
				}

				GameObject.Destroy (dmg, 2.0f);

				if (totalDamage >= 10) {
					if (cardType == CardTypeEnum.Hero && gameObject.transform.parent == null) {
						pos.x += 18;
					} else {
						pos.x += 8;
					}

					dmg = (GameObject)GameObject.Instantiate ((UnityEngine.Object)Resources.Load ("HealNumber"), pos, gameObject.transform.rotation);
					dmg.transform.parent = gameObject.transform;

					SetNumber (dmg, totalDamage / 10);
					dmg.GetComponent<Renderer>().material.color = new Color (1, 0.0f, 0.0f);
					sTween.fadeTo (dmg, 2.0f, 0.0f, 0.0f);
					sTween.moveTo (dmg, 2, 0, dmg.transform.localPosition.x, dmg.transform.localPosition.y, -33.0f, sTween.EasingType.linear);
					sTween.scaleTo (dmg, 2.0f, 0.0f, 1.5f, 1.5f, 1.5f);

					if (game != null) {
						game.BlockInput (2.0f);
					}

					GameObject.Destroy (dmg, 2.0f);
				}
			}
		}
	}

	/// <summary>
	/// Adds the card to the attachment list before positioning it, because the slide target depends
	/// on the new count: the third attachment moves to (0, -1.5, -10.5) under this card.
	/// </summary>
	public void AttachCard(QuasaRelCard card)
	{
		attachedCards.Add(card);

		if (card.gameObject != null) {
			GameObject cardObject = card.gameObject;
			cardObject.transform.parent = gameObject.transform;
			cardObject.transform.localScale = new Vector3 (1, 1, 1);

			sTween.moveTo (cardObject, 0.5f, 0, 0, -.5f * attachedCards.Count, -3.5f * attachedCards.Count);
			sTween.rotateTo (cardObject, 0.5f, 0, 0, 0, 0, 0);
		}

		// The back-link is set before OnCardAttached so the host's script sees a fully linked
		// attachment.
		card.attachedTo = this;

		cardScript.OnCardAttached ( card );
	}

	/// <summary>
	/// Spawns a named effect as a child of the card unless a child with that name already exists,
	/// so repeated calls do not stack copies.
	/// </summary>
	public void StartEffect(string effectName)
	{
		if (gameObject != null) {
			string objName = effectName;
			// The curse effect loads from a resource path containing a slash, but its child is
			// named without the folder, because Transform.Find treats a slash as a path separator
			// and would not find it.
			if (effectName == "sfx/CursePriest") {
				objName = "CursePriest";
			}

			Transform effect = gameObject.transform.Find (objName);
			if (effect == null) {
				Vector3 pos = gameObject.transform.position;
				pos.y += 0.1f;
				GameObject obj = (GameObject)GameObject.Instantiate ((UnityEngine.Object)Resources.Load (effectName), pos, gameObject.transform.localRotation);
				obj.transform.parent = gameObject.transform;
				obj.name = effectName;
				obj.transform.localRotation = cardObjectScript.cardFront.localRotation;
				obj.transform.localScale = cardObjectScript.cardFront.localScale;
				if (obj.name == "sfx/CursePriest") {
					obj.name = "CursePriest";
				}
				// This effect keeps the card's own orientation instead of the card front's
				// rotation.
				if (obj.name == "Distracted") {
					obj.transform.localRotation = Quaternion.identity;
				}
			}
		}
	}

	/// <summary>
	/// Uses the same name mapping as StartEffect so the child created there can be found and
	/// destroyed.
	/// </summary>
	public void StopEffect(string effectName)
	{
		if (gameObject != null) {
			if (effectName == "sfx/CursePriest") {
				effectName = "CursePriest";
			}
			Transform effect = gameObject.transform.Find (effectName);
			if (effect) {
				UnityEngine.Object.Destroy (effect.gameObject);
			}
		}
	}

	/// <summary>
	/// -1 means "use the current ownerSide" when reporting where detached cards came from.
	/// </summary>
	public void ResetCard(int sideBeforeGraveyard = -1)
	{
		ResetCard (true, (sideBeforeGraveyard == -1) ? ownerSide : sideBeforeGraveyard);
	}

	/// <summary>
	/// Returns the card to a fresh state: runs its killed hook, removes all status visuals and
	/// attachments, rebuilds it through SetCard and clears every turn and status flag.
	/// </summary>
	public void ResetCard(bool leavingPlay, int sideBeforeGraveyard)
	{
		// OnKilled runs whenever the card leaves play, and otherwise only when the card script
		// asks for it.
		if (leavingPlay || cardScript.CallKilledWhenNotLeavingPlay ()) { 
			OnKilled ();
		}

		// Leaving play counts as the artifact event for artifacts costing 4 or more, just as
		// casting one does in OnCast.
		if (leavingPlay && cardSubType == CardSubTypeEnum.Artifact && castCost >= 4) {
			GameModel.gameData.artifactAtLeast4ccEnteredOrLeftPlayThisTurn = true;
		}

		if (gameObject != null) {
			StopEffect ("Ice");
			StopEffect ("Flames");
			StopEffect ("Webs");
			StopEffect ("Poison");
			StopEffect ("sfx/CursePriest");
			StopEffect ("Stoned");
			StopEffect ("Distracted");
			StopEffect ("Stealth");
			StopEffect("Disabled");
		}

		// Attachments are removed before SetCard so their detach hooks still see this card with
		// its current stats.
		RemoveAttachCards (sideBeforeGraveyard);

		keywords = KeywordAbilities.None;
		SetCard (cardNumber, cardSet, cardFlag, ownerSide);
		isCanAttack = true;
		isCanDefend = true;
		frozenCountdown = 0;
		webbedCountdown = 0;
		stonedCountdown = 0;
		disabledCountdown = 0;
		distractedCountdown = 0;
		isOnFire = false;
		isPoisoned = false;
		isCrippled = false;
		summonedAlready = false;
		attachedTo = null;
		canGainBonus = true;
		justSummoned = true;
		attackedDirectlyThisTurn = false;
		exileWhenMovedToGraveyard = false;
		revived = false;
		revivedBy = null;
		revivedAtEndOfTurnBeforeReadying = false;
		// Drops all queued delayed damage; Update guards against this list being swapped during
		// its loop.
		pendingDamage = new List<DamageInfo> ();
		attackCount = 0;
		// Exhaustion setters go through their methods so the exhausted tint on the card is
		// refreshed.
		SetFullyExhausted(false);
		SetAbilityExhausted(false);
		SetNeverBeenReadied (false);
		GameModel.OnCardReset (this);
		GameModel.RefreshStatus ();
	}

	/// <summary>
	/// When the card that set this card on fire or poisoned it is destroyed, the source becomes
	/// that card's hero, so later burn or poison damage is still credited to a side.
	/// </summary>
	public void RemoveDOTSource(QuasaRelCard destroyedSource)
	{
		if (fireSource == destroyedSource) {
			fireSource = GameModel.GetHero (fireSource);
		}
		if (poisonSource == destroyedSource) {
			poisonSource = GameModel.GetHero (poisonSource);
		}
	}

    public static QuasaRelCard destroying;
	/// <summary>
	/// Moves the card out of play: notifies the model, records kill statistics for allies, sends
	/// the card to the graveyard or removes it, resets it, handles any revival, then re-enters the
	/// current game state.
	/// </summary>
	public void DestroyCard()
	{
		// The type is captured first because ResetCard below rebuilds the card and can change
		// cardType.
		CardTypeEnum origCardType = cardType;
		bool resetNeeded = false;

		GameModel.OnDestroyed (this);

		if (destroying == this) {
			Debug.Log ("***** Attempting to re-destroy card " + cardNumber + " set " + cardSet + "");
		} else {
			destroying = this;
			resetNeeded = true;
		}
		destroying = null;

		// For a destroyed ally, every hero and ally that it was burning or poisoning is re-pointed
		// to its hero before it leaves.
		if (origCardType == CardTypeEnum.Ally) {
			if (GameModel.GetHero () != null) {
				GameModel.GetHero ().RemoveDOTSource (this);
			}
			if (GameModel.GetEnemyHero () != null) {
				GameModel.GetEnemyHero ().RemoveDOTSource (this);
			}
			for (int i = 0; i < GameModel.AlliesCount(); ++i) {
				GameModel.GetAlly (i).RemoveDOTSource (this);
			}
			for (int i = 0; i < GameModel.EnemyAlliesCount(); ++i) {
				GameModel.GetEnemyAlly (i).RemoveDOTSource (this);
			}
			// Allies killed with the end-of-turn keyword do not count toward the "killed this
			// turn" flags; "opposing" is judged against the side whose turn it is.
			if ((keywords & KeywordAbilities.WasKilledAtEndOfTurn) == 0) {
				GameModel.gameData.allyWasKilledThisTurn = true;
				if (ownerSide != GameModel.CurSide()) {
					GameModel.gameData.opposingAllyWasKilledThisTurn = true;
					if (cardSubType == CardSubTypeEnum.Valnotec) {
						GameModel.gameData.opposingValnotecAllyWasKilledThisTurn = true;
					} else if (cardSubType == CardSubTypeEnum.TwilightTribe) {
						GameModel.gameData.opposingTwilightAllyWasKilledThisTurn = true;
					}
				}
			}
		}

		int originalOwner = ownerSide;

		// Card numbers 0 and -1 are resource placeholders: they are removed from the model and
		// their object destroyed after one second instead of going to a graveyard.
		if (cardNumber == 0 || cardNumber == -1) {
			GameModel.RemoveResource (this);

			if (gameObject != null) {
				UnityEngine.Object.Destroy (gameObject, 1.0f);
			}
		} else if ((cardSet != CardSet.Prophecies) || (cardNumber != 52) || !GameModel.RemovedContains (this)) {
			GameModel.AddGraveyard (this);
		}

        // Revival data is saved before ResetCard, which clears revived, revivedBy and
        // revivedAtEndOfTurnBeforeReadying.
        bool revivedHere = revived;
        QuasaRelCard revivedByHere = revivedBy;
        bool revivedAtEOT = revivedAtEndOfTurnBeforeReadying;

        // Taken before the reset: when the flag is still unset and the card began this call as an
        // ally but is now an item, the flag ResetCard may raise for a leaving artifact is cleared
        // again below.
        bool decreasedArtifactCount = !GameModel.gameData.artifactAtLeast4ccEnteredOrLeftPlayThisTurn && origCardType == CardTypeEnum.Ally && cardType == CardTypeEnum.Item;


        if (resetNeeded) {
			ResetCard (originalOwner);
		}

		if (decreasedArtifactCount) {
			GameModel.gameData.artifactAtLeast4ccEnteredOrLeftPlayThisTurn = false;
		}

		// A revived card comes back marked as already summoned and never readied; combat is
		// aborted unless an item revived itself.
		if (revivedHere) {
			summonedAlready = true;
			if (origCardType != CardTypeEnum.Item || revivedByHere != this) {
				GameModel.gameData.abortCombat = true;
			}
			SetNeverBeenReadied (true);
			cardScript.OnRevived ();
			if (this == GameModel.gameData.attacker && GameModel.gameData.inCombat) {
				GameModel.gameData.attackerWasRevivedInCombat = true;
			}
			if (revivedByHere != null) {
				// Specific revivers add effects: Crystals 39 gives +2 to maximum health and base
				// attack (a 3-health, 2-attack ally returns at 5 and 4); Fates 180 sets it on fire
				// with the reviver's hero as source; Lands 23 swaps in the base SpecificCard,
				// clears keywords and makes it Undead.
				if (origCardType == CardTypeEnum.Ally && revivedByHere.cardNumber == 39 && revivedByHere.cardSet == CardSet.Crystals) {
					maxHealth += 2;
					baseHealth = maxHealth;
					SetHealth (maxHealth);
					baseAttack += 2;
					UpdateAttack ();
					UpdateHealth ();
				}
				else if (origCardType == CardTypeEnum.Ally && revivedByHere.cardNumber == 180 && revivedByHere.cardSet == CardSet.Fates) {
					SetOnFire (GameModel.GetHero (revivedByHere));
				}
				else if (origCardType == CardTypeEnum.Ally && revivedByHere.cardNumber == 23 && revivedByHere.cardSet == CardSet.Lands) {
					cardScript = new SpecificCard ();
					cardScript.parent = this;
                    keywords = KeywordAbilities.None;
					cardSubType = CardSubTypeEnum.Undead;
				} 
				// A revival at end of turn readies the card at once so it can act on the next
				// turn.
				if (revivedAtEOT) {
					MakeReadied ();
					justSummoned = false;
					summonedAlready = true;
				}
			}
		}
		// Discard, draw and sacrifice states are re-entered so they continue with the changed
		// board; any other state goes back to the action state.
		if (GameModel.CurGameState () == GameState.GameStateType.discard ||
			GameModel.CurGameState () == GameState.GameStateType.draw ||
		    GameModel.CurGameState () == GameState.GameStateType.sacrifice) {
			GameModel.GameStateActivate (GameModel.CurGameState ());
			if (GameModel.CurSide () == 0) {
				CameraControl.MoveCamera (CameraControl.CameraPosition.Player);
			}
		} else {
			GameModel.GameStateActivate (GameState.GameStateType.action);
		}

		GameModel.RefreshStatus ();

	}

	/// <summary>
	/// Detaches every attached card, last first, and recomputes health and attack since attachments
	/// can change both.
	/// </summary>
	public void RemoveAttachCards(int sideBeforeGraveyard = -1)
	{
		if (sideBeforeGraveyard == -1) {
			sideBeforeGraveyard = ownerSide;
		}

		while (attachedCards.Count > 0) {
			QuasaRelCard card = attachedCards [attachedCards.Count - 1];
			int attachedOriginalOwner = card.ownerSide;


			card.cardScript.Detatch (false, true);
			attachedCards.Remove (card);
			// Side information is packed into one int as side + 4 × attachment's owner, e.g. host
			// side 1 with an attachment owned by side 1 gives 5.
			GameModel.OnCardDetached (this, card, false, sideBeforeGraveyard + (attachedOriginalOwner * 4));
		}
		UpdateHealth ();
		UpdateAttack ();
	}

	/// <summary>
	/// Detaches one card and slides the rest up so index i sits in stack slot i + 1, matching the
	/// positions AttachCard uses.
	/// </summary>
	public void RemoveAttachedCard(QuasaRelCard card, bool dontKill = false)
	{
		int attachedOriginalOwner = card.ownerSide;
		card.cardScript.Detatch (dontKill, false);
		attachedCards.Remove (card);
		GameModel.OnCardDetached (this, card, dontKill, ownerSide + (attachedOriginalOwner * 4));

		for (int i = 0; i < attachedCards.Count; ++i) {
			if (attachedCards [i].gameObject != null) {
				sTween.moveTo (attachedCards [i].gameObject, 0.5f, 0, 0, -.5f * (i + 1), -3.5f * (i + 1));
			}
		}

		UpdateHealth ();
		UpdateAttack ();
	}

	/// <summary>
	/// Also resets the outline colour to "auto" when unhighlighting; isHighlighted is set even for
	/// a card with no object, because Update reads it.
	/// </summary>
	public void HighlightCard(bool shouldHighlight)
	{
		if (gameObject != null) {
			if (!shouldHighlight) {
				SetHighlightColor ("auto");
			}
			Transform outline = gameObject.transform.Find ("outline");
			if (outline) {
				outline.gameObject.SetActive (shouldHighlight);
				ActivateEnergyFragments (GetEnergyFragmentsName (), shouldHighlight);
			}
		}

		isHighlighted = shouldHighlight;
	}

	/// <summary>
	/// Picks the larger particle set for cards scaled above 1.2 and up to 1.7 on x; the card must
	/// have a game object.
	/// </summary>
	public string GetEnergyFragmentsName () 
	{
		if (gameObject.transform.localScale.x > 1.2f && gameObject.transform.localScale.x <= 1.7f) {
			return "energyFragments1_7";
		}
		return "energyFragments";
	}

	/// <summary>
	/// Only the named particle set can be active; every other child of "particles" is switched off,
	/// and the chosen set's particles are cleared so old particles do not linger.
	/// </summary>
	public void ActivateEnergyFragments (string energyFragmentsName, bool shouldHighlight)
	{
		GameObject particlesHolder = gameObject.transform.FindChild ("particles").gameObject;

		foreach (Transform child in particlesHolder.transform) {
			if (child.name.Equals (energyFragmentsName)) {
				child.gameObject.SetActive (shouldHighlight);
				foreach (Transform i in child) {
					i.GetComponent<ParticleSystem>().Clear ();
				}
			} else {
				child.gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Packs set and flag into the number, e.g. Lands 5 with Alt gives 32005, then delegates to
	/// SetCard(int, int).
	/// </summary>
	public void SetCard(int cardNo, CardSet aCardSet, CardFlag aCardFlag, int side)
	{
		if (aCardSet == CardSet.Prophecies) {
			cardNo += 10000;
		} else if (aCardSet == CardSet.Fates) {
			cardNo += 20000;
		} else if (aCardSet == CardSet.Lands) {
			cardNo += 30000;
		} else if (aCardSet == CardSet.Sleeves) {
			cardNo += 510000;
		} else if (aCardSet == CardSet.Playmat) {
			cardNo += 540000;
		}

		if ((aCardFlag & CardFlag.Foil) == CardFlag.Foil) {
			cardNo += 1000;
		}

		if ((aCardFlag & CardFlag.Alt) == CardFlag.Alt) {
			cardNo += 2000;
		}
		SetCard (cardNo, side);
	}

	/// <summary>
	/// Sets the owner, fills the one-time originals, rebuilds the card and renames its object by
	/// side.
	/// </summary>
	public void SetCard(int cardNo, int side)
	{
		ownerSide = side;
		if (originalOwner == -1) {
			originalOwner = ownerSide;
		}
		if (originalCardNumber == -1) {
			originalCardNumber = cardNo;
		}
		SetCard (cardNo);

		if (gameObject != null) {
			if (side == 0) {
				gameObject.name = "Player card " + cardNo;
			} else {
				gameObject.name = "Enemy card " + cardNo;
			}
		}
	}

	/// <summary>
	/// Core rebuild from a packed number: resolves the card script, resets stats to defaults,
	/// chooses textures, lets the script's Init define the card, then snapshots the result as the
	/// card's originals.
	/// </summary>
	private void SetCard(int cardNo)
	{
        // Outside the scene named "gameplay" (any case) stats are kept in the plain fields instead
        // of the data store.
        if (SceneManager.GetActiveScene().name.ToLower() != "gameplay") {
            data.enabled = false;
        }

		CardNumberInfo cardInfo = GetCardInfo (cardNo);

		cardFlag = cardInfo.cardFlag;
		cardSet = cardInfo.cardSet;
		cardNo = cardInfo.cardNumber;

		attackType = AttackTypeEnum.Sword;
		cardName = string.Empty;

		// Builds the class name looked up in CardRegistry, e.g. Prophecies 205 becomes "se005",
		// Prophecies 12 "ex012", Lands 305 "sf005", Lands 7 "ll007"; a missing class or a negative
		// number falls back to the base SpecificCard.
		string cardClassName = string.Format("se{0:000}", cardNo);
		if (cardNo < 0) {
			cardScript = new SpecificCard();
		} else {
			if (cardSet == CardSet.Crystals) {
				cardClassName = string.Format("se{0:000}", cardNo);
			} else if (cardSet == CardSet.Prophecies) {
                if (cardNo > 200) {
				    cardClassName = string.Format("se{0:000}", (cardNo - 200));
                } else {
				    cardClassName = string.Format("ex{0:000}", cardNo);
                }
			} else if (cardSet == CardSet.Fates) {
				cardClassName = string.Format("sf{0:000}", cardNo);
			} else if (cardSet == CardSet.Lands) {
				if (cardNo > 300) {
					cardClassName = string.Format("sf{0:000}", (cardNo - 300));
				} else {
					cardClassName = string.Format("ll{0:000}", cardNo);
				}
			}

			Type castType = CardRegistry.Find (cardClassName);
			if (castType == null) {
				cardScript = new SpecificCard ();
			}
			else {
				cardScript = (SpecificCard)Activator.CreateInstance (castType);
			}
		}
		// The script needs its parent set before Init below reads or writes this card's stats.
		cardScript.parent = this;
		isDying = false;
		isPlayedFaceDown = false;
		deathDelay = 0.0f;
		cardNumber = cardNo;
		// Default stats before Init; a script that sets none leaves a card with cost 100 and no
		// health or attack.
		castCost = 100;
		maxHealth = 0;
		curHealth = 0;
		attack = 0;
		durability = 0;
		cardSubType = CardSubTypeEnum.None;

		if (gameObject && cardFront == null) {
			cardFront = cardObjectScript.cardFront;
		}
		if (gameObject && cardBack == null) {
			cardBack = cardObjectScript.cardBack;
		}
		if (gameObject && cardFoil == null) {
			cardFoil = cardObjectScript.foil;
		}
		if (cardFoil) {
			cardFoil.gameObject.SetActive (false);
		}

		// Numbers 0 and -1 are resource cards with a high cost that show the card back material on
		// their front.
		if (cardNo == -1 || cardNo == 0) {
			castCost = 999;
			maxHealth = 0;
			cardType = CardTypeEnum.Resource;
			cardSubType = CardSubTypeEnum.None;
			if (gameObject != null) {
				cardFront.GetComponent<Renderer> ().sharedMaterial = cardBack.GetComponent<Renderer> ().sharedMaterial;
			}
		} else {
			string altAddition = string.Empty;

			if ((cardFlag & CardFlag.Alt) == CardFlag.Alt) {
				altAddition = "b";
			}

			string frontName;
			if (gameObject != null) {
				cardObjectScript.delayedLoadTextureScript.ResetTextures ();
				// Only a flag of exactly Foil takes the foil branch, which loads a front and a
				// foil mask texture, e.g. Fates 12 gives "sf012f" and "sf012fm"; the names use the
				// already decoded cardNumber.
				if (cardFlag == CardFlag.Foil) {
					cardFoil.gameObject.SetActive (true);

					string foilName;

					if (cardSet == CardSet.Crystals) {
						frontName = string.Format ("se{0:000}" + altAddition + "f", cardNumber);
						foilName = string.Format ("se{0:000}" + altAddition + "fm", cardNumber);
					} else if (cardSet == CardSet.Fates) {
						frontName = string.Format ("sf{0:000}" + altAddition + "f", cardNumber);
						foilName = string.Format ("sf{0:000}" + altAddition + "fm", cardNumber);
					} else if (cardSet == CardSet.Lands) {
						frontName = string.Format ("ll{0:000}" + altAddition + "f", cardNumber);
						foilName = string.Format ("ll{0:000}" + altAddition + "fm", cardNumber);
					} else {
						frontName = string.Format ("ex{0:000}" + altAddition + "f", cardNumber);
						foilName = string.Format ("ex{0:000}" + altAddition + "fm", cardNumber);
					}
					cardObjectScript.delayedLoadTextureScript.RegisterTexture (cardFront.gameObject, frontName,
						cardFoil.gameObject, foilName);
				} else {
					if (cardSet == CardSet.Crystals) {
						frontName = string.Format ("se{0:000}" + altAddition, cardNumber);
					} else if (cardSet == CardSet.Fates) {
						frontName = string.Format ("sf{0:000}" + altAddition, cardNumber);
					} else if (cardSet == CardSet.Lands) {
						frontName = string.Format ("ll{0:000}" + altAddition, cardNumber);
					} else {
						frontName = string.Format ("ex{0:000}" + altAddition, cardNumber);
					}
                    // Card 300 in Crystals has no front texture of its own and shows the card
                    // back.
                    if (frontName == "se300") {
                        frontName = "back000";
                    }
					cardObjectScript.delayedLoadTextureScript.RegisterTexture (cardFront.gameObject, frontName,
						null, null);
				}
			}

			if (cardNo == 0) {
				cardType = CardTypeEnum.Resource;
				cardSubType = CardSubTypeEnum.None;
			} else if (cardSet == CardSet.Crystals) {
				if (cardNo <= 20 || cardNo == 300) {
					cardType = CardTypeEnum.Hero;
				} else if (cardNo <= 60) {
					cardType = CardTypeEnum.Ally;
				} else if (cardNo <= 160) {
					cardType = CardTypeEnum.Ability;
				} else if (cardNo <= 180) {
					cardType = CardTypeEnum.Item;
					cardSubType =  CardSubTypeEnum.Armor;
				} else {
					cardType = CardTypeEnum.Item;
					cardSubType =  CardSubTypeEnum.Weapon;
				}
			}
		}
		keywords = KeywordAbilities.None;
		usesDurability = false;
		usableByAnyone = false;
		usesShadowEnergy = false;

		// Init runs after all defaults are in place so anything the card script sets overrides
		// them.
		cardScript.Init ();
		cardScript.ClearTargets ();

		// The values left by Init become the base and original stats that UpdateAttack,
		// UpdateHealth and the attack colour compare against.
		baseAttack = attack;
		originalAttack = attack;
		originalAttackType = attackType;
		originalCardType = cardType;
		baseHealth = maxHealth;
		originalHealth = maxHealth;
		SetHealth (maxHealth);
		SetAttack (attack);
		SetAbilityExhausted (false);
		SetFullyExhausted (false);
		SetNeverBeenReadied (false);

		hasNoAbilities = false;

		HighlightCard (false);

		UpdateDurability ();

		SetDefense (defense);
	}

	/// <summary>
	/// Strips the sleeve offset to get the back texture, e.g. 510003 loads "back003"; a missing
	/// texture is only logged.
	/// </summary>
	public void SetCardBack(int number)
	{
		if (number >= 510000) {
			number -= 510000;
		}
		string filename = string.Format ("back{0:000}", number);

		CoroutineManager.CoroutineInfo cardBackInfo = AssetBundleManager.LoadTextureForObjectAsync (cardBack.gameObject, filename);
		if (cardBackInfo == null) {
			Debug.Log ("Error: Card back not found: " + filename);
		}
	}

	/// <summary>
	/// Caps health at 40 except for card number 300, stores it and shows the number, hiding the
	/// display for cards with no maximum health.
	/// </summary>
	public void SetHealth(int health)
	{
        if (health > 40 && cardNumber != 300) {
			health = 40;
		}
		curHealth = health;
		if (gameObject != null) {
			Transform healthObj = gameObject.transform.Find("health");
			if (healthObj) {
				if (maxHealth == 0) {
					healthObj.gameObject.SetActive(false);
				} else {
					healthObj.gameObject.SetActive(true);
					healthObj.GetComponent<Renderer> ().material.mainTexture = BasicCard.GetTextureForNumber (curHealth);
				}
			}
		}
	}

	/// <summary>
	/// Only armor, weapons and cards with a real durability count lose durability; the loss comes
	/// from GetDurabilityLoss and can be more than 1.
	/// </summary>
	public void DecreaseDurability()
	{
		if (cardSubType != CardSubTypeEnum.Armor && cardSubType != CardSubTypeEnum.Weapon && !HasActualDurability ()) {
			return;
		}
		int dloss = GetDurabilityLoss ();
		durability -= dloss;
		UpdateDurability (true);
	}

	/// <summary>
	/// Destroys items whose durability reaches 0 and shows durability: on the attack slot for
	/// armor, on the health slot for other items; values above 40 hide the number.
	/// </summary>
	public void UpdateDurability(bool confirmedDurability = false)
	{
		if (cardType != CardTypeEnum.Item) {
			return;
		}
		if (confirmedDurability == false && cardSubType != CardSubTypeEnum.Armor && cardSubType != CardSubTypeEnum.Weapon && !HasActualDurability()) {
			return;
		}

		// 99 damage destroys the item, because items and abilities are removed on any damage in
		// _DoDamage; with a game object it is queued 0.1 seconds so it passes through Update.
		if (durability <= 0) {
			durability = 0;
			if (gameObject != null) {
				Damage(99, 0.1f);
			} else {
				Damage(99);
			}
		}

		if (gameObject == null) {
			return;
		}
		if (cardSubType == CardSubTypeEnum.Armor) {
			Transform attackObj = gameObject.transform.Find("attack");
			if (attackObj) {
				if (durability > 40) {
					attackObj.gameObject.SetActive(false);
				} else {
					attackObj.gameObject.SetActive(true);
					attackObj.GetComponent<Renderer> ().material.mainTexture = BasicCard.GetTextureForNumber (durability);
				}
			}
		} else {
			Transform healthObj = gameObject.transform.Find("health");
			if (healthObj) {
				if (durability > 40) {
					healthObj.gameObject.SetActive(false);
				} else {
					healthObj.gameObject.SetActive(true);
					healthObj.GetComponent<Renderer> ().material.mainTexture = BasicCard.GetTextureForNumber (durability);
				}
			}
		}
	}

	/// <summary>
	/// Clamps attack at 0 and 40 and shows it, green above originalAttack, red below, white when
	/// equal.
	/// </summary>
	private void SetAttack(int newAttack)
	{
		attack = newAttack;
		if (attack < 0) {
			attack = 0;
		}

		// A hero with shadow energy keeps its value without the cap and without a display update,
		// because SetShadowEnergy shows the energy on the same attack slot.
		if (cardType == CardTypeEnum.Hero && shadowEnergy > 0) {
			return;
		}

        if (attack > 40) {
			attack = 40;
		}

		if (gameObject != null) {
			Transform attackObj = gameObject.transform.Find ("attack");
			if (attackObj) {
				// Armor uses the attack slot for durability, so its attack is never drawn;
				// non-ally, non-weapon cards with no attack hide the number.
				if (cardSubType != CardSubTypeEnum.Armor) {
					if (attack <= 0 && cardType != CardTypeEnum.Ally && cardSubType != CardSubTypeEnum.Weapon) {
						attackObj.gameObject.SetActive (false);
					} else {
						int tmpAttack = attack;
						if (tmpAttack < 0) {
							tmpAttack = 0;
						}
						attackObj.gameObject.SetActive (true);
						attackObj.GetComponent<Renderer> ().material.mainTexture = BasicCard.GetTextureForNumber (tmpAttack);

						if (attack > originalAttack) {
							attackObj.GetComponent<Renderer> ().material.color = new Color (0.6f, 1.0f, 0.6f);
						} else if (attack < originalAttack) {
							attackObj.GetComponent<Renderer> ().material.color = new Color (1.0f, 0.6f, 0.6f);
						} else {
							attackObj.GetComponent<Renderer> ().material.color = new Color (1, 1, 1);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Defense applies only to armor and is shown on the health slot, hidden above 40.
	/// </summary>
	public void SetDefense(int newDefense)
	{
		if (cardSubType != CardSubTypeEnum.Armor) {
			return;
		}
		defense = newDefense;
		if (gameObject == null) {
			return;
		}
		if (cardSubType == CardSubTypeEnum.Armor) {
			Transform healthObj = gameObject.transform.Find ("health");
			if (healthObj) {
				if (defense > 40) {
					healthObj.gameObject.SetActive (false);
				} else {
					healthObj.gameObject.SetActive (true);
					healthObj.GetComponent<Renderer> ().material.mainTexture = BasicCard.GetTextureForNumber (defense);
				}
			}
		}
	}

	/// <summary>
	/// Only heroes hold shadow energy; it is clamped to 0–10 and drives both the energy texture
	/// ("cards/energy/energy" + value) and the number on the attack slot.
	/// </summary>
	public void SetShadowEnergy(int newEnergy)
	{
		if (cardType != CardTypeEnum.Hero) {
			return;
		}

		int origEnergy = shadowEnergy;

		shadowEnergy = newEnergy;
		if (shadowEnergy < 0) {
			shadowEnergy = 0;
		}
		if (shadowEnergy > 10) {
			shadowEnergy = 10;
		}
		if (gameObject != null) {
			Transform energyObj = gameObject.transform.Find ("ShadowEnergy");
			if (energyObj) {
				if (shadowEnergy == 0) {
					energyObj.gameObject.SetActive (false);
				} else {
					energyObj.gameObject.SetActive (true);
					string energyFilename = "cards/energy/energy" + shadowEnergy;
					Texture energyTexture = (Texture)Resources.Load (energyFilename);
					energyObj.GetComponent<Renderer> ().material.mainTexture = energyTexture;
				}
			}
			energyObj = gameObject.transform.Find ("attack");
			if (energyObj) {
				energyObj.GetComponent<Renderer> ().material.mainTexture = BasicCard.GetTextureForNumber (shadowEnergy);
			}
		}

		// The gain hook fires only on a net increase after clamping, so setting 12 on a hero
		// already at 10 fires nothing.
		if (shadowEnergy > origEnergy) {
			GameModel.OnGainedShadowEnergy (this);
		}
	}

	/// <summary>
	/// Asks this card's script, then each attached card's script, then the active location whether
	/// the sustain cost is paid; the cascade into attached cards' own sustain costs runs only when
	/// every one of those returned true.
	/// </summary>
	public void PaySustainCosts()
	{
		bool shouldKill = true;
		if (!cardScript.PaySustainCost(this)) {
			shouldKill = false;
		}
		if (shouldKill) {
			for (int i = 0; i < attachedCards.Count; ++i) {
				if (!attachedCards [i].cardScript.PaySustainCost (this)) {
					shouldKill = false;
					break;
				}
			}
		}

		if (shouldKill && GameModel.LocationsCount () > 0) {
			if (!GameModel.GetActiveLocation ().cardScript.PaySustainCost (this)) {
				shouldKill = false;
			}
		}
		if (shouldKill) {
			for (int i = 0; i < attachedCards.Count; ++i) {
				attachedCards [i].PaySustainCosts ();
			}
		}
	}

	/// <summary>
	/// Heroes keep their ability exhaustion through readying; other cards get their ability back.
	/// </summary>
	public void MakeReadied()
	{
		SetNeverBeenReadied (false);
		SetFullyExhausted (false);
		attackedDirectlyThisTurn = false;
		if (cardType != CardTypeEnum.Hero) {
			isAbilityExhausted = false;
		}
	}

	/// <summary>
	/// Fully exhausted cards always count; never-readied cards also count unless they were just
	/// summoned this turn, are not yet marked summonedAlready, and have haste.
	/// </summary>
	public bool isEffectivelyExhausted()
	{
		if (isFullyExhausted) {
			return true;
		}
		if (!neverBeenReadied) {
			return false;
		}
		if (summonedAlready || !justSummoned || !GameModel.CheckHasHaste (this)) {
			return true;
		}

		return false;
	}

	public void SetNeverBeenReadied(bool neverBeen)
	{
		neverBeenReadied = neverBeen;
		ShowEffectivelyExhausted ();
	}

	public void SetFullyExhausted(bool exhausted)
	{
		isFullyExhausted = exhausted;
		ShowEffectivelyExhausted ();
	}

	/// <summary>
	/// Tints the card front and energy bluish while effectively exhausted and hides the
	/// ability-exhausted markers; otherwise restores white on the front and every stat number.
	/// </summary>
	public void ShowEffectivelyExhausted()
	{
		if (gameObject != null) {
			Transform front = cardFront;
			if (front) {
				if (isEffectivelyExhausted ()) {
					front.GetComponent<Renderer> ().material.color = new Color (0.3137255f, 0.3137255f, 0.627451f);
					front = gameObject.transform.Find ("ShadowEnergy");
					if (front) {
						front.GetComponent<Renderer> ().material.color = new Color (0.3137255f, 0.3137255f, 0.7058824f);
					}
					if (isAbilityExhausted) {
						front = gameObject.transform.Find ("AbilityExhausted");
						if (front) {
							front.gameObject.SetActive (false);
						}
						front = gameObject.transform.Find ("AbilityExhaustedFull");
						if (front) {
							front.gameObject.SetActive (false);
						}
					}
				} else {
					front.GetComponent<Renderer> ().material.color = new Color (1, 1, 1);
					front = gameObject.transform.Find ("health");
					if (front) {
						front.GetComponent<Renderer> ().material.color = new Color (1, 1, 1);
					}
					front = gameObject.transform.Find ("attack");
					if (front) {
						front.GetComponent<Renderer> ().material.color = new Color (1, 1, 1);
					}
					front = gameObject.transform.Find ("ShadowEnergy");
					if (front) {
						front.GetComponent<Renderer> ().material.color = new Color (1, 1, 1);
					}
				}
			}
		}
	}

	/// <summary>
	/// Locations have no separate ability exhaustion, so the flag maps to full exhaustion. The
	/// ability marker is shown only when the card is not already effectively exhausted, since that
	/// state dims the whole card.
	/// </summary>
	public void SetAbilityExhausted(bool exhausted)
	{
		if (cardType == CardTypeEnum.Location) {
			SetFullyExhausted (exhausted);
			return;
		}
		isAbilityExhausted = exhausted;
		if (gameObject != null) {
			Transform obj;
			string name = "AbilityExhaustedFull";
			if (!isEffectivelyExhausted ()) {
				obj = gameObject.transform.Find (name);
				if (obj) {
					obj.gameObject.SetActive (exhausted);
				}
			} else {
				obj = gameObject.transform.Find (name);
				if (obj) {
					obj.gameObject.SetActive (false);
				}
			}

		}
	}

	/// <summary>
	/// Returns the texture offset of a cell in a 4×4 sprite sheet: digits 0–9 fill the sheet row by
	/// row from the top, e.g. 6 gives (0.5, 0.5); keys 47 and 120 take the last two cells of the
	/// third row, and any other value gets (0, 0).
	/// </summary>
	public static Vector2 GetNumberOffset(int number)
	{
		Vector2 ret = new Vector2 ();
		if (number == 0) {
			ret.x = 0.0f / 4.0f;
			ret.y = 3.0f / 4.0f;
		} else if (number == 1) {
			ret.x = 1.0f / 4.0f;
			ret.y = 3.0f / 4.0f;
		} else if (number == 2) {
			ret.x = 2.0f / 4.0f;
			ret.y = 3.0f / 4.0f;
		} else if (number == 3) {
			ret.x = 3.0f / 4.0f;
			ret.y = 3.0f / 4.0f;

		} else if (number == 4) {
			ret.x = 0.0f / 4.0f;
			ret.y = 2.0f / 4.0f;
		} else if (number == 5) {
			ret.x = 1.0f / 4.0f;
			ret.y = 2.0f / 4.0f;
		} else if (number == 6) {
			ret.x = 2.0f / 4.0f;
			ret.y = 2.0f / 4.0f;
		} else if (number == 7) {
			ret.x = 3.0f / 4.0f;
			ret.y = 2.0f / 4.0f;

		} else if (number == 8) {
			ret.x = 0.0f / 4.0f;
			ret.y = 1.0f / 4.0f;
		} else if (number == 9) {
			ret.x = 1.0f / 4.0f;
			ret.y = 1.0f / 4.0f;
		} else if (number == 47) {
			ret.x = 2.0f / 4.0f;
			ret.y = 1.0f / 4.0f;
		} else if (number == 120) {
			ret.x = 3.0f / 4.0f;
			ret.y = 1.0f / 4.0f;
		}

		return ret;
	}

	/// <summary>
	/// Points the object's main texture at the cell for number, so callers must split multi-digit
	/// values into single digits.
	/// </summary>
	public static void SetNumber(GameObject obj, int number)
	{
		Vector2 numberOffset = GetNumberOffset (number);
		obj.GetComponent<Renderer> ().material.SetTextureOffset ( "_MainTex", numberOffset);
	}

	/// <summary>
	/// Every Damage overload funnels into the six-argument form with no attacker, non-combat,
	/// reducible Sword damage unless told otherwise.
	/// </summary>
	public void Damage(int damage)
	{
		Damage (damage, 0.0f, (QuasaRelCard) null, false, false, AttackTypeEnum.Sword);
	}

	public void Damage(int damage, float delay)
	{
		Damage (damage, delay, (QuasaRelCard) null, false, false, AttackTypeEnum.Sword);
	}

	public void Damage(int damage, float delay = 0, QuasaRelCard attacker = null)
	{
		Damage (damage, delay, attacker, false, false, AttackTypeEnum.Sword);
	}

	public void Damage(int damage, float delay, QuasaRelCard attacker, bool isCombatDamage, bool isCantBeReduced)
	{
		Damage (damage, delay, attacker, isCombatDamage, isCantBeReduced, AttackTypeEnum.Sword);
	}

	/// <summary>
	/// Filters damage before applying it: global reduction, then full prevention by any
	/// CanBeDamaged veto, then it is either applied now or queued with a delay.
	/// </summary>
	public void Damage(int damage, float delay, QuasaRelCard attacker, bool isCombatDamage, bool isCantBeReduced, AttackTypeEnum damageType)
	{
		// Without a game (simulation) there is no frame loop to count delays down, so damage is
		// applied at once.
		if (game == null) {
			delay = 0;
		}
		if (damage > 0) {
			int reducedDamage = GameModel.GetDamageReduction (this, damage, attacker, isCombatDamage, isCantBeReduced, damageType);

			damage -= reducedDamage;
			if (damage < 0) {
				damage = 0;
			}
		}

		// Empty-deck damage is never prevented, and an attached card that forbids all reduction
		// also stops prevention.
		if (damageType != AttackTypeEnum.EmptyDeck && !CanBeDamaged (isCantBeReduced) && damage > 0 && !CannotReduceAnyDamageAtAll()) {
			// Invulnerable, Shield, Sentinel, Pacifism
			damage = 0;
		}

		// A dying ally ignores further positive damage; items and abilities have no health and are
		// handled in _DoDamage.
		if (damage > 0 && curHealth == 0 && cardType == CardTypeEnum.Ally) {
			// already dying ally
			// abilities and items are destroyed when they take damage, so they can take more
			return;
		}

		DamageInfo di = new DamageInfo ();
		di.damage = damage;
		di.delay = delay;
		di.source = attacker;
		di.isCombatDamage = isCombatDamage;
		di.isCantBeReduced = isCantBeReduced;
		di.damageType = damageType;

		if (game != null) {
			game.PauseControllers (delay + 1.0f);
		}

		// A delay of exactly 0 applies at once; any other delay goes to pendingDamage for Update.
		if (delay == 0) {
			_DoDamage (di);
		} else {
			pendingDamage.Add (di);
		}
	}

	/// <summary>
	/// Only items and abilities report dying here; allies and heroes always give false.
	/// </summary>
	public bool isThisItemOrAbilityDying() {
		if (cardType == CardTypeEnum.Ally || cardType == CardTypeEnum.Hero) {
			return false;
		}
		return isDying;
	}

	/// <summary>
	/// Applies one damage record: heals on negative values, destroys items and abilities on any
	/// hit, and otherwise lowers health, records statistics and fires on-damage card effects.
	/// </summary>
	private void _DoDamage(DamageInfo di)
	{
		int damage = di.damage;

		if (damage < 0) {
			// throughout the app a positive value means damage, a negative means heal, don't get confused

			// if we are going to heal then we need to call this here so damage prevention has a chance to act first, also it keeps this simpler
			// because we know there is a health to call heal with
			Heal (-damage, di.source);
			return;
		}

		// Items and abilities are removed by any positive damage, unless the model says they
		// cannot be destroyed and they still have durability.
		if (cardType != CardTypeEnum.Ally && cardType != CardTypeEnum.Hero && damage > 0) {
			// Items and Abilities can only have one damage dealt to them.
			// This should mirror CardObject.doTouchCheck.
			if (!GameModel.CheckCanItemBeDestroyed (this) && durability > 0) {
				return;
			}
            isDying = true;
			if (attachedTo != null) {
				attachedTo.RemoveAttachedCard (this, false);
			} else {
				DestroyCard ();
			}
			return;
		}

		isDying = false;

		// The damaged card's own reduction applies after the global one in Damage; unreducible and
		// empty-deck damage skip it.
		if (!di.isCantBeReduced && di.damageType != AttackTypeEnum.EmptyDeck) {
			int originalDamage = damage;
			damage -= GetDealtDamageReduction (damage, di.isCombatDamage);
			if (damage != originalDamage) {
				di.damage = damage;
			}
		}

		// Listeners see the reduced damage before it is clamped to remaining health.
		if (damage > 0) {
			GameModel.OnDamage (this, di);
		}

		if (damage > curHealthNotCapped) {
			damage = curHealthNotCapped;
		}
		if (damage < 0) {
			damage = 0;
		}

		// Compares against the capped health, so a card held at 1 by the shard dies from any hit:
		// stored 5, shard active, damage 2 leaves damage at 2, which is at least the reported 1,
		// so health is set to 0 and the recorded damage becomes 1.
		if (damage >= curHealth) {
			damage = curHealth;
			SetHealth (0);
		} else {
			SetHealth (curHealthNotCapped - damage);
		}

		// Statistics are kept only in real play; damage is credited to the source's side, or to
		// the side whose turn it is when there is no source.
		if (!GameModel.isSimulating && game != null && damage > 0) {

			// Fallback value in case source is killed
			int instigatingOwner = GameModel.CurSide ();
			if (di.source != null) {
				instigatingOwner = di.source.ownerSide;
			}

			MatchStats.Instance.DamageDealt (instigatingOwner, damage);
		}

		// A hit from Crystals card 56 on an ally poisons it, while that source can use passive
		// abilities.
		if (damage > 0 && di.source != null && di.source.cardNumber == 56 && di.source.cardSet == CardSet.Crystals && cardType == CardTypeEnum.Ally && GameModel.CheckCanUsePassiveAbilities (di.source)) {
			Poison (di.source);
		}

		// Crystals card 57 answers damage from a hero or ally with 1 fire damage back, as itself.
		if (cardNumber == 57 && cardSet == CardSet.Crystals && damage > 0 && di.source != null &&
			GameModel.CheckCanUsePassiveAbilities(this)) {
			if (di.source.cardType == CardTypeEnum.Hero || di.source.cardType == CardTypeEnum.Ally) {
				di.source.Damage (1, 0.0f, this, false, false, AttackTypeEnum.Fire);
			}
		}

		// A hero wearing Crystals armor 172 lowers the attacking ally's base attack by 1, not
		// below 0; armor 177 draws a card when the deck is not empty.
		if (damage > 0 && cardType == CardTypeEnum.Hero && GameModel.GetArmor (this) != null &&
			GameModel.GetArmor (this).cardNumber == 172 && GameModel.GetArmor (this).cardSet == CardSet.Crystals &&
			GameModel.CheckCanUsePassiveAbilities(GameModel.GetArmor(this)) && di.source != null && di.source.cardType == CardTypeEnum.Ally) {
			if (di.source.baseAttack > 0) {
				di.source.baseAttack--;
			}
			di.source.UpdateAttack ();
		}

		if (damage > 0 && cardType == CardTypeEnum.Hero && GameModel.GetArmor (this) != null &&
			GameModel.GetArmor (this).cardNumber == 177 && GameModel.GetArmor (this).cardSet == CardSet.Crystals && GameModel.DeckCount (ownerSide) > 0 &&
			GameModel.CheckCanUsePassiveAbilities(GameModel.GetArmor(this))) {
			GameModel.Draw (ownerSide);
		}

		if (cardType == CardTypeEnum.Ally) {
			UpdateAttack ();
		}
		// Recorded even when 0 so the damage display in the next Update still shows a number.
		showDamage.Add (damage);
	}

	/// <summary>
	/// Heals the card up to its maximum, shows a green number and notifies listeners. Example:
	/// maximum 6, stored 4, heal 5 becomes 2.
	/// </summary>
	public void Heal(int damage, QuasaRelCard source = null) {

		// Cards at 0 cannot be healed; a card whose stored health is 0 but reads as 1 under holy
		// shield passes this check.
		if (curHealth <= 0) {
			// Cannot heal dying allies
			return;
		}
		if (curHealth + damage > maxHealth) {
			damage = maxHealth - curHealthNotCapped;
		}
		if (damage == 0) {
			return;
		}

		// The reduction applies after the maximum cap, so a reduced heal may end below maximum.
		damage = GameModel.GetHealingReduced (this, damage);

		SetHealth (curHealthNotCapped + damage);

		if (gameObject != null) {
			Vector3 pos = gameObject.transform.position;
			if (cardType == CardTypeEnum.Hero) {
				pos.x -= 9;
				pos.y += 1;
				pos.z += 27;
			} else {
				pos.x -= 10;
				pos.y += 1;
				pos.z += 14.5f;
			}

			GameObject dmg = (GameObject)GameObject.Instantiate ((UnityEngine.Object)Resources.Load ("HealNumber"), pos, gameObject.transform.rotation);
			dmg.transform.parent = gameObject.transform;

			SetNumber (dmg, damage);
			dmg.GetComponent<Renderer>().material.color = new Color (0.0f, 1, 0.0f);
			sTween.fadeTo (dmg, 2.0f, 0.0f, 0.0f);
			sTween.moveTo (dmg, 2, 0, dmg.transform.localPosition.x, dmg.transform.localPosition.y, -33.0f, sTween.EasingType.linear);
			sTween.scaleTo (dmg, 2.0f, 0.0f, 1.5f, 1.5f, 1.5f);

			if (game != null) {
				game.BlockInput (2.0f);
			}

			GameObject.Destroy (dmg, 3.0f);
		}

		UpdateAttack ();
		UpdateHealth ();

		GameModel.OnHealed (this, source, damage);
	}

	/// <summary>
	/// Start-of-turn upkeep: clears per-turn flags, deals 1 burn and 1 poison damage, runs script
	/// and attachment hooks, counts down stone and marks disable/freeze as seen.
	/// </summary>
	public void OnTurnStart()
	{
		justSummoned = false;
		attackedDirectlyThisTurn = false;
		summonedAlready = true;
		wasDisabled = false;
		wasFrozen = false;

		if (isOnFire) {
			// Burn and poison damage is credited to its source unless that source is in a
			// graveyard, in which case it has no source.
			if (fireSource != null && !GameModel.GraveyardContains(fireSource)) {
				Damage (1, 0.0f, fireSource, false, false, AttackTypeEnum.Fire);
			} else {
				Damage (1, 0.0f, (QuasaRelCard)null, false, false, AttackTypeEnum.Fire);
			}
		}

		if (isPoisoned) {
			if (poisonSource != null && !GameModel.GraveyardContains(poisonSource)) {
				Damage (1, 0.0f, poisonSource, false, false, AttackTypeEnum.Poison);
			}
			else {
				Damage (1, 0.0f, (QuasaRelCard) null, false, false, AttackTypeEnum.Poison);
			}
		}

		attackCount = 0;
		cardScript.OnTurnStart ();

		// An attachment can remove itself in its hook; when the list length changes the index is
		// stepped back so the card that moved into that slot is not skipped.
		int attachedCount = attachedCards.Count;
		for (int i = 0; i < attachedCards.Count; i++) {
			attachedCards [i].OnTurnStart ();
			if (attachedCards.Count != attachedCount) {
				i--;
				attachedCount = attachedCards.Count;
			}
		}

		if (stonedCountdown > 0) {
			stonedCountdown--;
			if (stonedCountdown == 0) {
				StopEffect ("Stoned");
			}
		}

		// These flags let OnTurnEnd count disable and freeze down only after a turn start has seen
		// them.
		if (disabledCountdown > 0) {
			wasDisabled = true;
		}
		if (frozenCountdown > 0) {
			wasFrozen = true;
		}

		attackBonusEndTurn = 0;
		UpdateAttack ();
	}

	/// <summary>
	/// End-of-turn upkeep: runs script and attachment hooks and counts down disable, freeze, web
	/// and distraction, removing each visual when its counter reaches 0.
	/// </summary>
	public void OnTurnEnd()
	{
		cardScript.OnTurnEnd ();
		attackCount = 0;

		int attachedCount = attachedCards.Count;
		for (int i = 0; i < attachedCards.Count; i++) {
			attachedCards [i].OnTurnEnd ();
			if (attachedCards.Count != attachedCount) {
				i--;
				attachedCount = attachedCards.Count;
			}
		}

		// Freeze and Disable reset wasFrozen/wasDisabled to false, so an effect applied mid-turn
		// is not counted down until a turn start has set the flag.
		if (disabledCountdown > 0 && wasDisabled) {
			disabledCountdown--;
			if (disabledCountdown == 0) {
				StopEffect ("Disabled");
			}
		}

		if (frozenCountdown > 0 && wasFrozen) {
			frozenCountdown--;
			if (frozenCountdown == 0) {
				StopEffect("Ice");
			}
		}

		if (webbedCountdown > 0) {
			webbedCountdown--;
			if (webbedCountdown == 0) {
				StopEffect("Webs");
			}
		}
		if (distractedCountdown > 0) {
			distractedCountdown--;
			if (distractedCountdown == 0) {
				StopEffect("Distracted");
			}
		}
		// The end-of-turn attack bonus is dropped and attack recomputed at both turn start and
		// turn end.
		attackBonusEndTurn = 0;
		UpdateAttack ();
	}

	/// <summary>
	/// Records what kind of card was cast this turn for other cards' conditions, then runs the card
	/// script and refreshes the attack of this card and of the card it is attached to.
	/// </summary>
	public void OnCast()
	{
		GameModel.UnhighlightCards ();
		if (game != null) {
			game.BlockInput (0.5f);
			game.HideCard ();
			game.UpdateHand (true);
		}

		if (cardType == CardTypeEnum.Ability) {
			GameModel.gameData.abilityWasSummonedThisTurn = true;
		} else if (cardType == CardTypeEnum.Location) {
			GameModel.gameData.locationWasSummonedThisTurn = true;
		} else if (cardType == CardTypeEnum.Item) {
			GameModel.gameData.itemWasSummonedThisTurn = true;
			if (cardSubType == CardSubTypeEnum.Artifact && castCost >= 4) {
				GameModel.gameData.artifactAtLeast4ccEnteredOrLeftPlayThisTurn = true;
			}
		}

		if (cardSubType == CardSubTypeEnum.Attachment) {
			GameModel.gameData.numAttachmentsSummonedThisTurn++;
		}

		cardScript.OnCast();
		if (cardSubType == CardSubTypeEnum.Weapon || cardType == CardTypeEnum.Ally) {
			UpdateAttack ();
		}
		if (attachedTo != null) {
			attachedTo.UpdateAttack ();
		}
	}

	public void OnKilled()
	{
		cardScript.OnKilled ();
	}

	/// <summary>
	/// A new armor or weapon cannot be cast while the hero's current one cannot be destroyed;
	/// otherwise the card script decides.
	/// </summary>
	public bool CanCast()
	{
		if (cardSubType == CardSubTypeEnum.Armor) {
			QuasaRelCard armor = GameModel.GetArmor (GameModel.GetHero (this));
			if (armor != null && !GameModel.CheckCanItemBeDestroyed (armor)) {
				return false;
			}
		}
		if (cardSubType == CardSubTypeEnum.Weapon) {
			QuasaRelCard weapon = GameModel.GetWeapon (GameModel.GetHero (this));
			if (weapon != null && !GameModel.CheckCanItemBeDestroyed (weapon)) {
				return false;
			}
		}
		return cardScript.CanCast ();
	}

	public void StartTargeting()
	{
		cardScript.StartTargeting ();
	}

	public List<QuasaRelCard> GetTargets()
	{
		return cardScript.GetTargets ();
	}

	public int NumberOfTargets()
	{
		return cardScript.NumberOfTargets ();
	}

	public virtual int NumberOfAbilityTargets()
	{
		return cardScript.NumberOfAbilityTargets ();
	}

	public void SetTarget(QuasaRelCard card)
	{
		cardScript.SetTarget (card);
		GameModel.OnTargeted (this, card);
	}

	public void ClearTargets()
	{
		cardScript.ClearTargets ();
	}

	public int AbilityCost()
	{
		return cardScript.AbilityCost ();
	}

	public bool DisableDragWhenCast()
	{
		return cardScript.DisableDragWhenCast ();
	}

	/// <summary>
	/// Checks model permission, exhaustion, freeze and disable, then cost; heroes, weapons, armor
	/// and shadow-energy cards pay from the hero's shadow energy, others from available mana, and
	/// cards that use durability skip the cost check.
	/// </summary>
	public bool CanUseAbility()
	{
		if (!GameModel.CheckCanUseAbilities (this)) {
			return false;
		}

		if (isAbilityExhausted || isEffectivelyExhausted() || IsFrozen () || IsDisabled ()) {
			return false;
		}
		if (cardType == CardTypeEnum.Hero || cardSubType == CardSubTypeEnum.Weapon ||
			cardSubType == CardSubTypeEnum.Armor || usesShadowEnergy) {
			if (GameModel.GetHero ().shadowEnergy < AbilityCost () && !usesDurability) {
				return false;
			}
		} else {
			if (GameModel.availableMana < AbilityCost () && !usesDurability) {
				return false;
			}
		}
		return cardScript.CanUseAbility ();
	}

	public List<QuasaRelCard> GetAbilityTargets()
	{
		return cardScript.GetAbilityTargets ();
	}

	/// <summary>
	/// Marks the ability exhausted before the script runs, so the script sees the card as used.
	/// </summary>
	public void OnUseAbility()
	{
		HighlightCard (false);
		GameModel.UnhighlightCards ();
		if (game != null) {
			game.BlockInput (0.5f);
			game.HideCard ();
			game.UpdateHand (0, 0.5f, true);
			game.UpdateHand (1, 0.5f, true);
		}

		SetAbilityExhausted (true);
		cardScript.OnUseAbility ();
	}

	public void OnSummoned(QuasaRelCard card)
	{
		if (game != null) {
			game.BlockInput (0.5f);
		}
		cardScript.OnSummoned (card);
	}

	public void OnAttackBy(QuasaRelCard attacker, QuasaRelCard target)
	{
		cardScript.OnAttackBy (attacker, target);
	}

	public void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
	{
		cardScript.OnDamage (damagedCard, di);
	}

	public bool CanAttack()
	{
		return CanAttack (true);
	}

	/// <summary>
	/// Vetoes run in order: exhaustion (optional), the attack flag, freeze, distraction, disable,
	/// no health, no attack, then every attached card, items, the active location and the card's
	/// own script.
	/// </summary>
	public bool CanAttack(bool exhaustedMatters)
	{
		if (isEffectivelyExhausted() && exhaustedMatters) {
			return false;
		}

		if (!isCanAttack) {
			return false;
		}
		if (IsFrozen () || distractedCountdown > 0 || IsDisabled ()) {
			return false;
		}

		if (curHealth <= 0) {
			return false;
		}

		// With no attack of its own, only a hero can still attack, and only with a weapon that has
		// attack; wearing Crystals armor 164 removes that option.
		if (attack <= 0) {
			// if weapon, can attack
			QuasaRelCard weapon = null; 
			if (cardType == CardTypeEnum.Hero) {
				weapon = GameModel.GetWeapon (this);
				QuasaRelCard armor = GameModel.GetArmor (this);
				if (armor != null && armor.cardNumber == 164 && armor.cardSet == CardSet.Crystals) {
					weapon = null;
				}
			}
			if (weapon == null || weapon.attack <= 0) {
				return false;
			}
		}

		for (int i = 0; i < attachedCards.Count; ++i) {
			if (!attachedCards [i].cardScript.CanAttack (this)) {
				return false;
			}
		}
		// Items on both sides can veto an attack only when the model says support abilities may
		// prevent attacks.
		if (GameModel.CheckCanSupportAbilitiesPreventAttack (this)) {
			for (int i = 0; i < GameModel.ItemsCount(); ++i) {
				if (!GameModel.GetItem (i).cardScript.CanAttack (this)) {
					return false;
				}
			}
			for (int i = 0; i < GameModel.EnemyItemsCount(); ++i) {
				if (!GameModel.GetEnemyItem (i).cardScript.CanAttack (this)) {
					return false;
				}
			}
		}

		if (GameModel.LocationsCount () > 0) {
			if (!GameModel.GetActiveLocation ().cardScript.CanAttack (this)) {
				return false;
			}
		}

		return cardScript.CanAttack (this);
	}

	/// <summary>
	/// Every hero, ally (other than this card), item and the active location, plus the card's own
	/// script, must agree that this card can be targeted.
	/// </summary>
	public bool CanBeTargetedBy(QuasaRelCard targeter = null)
	{
		if (GameModel.GetHero () != null) {
			if (!GameModel.GetHero ().cardScript.CanBeTargeted (this, targeter)) {
				return false;
			}
		}
		if (GameModel.GetEnemyHero () != null) {
			if (!GameModel.GetEnemyHero ().cardScript.CanBeTargeted (this, targeter)) {
				return false;
			}
		}
		// For an attachment ability the cards attached to its host are asked instead of its own
		// attachment list.
		if (cardType != CardTypeEnum.Ability || cardSubType != CardSubTypeEnum.Attachment) {
			for (int i = 0; i < attachedCards.Count; ++i) {
				if (!attachedCards [i].cardScript.CanBeTargeted (this, targeter)) {
					return false;
				}
			}
		} else {
			if (attachedTo != null) {
				for (int i = 0; i < attachedTo.attachedCards.Count; ++i) {
					if (!attachedTo.attachedCards [i].cardScript.CanBeTargeted (this, targeter)) {
						return false;
					}
				}
			}
		}
		for (int i = 0; i < GameModel.AlliesCount(); ++i) {
			QuasaRelCard ally = GameModel.GetAlly (i);
			if (ally != this) {
				if (!ally.cardScript.CanBeTargeted (this, targeter)) {
					return false;
				}
			}
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); ++i) {
			QuasaRelCard ally = GameModel.GetEnemyAlly (i);
			if (ally != this) {
				if (!ally.cardScript.CanBeTargeted (this, targeter)) {
					return false;
				}
			}
		}

		for (int i = 0; i < GameModel.ItemsCount(); ++i) {
			if (!GameModel.GetItem (i).cardScript.CanBeTargeted (this, targeter)) {
				return false;
			}
		}

		for (int i = 0; i < GameModel.EnemyItemsCount(); ++i) {
			if (!GameModel.GetEnemyItem (i).cardScript.CanBeTargeted (this, targeter)) {
				return false;
			}
		}

		if (GameModel.LocationsCount () > 0) {
			if (!GameModel.GetActiveLocation ().cardScript.CanBeTargeted (this, targeter)) {
				return false;
			}
		}

		// Enemy allies that are not protectors cannot be targeted while the opponent has
		// protectors, unless the targeter ignores protectors.
		if (ownerSide != GameModel.CurSide () && cardType == CardTypeEnum.Ally && GameModel.EnemyProtectorCount () > 0 && !GameModel.CheckIsProtector (this)) {
			if (targeter == null || !targeter.IgnoresProtector ()) {
				return false;
			}
		}

		return cardScript.CanBeTargeted (this, targeter);
	}

	public bool CanBeAttacked()
	{
		if (GameModel.GetHero () != null) {
			if (!GameModel.GetHero ().cardScript.CanBeAttacked (this)) {
				return false;
			}
		}
		if (GameModel.GetEnemyHero () != null) {
			if (!GameModel.GetEnemyHero ().cardScript.CanBeAttacked (this)) {
				return false;
			}
		}

		for (int i = 0; i < attachedCards.Count; ++i) {
			if (!attachedCards [i].cardScript.CanBeAttacked (this)) {
				return false;
			}
		}

		for (int i = 0; i < GameModel.AlliesCount(); ++i) {
			QuasaRelCard ally = GameModel.GetAlly (i);
			if (ally != this) {
				if (!ally.cardScript.CanBeAttacked (this)) {
					return false;
				}
			}
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); ++i) {
			QuasaRelCard ally = GameModel.GetEnemyAlly (i);
			if (ally != this) {
				if (!ally.cardScript.CanBeAttacked (this)) {
					return false;
				}
			}
		}

		for (int i = 0; i < GameModel.ItemsCount(); ++i) {
			if (!GameModel.GetItem (i).cardScript.CanBeAttacked (this)) {
				return false;
			}
		}

		for (int i = 0; i < GameModel.EnemyItemsCount(); ++i) {
			if (!GameModel.GetEnemyItem (i).cardScript.CanBeAttacked (this)) {
				return false;
			}
		}

		if (GameModel.LocationsCount () > 0) {
			if (!GameModel.GetActiveLocation ().cardScript.CanBeAttacked (this)) {
				return false;
			}
		}

		return cardScript.CanBeAttacked (this);
	}

	public bool CanBeAttackedBy(QuasaRelCard attacker)
	{
		return CanBeAttackedBy (attacker, true);
	}

	/// <summary>
	/// Builds on CanBeAttacked, then applies attacker-specific checks: stealth (ignored if the
	/// attacker or its hero's weapon ignores it), the attacker's own veto, protectors when
	/// targetingRequired, and vetoes from heroes, attachments, items and the location.
	/// </summary>
	public bool CanBeAttackedBy(QuasaRelCard attacker, bool targetingRequired)
	{
		if (!CanBeAttacked ()) {
			return false;
		}

		bool ignoresStealth = false;

		if (attacker != null) {
			if (attacker.IgnoresStealth (this)) {
				ignoresStealth = true;
			}
			if (attacker.cardType == CardTypeEnum.Hero && GameModel.GetWeapon (attacker) != null && GameModel.GetWeapon (attacker).IgnoresStealth (this)) {
				ignoresStealth = true;
			}
			if (!attacker.cardScript.CanBeAttackedBy (this, attacker)) {
				return false;
			}
		}

		if (GameModel.CheckHasStealth (this) && !ignoresStealth) {
			return false;
		}

		if (targetingRequired && ownerSide != GameModel.CurSide () && cardType == CardTypeEnum.Ally && GameModel.EnemyProtectorCount () > 0 && !GameModel.CheckIsProtector (this) && (attacker == null || !attacker.IgnoresProtector())) {
			return false;
		}

		if (GameModel.GetHero () != null) {
			if (!GameModel.GetHero ().cardScript.CanBeAttackedBy (this, attacker)) {
				return false;
			}
		}
		if (GameModel.GetEnemyHero () != null) {
			if (!GameModel.GetEnemyHero ().cardScript.CanBeAttackedBy (this, attacker)) {
				return false;
			}
		}

		for (int i = 0; i < attachedCards.Count; ++i) {
			if (!attachedCards [i].cardScript.CanBeAttackedBy (this, attacker)) {
				return false;
			}
		}

		for (int i = 0; i < GameModel.ItemsCount(); ++i) {
			if (!GameModel.GetItem (i).cardScript.CanBeAttackedBy (this, attacker)) {
				return false;
			}
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); ++i) {
			if (!GameModel.GetEnemyItem (i).cardScript.CanBeAttackedBy (this, attacker)) {
				return false;
			}
		}

		if (GameModel.LocationsCount () > 0) {
			if (!GameModel.GetActiveLocation ().cardScript.CanBeAttackedBy (this, attacker)) {
				return false;
			}
		}
		return cardScript.CanBeAttackedBy (this, attacker);
	}

	/// <summary>
	/// Combines vetoes from heroes, attachments, items, the location and the card itself; with
	/// isCantBeReduced, armor items are not asked.
	/// </summary>
	public bool CanBeDamaged(bool isCantBeReduced = false)
	{
		if (GameModel.GetHero () != null) {
			if (!GameModel.GetHero ().cardScript.CanBeDamaged (this)) {
				return false;
			}
		}
		if (GameModel.GetEnemyHero () != null) {
			if (!GameModel.GetEnemyHero ().cardScript.CanBeDamaged (this)) {
				return false;
			}
		}

		for (int i = 0; i < attachedCards.Count; ++i) {
			if (!attachedCards [i].cardScript.CanBeDamaged (this)) {
				return false;
			}
		}

		if (!isCantBeReduced) {
			for (int i = 0; i < GameModel.ItemsCount(); ++i) {
				if (!GameModel.GetItem (i).cardScript.CanBeDamaged (this)) {
					return false;
				}
			}
			for (int i = 0; i < GameModel.EnemyItemsCount(); ++i) {
				if (!GameModel.GetEnemyItem (i).cardScript.CanBeDamaged (this)) {
					return false;
				}
			}
		} else {
			for (int i = 0; i < GameModel.ItemsCount(); ++i) {
				if (GameModel.GetItem (i).cardSubType != CardSubTypeEnum.Armor) {
					if (!GameModel.GetItem (i).cardScript.CanBeDamaged (this)) {
						return false;
					}
				}
			}
			for (int i = 0; i < GameModel.EnemyItemsCount(); ++i) {
				if (GameModel.GetEnemyItem (i).cardSubType != CardSubTypeEnum.Armor) {
					if (!GameModel.GetEnemyItem (i).cardScript.CanBeDamaged (this)) {
						return false;
					}
				}
			}
		}

		if (GameModel.LocationsCount () > 0) {
			if (!GameModel.GetActiveLocation ().cardScript.CanBeDamaged (this)) {
				return false;
			}
		}

		return cardScript.CanBeDamaged (this);
	}

	public void SetCanAttack(bool canAttack)
	{
		isCanAttack = canAttack;
	}

	/// <summary>
	/// Stoned cards cannot defend but can still attack, while distracted cards can defend but not
	/// attack.
	/// </summary>
	public bool CanDefend()
	{
		if (IsFrozen () || stonedCountdown > 0 || IsDisabled ()) {
			return false;
		}

		if (attack <= 0) {
			QuasaRelCard weapon = GameModel.GetWeapon (this);
			if (weapon == null || weapon.attack <= 0) {
				return false;
			}
		}

		if (!isCanDefend) {
			return false;
		}
		for (int i = 0; i < attachedCards.Count; ++i) {
			if (!attachedCards [i].cardScript.CanDefend ()) {
				return false;
			}
		}
		return cardScript.CanDefend ();
	}

	public void SetCanDefend(bool canDefend)
	{
		isCanDefend = canDefend;
	}

	public QuasaRelCard AI_PickBestTarget()
	{
		return cardScript.AI_PickBestTarget ();
	}

	public float AI_ActionScore()
	{
		return cardScript.AI_ActionScore ();
	}

	/// <summary>
	/// Freeze is refused for cards that cannot be incapacitated or frozen; a positive countdown
	/// resets wasFrozen so the new freeze counts from the next turn start.
	/// </summary>
	public void Freeze(int countdown)
	{
		if (!CanBeIncapacitated ()) {
			return;
		}
		if (!CanBeFrozen ()) {
			return;
		}

		if (countdown > 0) {
            wasFrozen = false;
		}
		frozenCountdown = countdown;
		StartEffect ("Ice");
		cardScript.OnFrozen ();
	}

	/// <summary>
	/// Stone and distraction do not check whether the card can be incapacitated.
	/// </summary>
	public void Stone(int countdown)
	{
		stonedCountdown = countdown;
		StartEffect ("Stoned");
	}

	public void Distract(int countdown = 1)
	{
		distractedCountdown = countdown;
		StartEffect ("Distracted");
	}

	public void Disable(int countdown)
	{
		if (!CanBeIncapacitated ()) {
			return;
		}
		if (!CanBeDisabled ()) {
			return;
		}
		if (countdown > 0) {
			wasDisabled = false;
		}
		disabledCountdown = countdown;
		StartEffect ("Disabled");
	}

	/// <summary>
	/// Webbing also disables the card for the same number of turns; webbedCountdown is set even if
	/// the disable part was refused.
	/// </summary>
	public void Web(int countdown)
	{
		if (!CanBeIncapacitated ()) {
			return;
		}
		Disable (countdown);
		webbedCountdown = countdown;
		StartEffect ("Webs");
	}

	/// <summary>
	/// The fire source is updated even on a card already burning, so the latest source gets credit;
	/// the visual starts only once.
	/// </summary>
	public void SetOnFire(QuasaRelCard source)
	{
		if (!GameModel.CheckCanBeAblazed (this)) {
			return;
		}
		fireSource = source;
		if (isOnFire) {
			return;
		}
		isOnFire = true;
		StartEffect ("Flames");
	}

	public void Poison(QuasaRelCard source)
	{
		if (!cardScript.CanBePoisoned ()) {
			return;
		}
		poisonSource = source;

		if (isPoisoned) {
			return;
		}
		isPoisoned = true;
		StartEffect ("Poison");
	}

	/// <summary>
	/// Each attached card sees the damage already raised by the ones before it, e.g. base 3 with +1
	/// from the first attachment means the second sees 4; the card's own script gets the original
	/// value.
	/// </summary>
	public int GetAttackDamageIncrease(QuasaRelCard check, int dmg)
	{
		if (!check.canGainBonus) {
			return 0;
		}

		int total = 0;
		for (int i = 0; i < attachedCards.Count; ++i) {
			total += attachedCards [i].GetAttackDamageIncrease (check, dmg + total);
		}

		return total + cardScript.GetAttackDamageIncrease (check, dmg);
	}

	/// <summary>
	/// A reduction is cancelled when the checked card cannot have its damage reduced at all.
	/// </summary>
	public int GetAttackDamageReduction(QuasaRelCard check, int dmg)
	{
		int reduction = cardScript.GetAttackDamageReduction (check, dmg);
		if (reduction > 0 && check.CannotReduceAnyDamageAtAll()) {
			return 0;
		}
		return reduction;
	}

	public int GetDefendDamageIncrease(QuasaRelCard check, int dmg)
	{
		if (!check.canGainBonus) {
			return 0;
		}

		int total = 0;
		for (int i = 0; i < attachedCards.Count; ++i) {
			total += attachedCards [i].GetDefendDamageIncrease (check, dmg + total);
		}

		return total + cardScript.GetDefendDamageIncrease (check, dmg);
	}

	public int GetDefendDamageReduction(QuasaRelCard check, int dmg)
	{
		int reduction = cardScript.GetDefendDamageReduction (check, dmg);
		if (reduction > 0 && check.CannotReduceAnyDamageAtAll()) {
			return 0;
		}
		return reduction;
	}

	public void OnSpecialCase()
	{
		cardScript.OnSpecialCase ();
	}

	public void WeaponKilledAlly(bool opposingAlly)
	{
		cardScript.WeaponKilledAlly (opposingAlly);
	}

	public void ChangeControl(QuasaRelCard card)
	{
		cardScript.ChangeControl (card);
	}

	/// <summary>
	/// The first non-None answer wins, asked in order: this side's hero, the enemy hero, the card
	/// itself, this side's items, then the active location.
	/// </summary>
	public AttackTypeEnum GetAttackTypeChange (QuasaRelCard card)
	{
		AttackTypeEnum change = AttackTypeEnum.None;

		if (GameModel.GetHero () != null) {
			change = GameModel.GetHero ().cardScript.GetAttackTypeChange (card);
		}
		if (change == AttackTypeEnum.None && GameModel.GetEnemyHero () != null) {
			change = GameModel.GetEnemyHero ().cardScript.GetAttackTypeChange (card);
		}

		if (change == AttackTypeEnum.None) {
			change = card.cardScript.GetAttackTypeChange (card);
		}
		if (change != AttackTypeEnum.None) {
			return change;
		}

		if (change == AttackTypeEnum.None) {
			for (int i = 0; i < GameModel.ItemsCount(); ++i) {
				QuasaRelCard item = GameModel.GetItem (i);
				change = item.cardScript.GetAttackTypeChange (card);
				if (change != AttackTypeEnum.None) {
					return change;
				}
			}
		}

		if (GameModel.LocationsCount () > 0) {
			QuasaRelCard location = GameModel.GetActiveLocation ();
			change = location.cardScript.GetAttackTypeChange (card);
			if (change != AttackTypeEnum.None) {
				return change;
			}
		}
		return AttackTypeEnum.None;
	}

	/// <summary>
	/// Recomputes attack from scratch: base attack plus the end-of-turn bonus plus the changes from
	/// this card, its attachments, both heroes and their attachments, all allies, items and the
	/// location, clamped to 0 and the model maximum.
	/// </summary>
	public void UpdateAttack()
	{
		// In hand, attack reverts to the printed value and all bonuses are dropped.
		if (GameModel.HandContains (this)) {
			if (attack != originalAttack) {
				baseAttack = originalAttack;
				attack = originalAttack;
				SetAttack (attack);
			}
			return;
		}

		int newAttack = baseAttack;
		int bonus = 0;

		bonus = attackBonusEndTurn;
		// Blocked cards lose positive bonuses only; penalties still apply, e.g. base 2, +1
		// end-of-turn bonus and −3 from an enemy item give 0.
		if (!canGainBonus && bonus > 0) {
			bonus = 0;
		}
		newAttack += bonus;

		// Attack type follows the same board, falling back to the printed type when nothing
		// changes it.
		AttackTypeEnum attackChange = GetAttackTypeChange (this);
		if (attackChange != AttackTypeEnum.None) {
			attackType = attackChange;
		} else {
			attackType = originalAttackType;
		}

		bonus = GetAttackValueChange (this);
		if (!canGainBonus && bonus > 0) {
			bonus = 0;
		}
		newAttack += bonus;

		for (int i = 0; i < attachedCards.Count; ++i) {
			bonus = attachedCards [i].GetAttackValueChange (this);
			if (!canGainBonus && bonus > 0) {
				bonus = 0;
			}
			newAttack += bonus;
		}

		QuasaRelCard card = GameModel.GetHero ();
		if (card != null && card != this) {
			bonus = card.GetAttackValueChange (this);
			if (!canGainBonus && bonus > 0) {
				bonus = 0;
			}
			newAttack += bonus;
			for (int i = 0; i < card.attachedCards.Count; ++i) {
				bonus = card.attachedCards [i].GetAttackValueChange (this);
				if (!canGainBonus && bonus > 0) {
					bonus = 0;
				}
				newAttack += bonus;
			}
		}
		card = GameModel.GetEnemyHero ();
		if (card != null && card != this) {
			bonus = card.GetAttackValueChange (this);
			if (!canGainBonus && bonus > 0) {
				bonus = 0;
			}
			newAttack += bonus;
			for (int i = 0; i < card.attachedCards.Count; ++i) {
				bonus = card.attachedCards [i].GetAttackValueChange (this);
				if (!canGainBonus && bonus > 0) {
					bonus = 0;
				}
				newAttack += bonus;
			}
		}
		for (int i = 0; i < GameModel.AlliesCount (); ++i) {
			card = GameModel.GetAlly (i);
			if (card != this) {
				bonus = card.GetAttackValueChange (this);
				if (!canGainBonus && bonus > 0) {
					bonus = 0;
				}
				newAttack += bonus;
			}
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount (); ++i) {
			card = GameModel.GetEnemyAlly (i);
			if (card != this) {
				bonus = card.GetAttackValueChange (this);
				if (!canGainBonus && bonus > 0) {
					bonus = 0;
				}
				newAttack += bonus;
			}
		}
		for (int i = 0; i < GameModel.ItemsCount(); ++i) {
			card = GameModel.GetItem (i);
			if (card != this) {
				bonus = card.GetAttackValueChange (this);
				if (!canGainBonus && bonus > 0) {
					bonus = 0;
				}
				newAttack += bonus;
			}
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); ++i) {
			card = GameModel.GetEnemyItem (i);
			if (card != this) {
				bonus = card.GetAttackValueChange (this);
				if (!canGainBonus && bonus > 0) {
					bonus = 0;
				}
				newAttack += bonus;
			}
		}
		if (GameModel.LocationsCount () > 0) {
			card = GameModel.GetActiveLocation ();
			if (card != this) {
				bonus = card.GetAttackValueChange (this);
				if (!canGainBonus && bonus > 0) {
					bonus = 0;
				}
				newAttack += bonus;
			}
		}
		if (newAttack < 0) {
			newAttack = 0;
		}

		int maxAttack = GameModel.GetMaxAttack (this);
		if (newAttack > maxAttack) {
			newAttack = maxAttack;
		}

		SetAttack (newAttack);
	}

	public void UpdateHealth()
	{
		UpdateHealth (curHealthNotCapped);
	}

	/// <summary>
	/// Recomputes maximum health from base health plus every bonus on the board while keeping the
	/// damage already taken, then shows a heal or damage number for the change from oldHealth.
	/// </summary>
	public void UpdateHealth(int oldHealth)
	{
		// Dying cards are left alone so a lost bonus cannot raise them back above 0.
		if (curHealth <= 0) {
			return;
		}

		// In hand, health reverts to base with no bonuses.
		if (GameModel.HandContains (this)) {
			if (curHealth != baseHealth) {
				curHealth = baseHealth;
				maxHealth = baseHealth;
				SetHealth(curHealthNotCapped);
			}
			return;
		}

		// Damage taken is kept as maximum minus current: maximum 5, current 3 (2 damage) with a
		// new +2 bonus becomes maximum 7, current 5.
		int diff = maxHealth - curHealthNotCapped;
		int newMaxHealth = baseHealth;
		int bonus = 0;

		bonus = GetHealthValueChange (this);
		newMaxHealth += bonus;

		for (int i = 0; i < attachedCards.Count; ++i) {
			bonus = attachedCards [i].GetHealthValueChange (this);
			newMaxHealth += bonus;
		}

		QuasaRelCard card = GameModel.GetHero ();
		if (card != null && card != this) {
			bonus = card.GetHealthValueChange (this);
			newMaxHealth += bonus;
			for (int i = 0; i < card.attachedCards.Count; ++i) {
				bonus = card.attachedCards [i].GetHealthValueChange (this);
				newMaxHealth += bonus;
			}
		}
		card = GameModel.GetEnemyHero ();
		if (card != null && card != this) {
			bonus = card.GetHealthValueChange (this);
			newMaxHealth += bonus;
			for (int i = 0; i < card.attachedCards.Count; ++i) {
				bonus = card.attachedCards [i].GetHealthValueChange (this);
				newMaxHealth += bonus;
			}
		}
		for (int i = 0; i < GameModel.AlliesCount (); ++i) {
			card = GameModel.GetAlly (i);
			if (card != this) {
				bonus = card.GetHealthValueChange (this);
				newMaxHealth += bonus;
			}
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount (); ++i) {
			card = GameModel.GetEnemyAlly (i);
			if (card != this) {
				bonus = card.GetHealthValueChange (this);
				newMaxHealth += bonus;
			}
		}
		for (int i = 0; i < GameModel.ItemsCount(); ++i) {
			card = GameModel.GetItem (i);
			if (card != this) {
				bonus = card.GetHealthValueChange (this);
				newMaxHealth += bonus;
			}
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); ++i) {
			card = GameModel.GetEnemyItem (i);
			if (card != this) {
				bonus = card.GetHealthValueChange (this);
				newMaxHealth += bonus;
			}
		}
		if (GameModel.LocationsCount () > 0) {
			card = GameModel.GetActiveLocation ();
			if (card != this) {
				bonus = card.GetHealthValueChange (this);
				newMaxHealth += bonus;
			}
		}

		curHealth = newMaxHealth - diff;
		maxHealth = newMaxHealth;
		if (curHealth < 0) {
			curHealth = 0;
		}

		// The model cap lowers both current and maximum health.
		int healthCap = GameModel.GetMaxHealth (this);
		if (curHealth > healthCap) {
			curHealth = healthCap;
			this.maxHealth = healthCap;
		}

		SetHealth (curHealthNotCapped);

		// Numbers are shown only for cards in play; damage shows its ones digit and, from 10, its
		// tens digit, like the damage display in Update.
		if (!GameModel.GraveyardContains (this) && !GameModel.HandContains (this)) {
			if (oldHealth < curHealthNotCapped) {
				int hpdiff = curHealthNotCapped - oldHealth;
				// Healing
				if (gameObject != null) {
					Vector3 pos = gameObject.transform.position;
					if (cardType == CardTypeEnum.Hero) {
						pos.x -= 9;
						pos.y += 1;
						pos.z += 27;
					} else {
						pos.x -= 10;
						pos.y += 1;
						pos.z += 14.5f;
					}

					GameObject dmg = (GameObject)GameObject.Instantiate ((UnityEngine.Object)Resources.Load ("HealNumber"), pos, gameObject.transform.rotation);
					dmg.transform.parent = gameObject.transform;

					SetNumber (dmg, hpdiff);
					dmg.GetComponent<Renderer>().material.color = new Color (0.0f, 1, 0.0f);
					sTween.fadeTo (dmg, 1.0f, 0.0f, 0.0f);
					sTween.moveTo (dmg, 1, 0, dmg.transform.localPosition.x, dmg.transform.localPosition.y, -33.0f, sTween.EasingType.linear);
					sTween.scaleTo (dmg, 1.0f, 0.0f, 1.5f, 1.5f, 1.5f);

					if (game != null) {
						game.BlockInput (1.0f);
					}

					GameObject.Destroy (dmg, 2.0f);
				}
			} else if (oldHealth > curHealthNotCapped) {
				int hpdiff = oldHealth - curHealthNotCapped;
				// Damage
				if (gameObject != null) {
					Vector3 pos = gameObject.transform.position;
					if (cardType == CardTypeEnum.Hero && gameObject.transform.parent == null) {
						pos.x -= 21;
						pos.y += 1;
						pos.z += 27;
					} else {
						pos.x -= 10;
						pos.y += 1;
						pos.z += 14.5f;
					}

					GameObject dmg = (GameObject)GameObject.Instantiate ((UnityEngine.Object)Resources.Load ("HealNumber"), pos, gameObject.transform.rotation);
					dmg.transform.parent = gameObject.transform;

					SetNumber (dmg, hpdiff % 10);
					dmg.GetComponent<Renderer>().material.color = new Color (1, 0.0f, 0.0f);
					sTween.fadeTo (dmg, 1.0f, 0.0f, 0.0f);
					sTween.moveTo (dmg, 1, 0, dmg.transform.localPosition.x, dmg.transform.localPosition.y, -33.0f, sTween.EasingType.linear);
					sTween.scaleTo (dmg, 1.0f, 0.0f, 1.5f, 1.5f, 1.5f);

					if (game != null) {
						game.BlockInput (1.0f);
					}

					GameObject.Destroy (dmg, 2.0f);

					if (hpdiff >= 10) {
						if (cardType == CardTypeEnum.Hero && gameObject.transform.parent == null) {
							pos.x += 18;
						} else {
							pos.x += 8;
						}

						dmg = (GameObject)GameObject.Instantiate ((UnityEngine.Object)Resources.Load ("HealNumber"), pos, gameObject.transform.rotation);
						dmg.transform.parent = gameObject.transform;

						SetNumber (dmg, hpdiff / 10);
						dmg.GetComponent<Renderer>().material.color = new Color (1, 0.0f, 0.0f);
						sTween.fadeTo (dmg, 1.0f, 0.0f, 0.0f);
						sTween.moveTo (dmg, 1, 0, dmg.transform.localPosition.x, dmg.transform.localPosition.y, -33.0f, sTween.EasingType.linear);
						sTween.scaleTo (dmg, 1.0f, 0.0f, 1.5f, 1.5f, 1.5f);

						if (game != null) {
							game.BlockInput (1.0f);
						}

						GameObject.Destroy (dmg, 2.0f);

					}
				}
			}
		}
	}

	/// <summary>
	/// Starts at 1 and adds every card's extra loss; the total never goes below 0, so a card can
	/// also make this card lose no durability.
	/// </summary>
	public int GetDurabilityLoss()
	{
		int durLoss = 1;
		durLoss += cardScript.GetExtraDurabilityLoss (this);
		for (int i = 0; i < attachedCards.Count; ++i) {
			durLoss += attachedCards [i].cardScript.GetExtraDurabilityLoss (this);
		}

		QuasaRelCard card = GameModel.GetHero ();
		if (card != null && card != this) {
			durLoss += card.cardScript.GetExtraDurabilityLoss (this);
		}
		card = GameModel.GetEnemyHero ();
		if (card != null && card != this) {
			durLoss += card.cardScript.GetExtraDurabilityLoss (this);
		}
		for (int i = 0; i < GameModel.AlliesCount (); ++i) {
			card = GameModel.GetAlly (i);
			if (card != this) {
				durLoss += card.cardScript.GetExtraDurabilityLoss (this);
			}
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount (); ++i) {
			card = GameModel.GetEnemyAlly (i);
			if (card != this) {
				durLoss += card.cardScript.GetExtraDurabilityLoss (this);
			}
		}
		for (int i = 0; i < GameModel.ItemsCount(); ++i) {
			card = GameModel.GetItem (i);
			if (card != this) {
				durLoss += card.cardScript.GetExtraDurabilityLoss (this);
			}
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); ++i) {
			card = GameModel.GetEnemyItem (i);
			if (card != this) {
				durLoss += card.cardScript.GetExtraDurabilityLoss (this);
			}
		}
		if (GameModel.LocationsCount () > 0) {
			card = GameModel.GetActiveLocation ();
			if (card != this) {
				durLoss += card.cardScript.GetExtraDurabilityLoss (this);
			}
		}
		if (durLoss < 0) {
			durLoss = 0;
		}
		return durLoss;
	}

	public int GetAttackValueChange(QuasaRelCard card)
	{
		return cardScript.GetAttackValueChange (card);
	}

	public int GetDefenseValueChange(QuasaRelCard card)
	{
		return cardScript.GetDefenseValueChange (card);
	}

	public int GetHealthValueChange(QuasaRelCard card)
	{
		return cardScript.GetHealthValueChange (card);
	}

	/// <summary>
	/// Counts active incapacitation counters, burn, poison, crippling and the seen-this-turn
	/// disable or freeze marks.
	/// </summary>
	public bool HasNegativeEffects()
	{
		if (IsDisabled () || IsFrozen () || stonedCountdown > 0 || distractedCountdown > 0) {
			return true;
		}
		if (isOnFire || isPoisoned || isCrippled) {
			return true;
		}
		if (wasDisabled || wasFrozen) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Clears every status counter and flag, stops their visuals, then re-enters the action state
	/// so the board refreshes.
	/// </summary>
	public void RemoveNegativeEffects()
	{
		if (gameObject != null) {
			StopEffect ("Ice");
			StopEffect ("Flames");
			StopEffect ("Webs");
			StopEffect ("Poison");
			StopEffect ("sfx/CursePriest");
			StopEffect ("Stoned");
			StopEffect ("Distracted");
		}

		if (wasDisabled) {
			wasDisabled = false;
		}
		if (wasFrozen) {
			wasFrozen = false;
		}

		disabledCountdown = 0;
		frozenCountdown = 0;
		webbedCountdown = 0;
		stonedCountdown = 0;
		distractedCountdown = 0;
		isOnFire = false;
		isPoisoned = false;
		isCrippled = false;

		GameModel.GameStateActivate (GameState.GameStateType.action, true);
	}

	/// <summary>
	/// True only for a card summoned this turn that has not yet been marked summoned and has not
	/// attacked directly.
	/// </summary>
	public bool ShouldBenefitFromHaste(int duration)
	{
		if (summonedAlready) {
			return false;
		}

		if (!justSummoned) {
			return false;
		}

		if (attackedDirectlyThisTurn) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// No reduction when the card cannot use passive abilities or an attachment forbids all
	/// reduction.
	/// </summary>
	public int GetDealtDamageReduction(int damage, bool isCombatDamage)
	{
		if (!GameModel.CheckCanUsePassiveAbilities (this)) {
			return 0;
		}

		if (CannotReduceAnyDamageAtAll ()) {
			return 0;
		}

		return cardScript.GetDealtDamageReduction (damage, isCombatDamage);
	}

	public int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if (!GameModel.CheckCanUsePassiveAbilities (this)) {
			return 0;
		}

		int reduction = cardScript.GetDamageReduction (check, damage, attacker, isCombatDamage, damageType);
		if (reduction > 0 && check.CannotReduceAnyDamageAtAll ()) {
			return 0;
		}
		return reduction;
	}

	/// <summary>
	/// Any single attachment can forbid all damage reduction for this card.
	/// </summary>
	public bool CannotReduceAnyDamageAtAll ()
	{
		for (int i = 0; i < attachedCards.Count; ++i) {
			if (attachedCards[i].cardScript.CannotReduceAnyDamageAtAll(this)) {
				return true;
			}
		}

		return false;
	}

	public bool CanBeIncapacitated ()
	{
		return cardScript.CanBeIncapacitated ();
	}

	/// <summary>
	/// Durability counts only from 1 to 39; values from 40 upward are treated as having no
	/// durability.
	/// </summary>
	public bool HasActualDurability()
	{
		return durability > 0 && durability < 40;
	}

	public bool IgnoresStealth(QuasaRelCard target)
	{
		if (cardScript.IgnoresStealth (target, this)) {
			return true;
		}
		if (GameModel.GetHero (this) != null && GameModel.GetHero (this).cardScript.IgnoresStealth (target, this)) {
			return true;
		}
		return false;
	}

	public bool IgnoresProtector()
	{
		if (cardScript.IgnoresProtector (this)) {
			// if I ignore the protector then my weapon did too
			return true;
		}
		if (GameModel.GetHero (this) != null && GameModel.GetHero (this).cardScript.IgnoresProtector (this)) {
			return true;
		}
		return false;
	}

	public bool IsCardNumber(int checkNumber, CardSet checkSet)
	{
		if (cardNumber == checkNumber && cardSet == checkSet) {
			return true;
		}
		return false;
	}

	public bool CanBeFrozen()
	{
		return cardScript.CanBeFrozen ();
	}

	public bool CanBeDisabled()
	{
		return cardScript.CanBeDisabled ();
	}

	/// <summary>
	/// A card is disabled by its own counter, by an attached Crystals card 111 when it can be
	/// disabled and incapacitated and is not immune to enemy attachments, or by its own script.
	/// </summary>
	public bool IsDisabled()
	{
		if (disabledCountdown > 0) {
			return true;
		}
		for (int i = 0; i < attachedCards.Count; ++i) {
			QuasaRelCard attach = attachedCards [i];
			if (attach.IsCardNumber (111, CardSet.Crystals) && CanBeDisabled () && CanBeIncapacitated ()
				&& !GameModel.CheckImmuneToEnemyAttachments (this)) {
				return true;
			}
		}

		return cardScript.IsDisabledByItself ();
	}

	public bool IsFrozen()
	{
		if (frozenCountdown > 0) {
			return true;
		}
		return false;
	}

	public bool CanBeCanceled()
	{
		return cardScript.CanBeCanceled ();
	}

	public bool CleanUpWhenNoSecondsLeft()
	{
		return cardScript.CleanUpWhenNoSecondsLeft ();
	}

	public bool IsSummonedAbilityTargeted()
	{
		return cardScript.IsSummonedAbilityTargeted ();
	}

	/// <summary>
	/// Syncs the stealth and disable visuals with the current rules, then refreshes the exhausted
	/// tint.
	/// </summary>
	public void UpdateEffects()
	{
		bool hidden = false;
		if (GameModel.CheckHasStealth (this)) {
			hidden = true;
		}
		if (!hidden) {
			StopEffect ("Stealth");
		} else if (hidden) {
			StartEffect ("Stealth");
		}

		bool disabled = IsDisabled ();
		if (!disabled) {
			StopEffect ("Disabled");
		} else {
			StartEffect ("Disabled");
		}

		ShowEffectivelyExhausted ();
	}

	public void GainHealth(int amount)
	{
		GainHealth (amount, (QuasaRelCard)null);
	}

	/// <summary>
	/// Changes base, maximum and current health together, so the change outlasts recomputation by
	/// UpdateHealth.
	/// </summary>
	public void GainHealth(int amount, QuasaRelCard source)
	{
		if (curHealth <= 0) {
			return;
		}

		// dont go above 0 hp
		int health = 0;
		// Skipped when queued delayed damage would already take all remaining health, e.g. health
		// 3 with pending hits of 2 and 1.
		for (int i = 0; i < pendingDamage.Count; ++i) {
			health += pendingDamage [i].damage;
		}
		if (health >= curHealth) {
			return;
		}

		// A loss is reported to listeners as health-reduction damage before it is applied, but it
		// is applied in full below regardless.
		if (amount < 0) {
			// damage, go through damage prevention first
			DamageInfo di = new DamageInfo ();
			di.damage = -amount;
			di.damageType = AttackTypeEnum.HealthReduction;
			di.isCantBeReduced = false;
			di.isCombatDamage = false;
			di.source = source;
			GameModel.OnDamage (this, di);
		}
		int oldHealth = curHealthNotCapped;
		baseHealth += amount;
		maxHealth += amount;

		curHealth = curHealthNotCapped+ amount;
		if (curHealthNotCapped > maxHealth) {
			curHealth = maxHealth;
		}
		if (curHealth < 0) {
			curHealth = 0;
		}

		// The health held before the change is passed so UpdateHealth shows the right green or red
		// number.
		UpdateHealth (oldHealth);

		if (amount > 0) {
			cardScript.OnHealthGain ();
			GameModel.OnAllyGainedHealthOrAttack (this);
		}
	}

	/// <summary>
	/// Positive gains are refused for cards that cannot gain bonuses; base attack never drops below
	/// 0.
	/// </summary>
	public void GainBaseAttack(int amount)
	{
		if (!canGainBonus && amount > 0) {
			return;
		}

		baseAttack += amount;
		if (baseAttack < 0) {
			baseAttack = 0;
		}
		UpdateAttack ();
		if (amount > 0) {
			cardScript.OnBaseAttackGain ();
			GameModel.OnAllyGainedHealthOrAttack (this);

		}
	}

	/// <summary>
	/// Adds the card to the hand before detaching, so the detach sees the card out of play;
	/// ResetCard then reports with the owner that may have just been restored.
	/// </summary>
	public void ReturnToHand(bool returnToOwner = true)
	{
		if (returnToOwner) {
			ownerSide = originalOwner;
		}
		GameModel.AddHand (this);
		if (attachedTo != null) {
			attachedTo.RemoveAttachedCard (this, true);
		}
		ResetCard ();
	}

	/// <summary>
	/// Counts attachments except Crystals cards 118 and 126.
	/// </summary>
	public int AttachedCardsCount()
	{
		int count = attachedCards.Count;
		for (int i = 0; i < attachedCards.Count; ++i) {
			if (attachedCards [i].IsCardNumber (118, CardSet.Crystals)) {
				count--;
			}
			if (attachedCards [i].IsCardNumber (126, CardSet.Crystals)) {
				count--;
			}
		}
		return count;
	}

	/// <summary>
	/// Uses the name set by the card script when there is one, otherwise looks it up by packed
	/// number.
	/// </summary>
	public string GetCardName()
	{
		if (cardName != string.Empty) {
			return cardName;
		}
		CardNumberInfo info = new CardNumberInfo (this);
		return GetCardName(info.cardNumberAndSet);
	}

	/// <summary>
	/// Falls back to building a throwaway side-0 card when the name is not cached.
	/// </summary>
	public static string GetCardName(int cardNumberAndSet)
	{
        if (nameCache.ContainsKey(cardNumberAndSet))
        {
            return (string)nameCache[cardNumberAndSet];
        }
		QuasaRelCard card = new QuasaRelCard (cardNumberAndSet, 0);
		return card.cardName;
	}

	/// <summary>
	/// Card 300 and unknown sets use the default back texture; Alt takes priority over Foil for the
	/// suffix, and sleeves never get one.
	/// </summary>
	public static string GetTextureFilename(int cardNumberAndSet)
	{
		CardNumberInfo info = new CardNumberInfo (cardNumberAndSet);
		string filename = "back000";
		if (cardNumberAndSet == 300) {
			return filename;
		}

		string altAddition = string.Empty;
		if ((info.cardFlag & CardFlag.Alt) == CardFlag.Alt) {
			altAddition = "b";
		} else if ((info.cardFlag & CardFlag.Foil) == CardFlag.Foil) {
			altAddition = "f";
		}

		if (info.cardSet == CardSet.Sleeves) {
			filename = string.Format ("back{0:000}", info.cardNumber);
		} else if (info.cardSet == CardSet.Playmat) {
			filename = string.Format ("playmat{0:000}" + altAddition, info.cardNumber);
		} else if (info.cardSet == CardSet.Crystals) {
			filename = string.Format ("se{0:000}" + altAddition, info.cardNumber);
		} else if (info.cardSet == CardSet.Prophecies) {
			filename = string.Format ("ex{0:000}" + altAddition, info.cardNumber);
		} else if (info.cardSet == CardSet.Fates) {
			filename = string.Format ("sf{0:000}" + altAddition, info.cardNumber);
		} else if (info.cardSet == CardSet.Lands) {
			filename = string.Format ("ll{0:000}" + altAddition, info.cardNumber);
		}
		return filename;
	}

	/// <summary>
	/// Applies the colour to every outline component under the card; no-op without an object.
	/// </summary>
	public void SetHighlightColor(string color)
	{
		if (gameObject == null) {
			return;
		}
		CardOutline[] components = gameObject.GetComponentsInChildren<CardOutline>();
		for (int i = 0; i < components.Length; i++) {
			components [i].SetColor (color);
		}
	}

	/// <summary>
	/// A card is busy while damage is queued or waiting to be shown, while its object is moving, or
	/// while a floating number is still a direct child.
	/// </summary>
	public bool IsAnimating()
	{
		if (pendingDamage.Count > 0) {
			return true;
		}

		if (showDamage.Count > 0) {
			return true;
		}
		if (cardObjectScript != null && !cardObjectScript.IsAtRestPosition()) {
			return true;
		}

		if (gameObject != null && gameObject.transform.FindChild("HealNumber")) {
			return true;
		}

		return false;
	}
}
