/*
 * Keeps a sorted list of distinct card numbers alongside the card objects shown for them, with a
 * copy count on each object. AddCard and RemoveCard keep cardNumbers and cardObjs index-aligned. A
 * repeated number changes the object's quantity, while a new number is inserted at the slot its
 * SortScore earns. GetPositionForIndex gives each slot a place on screen, and UpdatePositions
 * reapplies that layout after inserts and removals. GetCards expands the quantities back into a
 * flat list with one entry per copy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CardData
{
	/// <summary>
	/// cardNumbers[i] and cardObjs[i] always describe the same card, and Count mirrors their shared
	/// length.
	/// </summary>
	public List<int> cardNumbers = new List<int>();
	public List<DeckBuilderCardObject> cardObjs = new List<DeckBuilderCardObject>();
	public Transform parent;
	public GameObject manager;
	public int Count;
	public bool isDeck = true;
	public bool isTesting;

	public void AddCard (int number, bool usable, bool updatePositions, bool addingToDeck = false) {
		if (this.cardNumbers.Contains(number)) {
			// A repeated number at or above 510000 adds no copy, so its quantity stays unchanged.
			if (number < 510000) {
				int index = this.cardNumbers.IndexOf(number);
				this.cardObjs[index].quantity = this.cardObjs[index].quantity + 1;
				if (updatePositions) DeckBuilder.DrawNumberOfCard(this.cardObjs[index].gameObject, this.cardObjs[index].quantity);
			}
		} else {
			int score = CardData.SortScore(number, DeckBuilder.type, addingToDeck);
			int index = 0;
			// Counts the leading entries whose score is not higher, so equal scores go after
			// existing ones; with scores 10, 20, 20, 30, a new 20 goes in at index 3.
			for (int i = 0; i < this.cardNumbers.Count; i++) {
				if (score >= CardData.SortScore(this.cardNumbers[i], DeckBuilder.type, addingToDeck)) ++index;
				else break;
			}
			this.cardNumbers.Insert(index, number);
			// The new object starts at its own slot, but later entries move only when
			// UpdatePositions runs.
			this.cardObjs.Insert(index, new DeckBuilderCardObject(number, usable, this.GetPositionForIndex(index), this.parent, this.manager));
			this.Count++;
		}
		if (updatePositions) this.UpdatePositions(0.2f);
	}

	public bool Contains (GameObject obj) {
		for (int i = 0; i < this.cardObjs.Count; i++) {
			if (this.cardObjs[i].gameObject == obj) return true;
		}
		return false;
	}

	public int IndexOf (GameObject obj) {
		for (int i = 0; i < this.cardObjs.Count; i++) {
			if (this.cardObjs[i].gameObject == obj) return i;
		}
		return -1;
	}

	public void SetUsable (int number, bool usable) {
		int index = this.cardNumbers.IndexOf(number);
		if (index == -1) return;
		this.cardObjs[index].SetUsable(usable);
	}

	public void RemoveCard (int number, bool updatePositions) {
		int index = this.cardNumbers.IndexOf(number);
		// The number must already be present, since an index of -1 here throws instead of
		// returning.
		if (this.cardObjs[index].quantity >= 2) {
			this.cardObjs[index].quantity = this.cardObjs[index].quantity - 1;
			if (updatePositions) DeckBuilder.DrawNumberOfCard(this.cardObjs[index].gameObject, this.cardObjs[index].quantity);
		} else {
			this.cardNumbers.RemoveAt(index);
			this.cardObjs[index].Destroy();
			this.cardObjs.RemoveAt(index);
			this.Count--;
		}
		if (updatePositions) this.UpdatePositions(0.2f);
	}

	public void Clear () {
		// Looping to Count works because Count is changed together with the lists.
		for (int i = 0; i < this.Count; i++) {
			this.cardObjs[i].Destroy();
		}
		cardNumbers.Clear();
		cardObjs.Clear();
		this.Count = 0;
	}

	public int Quantity (int cardNumber) {
		int index = this.cardNumbers.IndexOf(cardNumber);
		if (index >= 0) return this.cardObjs[index].quantity;
		else return 0;
	}

	public int NormalizedCount (int cardNumber) { // Sums up all versions of this card num together
		// After normalizing, variants sit at +1000 and +2000, so a normalized number of 105 sums
		// the quantities of 105, 1105 and 2105.
		cardNumber = QuasaRelCard.GetNormalizedCardNumber(cardNumber);
		int total = this.Quantity(cardNumber);
		total += this.Quantity(cardNumber + 1000);
		total += this.Quantity(cardNumber + 2000);
		return total;
	}

	public List<int> GetCards () {
		List<int> list = new List<int>();
		for (int i = 0; i < this.Count; i++) {
			for (int j = 0; j < this.cardObjs[i].quantity; j++) {
				list.Add(this.cardNumbers[i]);
			}
		}
		return list;
	}

	/// <summary>
	/// Builds the score as cardNumber*10, minus 2 for foil or 1 for alt, plus a per-set offset,
	/// then multiplies by 100; for example, card 12 with no flag in Prophecies gives 120 + 10000 =
	/// 10120, then 1012000.
	/// </summary>
	public static int SortScore (int cardNumber, TypeSearch type, bool forDeckListing) {
		CardNumberInfo cardInfo = QuasaRelCard.GetCardInfo(cardNumber);
		int score = cardInfo.cardNumber * 10;
		if (cardInfo.cardFlag == CardFlag.Foil) score -= 2;
		if (cardInfo.cardFlag == CardFlag.Alt) score -= 1;
		if (cardInfo.cardSet == CardSet.Prophecies) score += 10000;
		if (cardInfo.cardSet == CardSet.Fates) score += 20000;
		if (cardInfo.cardSet == CardSet.Lands) score += 30000;
		if (cardInfo.cardSet == CardSet.Sleeves) score += 510000;
		if (cardInfo.cardSet == CardSet.Playmat) score += 540000;
		// Prophecies numbers from 201 replace the whole score and drop the set offset; for
		// example, 203 non-foil gives 3*10+2 = 32, then 3200.
		if (cardInfo.cardSet == CardSet.Prophecies && cardInfo.cardNumber >= 201) {
			score = (cardInfo.cardNumber - 200) * 10 + 2;
			if (cardInfo.cardFlag == CardFlag.Foil) score -= 1;
		}
		score *= 100;
		// These cases are set after the ×100, so they land in a small range from 20205. Fates 4
		// non-foil gives 20245, and Fates 203 gives 20205 + 33*10 = 20535.
		if (cardInfo.cardSet == CardSet.Fates && cardInfo.cardNumber <= 10) {
			score = 20205 + cardInfo.cardNumber * 10;
			if (cardInfo.cardFlag == CardFlag.Foil) score -= 1;
		} else if (cardInfo.cardSet == CardSet.Fates && cardInfo.cardNumber >= 201) {
			score = 20205 + (cardInfo.cardNumber - 200 + 30) * 10;
			if (cardInfo.cardFlag == CardFlag.Foil) score -= 1;
		}
		if (cardInfo.cardSet == CardSet.Lands && cardInfo.cardNumber >= 300) {
			score = 20205 + (cardInfo.cardNumber - 300) * 10 + 2;
			if (cardInfo.cardFlag == CardFlag.Foil) score -= 1;
		}
		// Outside the deck listing, a type filter other than default or sleeves puts cast cost
		// (×10^7) and a subtype band (×10^8) ahead of the set and number ordering.
		if (!forDeckListing) {
			if (type != default(TypeSearch) && type != TypeSearch.sleeves) {
				QuasaRelCard card = new QuasaRelCard(cardInfo.cardNumber, cardInfo.cardSet);
				score += card.castCost * 10000000;
				if (type == TypeSearch.alignedallies) {
					switch (card.cardSubType) {
						case CardSubTypeEnum.Homunculus: score += 100000000; break;
						case CardSubTypeEnum.Templar: score += 200000000; break;
						case CardSubTypeEnum.TwilightTribe: score += 300000000; break;
						case CardSubTypeEnum.Ravager: score += 400000000; break;
						case CardSubTypeEnum.Undead: score += 500000000; break;
						case CardSubTypeEnum.Valnotec: score += 600000000; break;
						case CardSubTypeEnum.Aldmor: score += 700000000; break;
						case CardSubTypeEnum.Yari: score += 800000000; break;
						default: break;
					}
				} else if (type == TypeSearch.items) {
					score += (card.cardSubType == CardSubTypeEnum.Trap) ? 100000000 : 200000000;
				}
			}
		} else {
			// Sleeves and playmats go after every typed card in the deck listing and skip the
			// cast-cost step.
			if (cardInfo.cardSet == CardSet.Sleeves || cardInfo.cardSet == CardSet.Playmat) return score + 600000000;
			QuasaRelCard card = new QuasaRelCard(cardInfo.cardNumber, cardInfo.cardSet);
			switch (card.cardType) {
				case CardTypeEnum.Hero: score += 100000000; break;
				case CardTypeEnum.Ally: score += 200000000; break;
				case CardTypeEnum.Ability: score += 300000000; break;
				case CardTypeEnum.Item: score += 400000000; break;
				case CardTypeEnum.Location: score += 500000000; break;
				default: break;
			}
			// Within each card-type band, cards are ordered by cast cost and then by the base
			// score.
			if (card.cardType != default(CardTypeEnum)) score += card.castCost * 10000000;
		}
		return score;
	}

	public void UpdatePositions (float time) {
		// Positions come from current indices, so this must run after inserts or removals to close
		// gaps.
		for (int i = 0; i < this.cardObjs.Count; i++) {
			this.cardObjs[i].SetPosition(this.GetPositionForIndex(i));
		}
	}

	private Vector3 GetPositionForIndex (int i) {
		Vector3 position = new Vector3(0, 0, 0);
		if (this.isDeck) {
			// A deck lays out one row, stepping 40 units left per slot; for example, i = 2 gives x
			// = -120.
			position.x = -40 - i * 40;
			position.y = 1;
			position.z = -63;
		} else {
			// Other lists use two rows, where i = 3 gives x = -80 and z = 67.
			position.x = -40 - (i / 2) * 40;
			position.y = 1;
			position.z = 17 + (i % 2 * (50));
		}
		return position;
	}

	public void UpdateQuantities () {
		for (int i = 0; i < this.cardObjs.Count; i++) {
			// Redraws every label, for example after adds made with updatePositions false.
			DeckBuilder.DrawNumberOfCard(this.cardObjs[i].gameObject, this.cardObjs[i].quantity);
		}
	}
}
