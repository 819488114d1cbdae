using System;

// The card set; its value times 100000 is a sort key. Base, Set0, Core and Core0 are the
// first set's other names, Exiles the second's (its scripts are named ex###). Set1 is no
// set: the tests that build (n, CardSet.Set0) and (n, CardSet.Set1) mean first-set card n
// on side 0 and side 1, so QuasaRelCard(int, CardSet) reads Set1 as side 1.
public enum CardSet
{
	Crystals = 0,
	Prophecies = 1,
	Fates = 2,
	Lands = 3,
	Sleeves = 4,
	Playmat = 5,
	Theros = 6,
	Promo = 7,
	Base = Crystals,
	Set0 = Crystals,
	Core = Crystals,
	Core0 = Crystals,
	Set1 = 8,
	Exiles = Prophecies
}

[Flags]
public enum CardFlag
{
	Normal = 0,
	Foil = 1,
	Alt = 2
}

// The hero is 0, default(CardTypeEnum), as BasicCard and CardData take it.
public enum CardTypeEnum
{
	Hero,
	Ally,
	Ability,
	Item,
	Location,
	Resource,
	Stealther
}

public enum CardSubTypeEnum
{
	None = 0,
	Armor,
	Weapon,
	Artifact,
	Attachment,
	Support,
	Trap,
	Spell,
	Homunculus,
	Templar,
	TwilightTribe,
	Ravager,
	Undead,
	Valnotec,
	Aldmor,
	Yari
}

public enum AttackTypeEnum
{
	None = 0,
	Sword,
	Claw,
	Fangs,
	Bow,
	Fire,
	Ice,
	Electric,
	Magic,
	Poison,
	Physical,
	EmptyDeck,
	EndOfTurn,
	HealthReduction
}

public enum RarityEnum
{
	Common,
	Uncommon,
	Rare,
	Epic,
	Legendary,
	Hero
}

// Who may put a card in a deck: a hero is its faction | its class, and a card passes when
// it shares one of the bits CheckCard tests. Neutral cards go in both factions' decks.
[Flags]
public enum UsableBy : long
{
	Unusable = 1,
	Human = 2,
	Shadow = 4,
	Warrior = 8,
	Mage = 16,
	Hunter = 32,
	Priest = 64,
	Rogue = 128,
	Elemental = 256,
	Valnotec = 512,
	Neutral = Human | Shadow,
	All = Neutral | Warrior | Mage | Hunter | Priest | Rogue | Elemental | Valnotec,
	Animal = 1L << 10,
	Archer = 1L << 11,
	Barbarian = 1L << 12,
	Barovia = 1L << 13,
	BattleMage = 1L << 14,
	Cleric = 1L << 15,
	Dark = 1L << 16,
	Druid = 1L << 17,
	Elf = 1L << 18,
	Knight = 1L << 19,
	Living = 1L << 20,
	Madame = 1L << 21,
	Ninja = 1L << 22,
	Player = 1L << 23,
	ShadowWhite = 1L << 24,
	Shaman = 1L << 25,
	Templar = 1L << 26,
	TwilightUnion = 1L << 27,
	Undead = 1L << 28,
	Werewolf = 1L << 29,
	Wizard = 1L << 30,
	Zaladar = 1L << 31,
	fire = 1L << 32,
	light = 1L << 33,
	neutral = 1L << 34,
	universal = 1L << 35,
	water = 1L << 36
}

[Flags]
public enum KeywordAbilities
{
	None = 0,
	Ambush = 1,
	Defender = 2,
	Haste = 4,
	Protector = 8,
	Stealth = 16,
	WasKilledAtEndOfTurn = 32
}

// A deck builder filter; any means no filter.
public enum TypeSearch
{
	any = 0,
	all,
	abilities,
	allies,
	alignedallies,
	items,
	armors,
	weapons,
	locations,
	sleeves
}

// The two sides of a match, as ints.
public static class PlayerSide
{
	public const int Player1 = 0;
	public const int Player2 = 1;
}

// A deck's identity card: its hero.
public static class CardType
{
	public const CardTypeEnum Id = CardTypeEnum.Hero;
}

// The card enums under the names the scripts in _Scripts/cards/se use.
public static class CardDetail
{
	public static class RarityEnum { public const global::RarityEnum Common = global::RarityEnum.Common, Uncommon = global::RarityEnum.Uncommon, Rare = global::RarityEnum.Rare; }
	public static class UsableBy { public const global::UsableBy Human = global::UsableBy.Human, Shadow = global::UsableBy.Shadow; }
	public static class CardTypeEnum { public const global::CardTypeEnum Ability = global::CardTypeEnum.Ability, Ally = global::CardTypeEnum.Ally, Item = global::CardTypeEnum.Item; }
	public static class CardSubTypeEnum { public const global::CardSubTypeEnum Armor = global::CardSubTypeEnum.Armor, Artifact = global::CardSubTypeEnum.Artifact, Attachment = global::CardSubTypeEnum.Attachment, Support = global::CardSubTypeEnum.Support, Weapon = global::CardSubTypeEnum.Weapon; }
	public static class CardSetEnum { public const CardSet SE = CardSet.Crystals; }
}
