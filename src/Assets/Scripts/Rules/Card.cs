/*
 * Packs a card's number, set and print flag into one integer code and unpacks it again, then sorts
 * the card into hero, location or ability by code ranges. A second class is a plain record for one
 * damage event. The packed code is the card number, plus 1000 for foil or 2000 for alt, plus a
 * per-set offset.
 */
using UnityEngine;



public class CardNumberInfo
{
	public int cardNumber;
	public CardSet cardSet;
	public CardFlag cardFlag;
	public CardTypeEnum cardType;
	public CardSubTypeEnum cardSubType;
	public int cardNumberAndSet;
	
	public CardNumberInfo() {}
	
	public CardNumberInfo(int aCardNumber, CardSet aCardSet)
	{
		cardNumber = aCardNumber;
		cardSet = aCardSet;
		Setup();
	}
	
	public CardNumberInfo(int aCardNumberAndSet)
	{
		cardNumberAndSet = aCardNumberAndSet;
		// Set offsets are tested from largest to smallest, so each code matches the highest offset
		// it reaches. For example, 21005 gives Fates and 1005, then the checks below give Foil and
		// card number 5.
		if (aCardNumberAndSet >= 540000)
		{
			cardNumber = aCardNumberAndSet - 540000;
			cardSet = CardSet.Playmat;
		}
		else if (aCardNumberAndSet >= 510000)
		{
			cardNumber = aCardNumberAndSet - 510000;
			cardSet = CardSet.Sleeves;
		}
		else if (aCardNumberAndSet >= 30000)
		{
			cardNumber = aCardNumberAndSet - 30000;
			cardSet = CardSet.Lands;
		}
		else if (aCardNumberAndSet >= 20000)
		{
			cardNumber = aCardNumberAndSet - 20000;
			cardSet = CardSet.Fates;
		}
		else if (aCardNumberAndSet >= 10000)
		{
			cardNumber = aCardNumberAndSet - 10000;
			cardSet = CardSet.Prophecies;
		}
		else
		{
			cardNumber = cardNumberAndSet;
			cardSet = CardSet.Crystals;
		}

		cardFlag = CardFlag.Normal;
		
		if (cardNumber >= 2000)
		{
			cardNumber = cardNumber - 2000;
			cardFlag = CardFlag.Alt;
		}
		else if (cardNumber >= 1000)
		{
			cardNumber = cardNumber - 1000;
			cardFlag = CardFlag.Foil;
		}
		
		Setup();
	}
	
	
	/// <summary>
	/// Setup overwrites the copied cardType in every branch, so only cardSubType keeps the card's
	/// own value.
	/// </summary>
	public CardNumberInfo(QuasaRelCard card)
	{
		cardNumber = card.cardNumber;
		cardSet = card.cardSet;
		cardFlag = card.cardFlag;
		cardType = card.cardType;
		cardSubType = card.cardSubType;
		Setup();
	}
	
	
	private void Setup()
	{
		
		// A code passed to the packed constructor is nonzero, so it is kept as given and only the
		// type is derived from it.
		if (cardNumberAndSet == 0)
		{
			cardNumberAndSet = cardNumber;
			
			if (cardFlag == CardFlag.Alt)
				cardNumberAndSet += 2000;
			else if (cardFlag == CardFlag.Foil)
				cardNumberAndSet += 1000;
			
			if (cardSet == CardSet.Prophecies)
				cardNumberAndSet += 10000;
			else if (cardSet == CardSet.Fates)
				cardNumberAndSet += 20000;
			else if (cardSet == CardSet.Lands)
				cardNumberAndSet += 30000;
			else if (cardSet == CardSet.Sleeves)
				cardNumberAndSet += 510000;
			else if (cardSet == CardSet.Playmat)
				cardNumberAndSet += 540000;
		}
		
		// The ranges hold hero codes for Crystals, Prophecies and Fates in normal and foil form.
		// In Lands, numbers above 300 are heroes, 181 to 300 are locations, and the rest are
		// abilities.
		if (cardNumberAndSet <= 20 || (cardNumberAndSet >= 1000 && cardNumberAndSet <= 1020)
			|| (cardNumberAndSet >= 10201 && cardNumberAndSet <= 10220) || (cardNumberAndSet >= 11201 && cardNumberAndSet <= 11220)
			|| (cardNumberAndSet >= 20001 && cardNumberAndSet <= 20010) || (cardNumberAndSet >= 21001 && cardNumberAndSet <= 21010)
			|| (cardNumberAndSet >= 20201 && cardNumberAndSet <= 20202) || (cardNumberAndSet >= 21201 && cardNumberAndSet <= 21202))
		{
			cardType = CardTypeEnum.Hero;
		}
		else if (cardSet == CardSet.Lands && cardNumber > 300)
		{
			cardType = CardTypeEnum.Hero;
		}
		else if (cardSet == CardSet.Lands && cardNumber >= 181)
		{
			cardType = CardTypeEnum.Location;
		}
		else
		{
			cardType = CardTypeEnum.Ability;
		}
	}
}



public class DamageInfo
{
	public int damage;
	public float delay;
	public QuasaRelCard source;
	public bool isCombatDamage;
	public bool isCantBeReduced;
	public AttackTypeEnum damageType;
	
	public DamageInfo() {}
}
