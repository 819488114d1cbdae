/*
 * Infinity Core is an Elemental item whose ability costs 2. It moves one ally from the graveyard
 * into the deck, shuffles, and heals the player's hero by 2. CanUseAbility depends on
 * GetAbilityTargets finding at least one ally in the graveyard.
 */
using UnityEngine;
using System.Collections.Generic;

public class InfinityCoreCard : SpecificCard {
		//Ability: Return an Ally from your graveyard to your deck, shuffle your deck and heal your hero by 2.

		public InfinityCoreCard () {}

		public override void Init() {
				parent.cardName = "Infinity Core";
				parent.rarity = RarityEnum.Common;
				parent.usableBy = UsableBy.Elemental;
				parent.cardType = CardTypeEnum.Item;
				parent.cardSubType = CardSubTypeEnum.Artifact;
				parent.castCost = 2;
		}

		public override bool CanCast() {
				return CanCastOnlyOneItem();
		}

		public override void OnCast() {
				GameModel.AddItem(parent);
		}

		public override int AbilityCost() {
				return 2;
		}


		public override bool CanUseAbility() {
				return GetAbilityTargets().Count > 0;
		}

		public override int NumberOfAbilityTargets() {
				return 1;
		}

		public override List<QuasaRelCard> GetAbilityTargets() {
				List<QuasaRelCard> allyList = new List<QuasaRelCard> ();
				for (int a = 0; a < GameModel.GraveyardCount (); a++) {
						QuasaRelCard card = GameModel.GetGraveyard (a);
						if (card.cardType != CardTypeEnum.Ally) continue;
						allyList.Add (card);
				}
				return allyList;
		}

		public override void StartTargeting() {
				targets.Clear ();
				MoveToCastPosition();
				MoveCameraToPlayer();
		}
		
		public override void OnUseAbility() {
				// The graveyard display is closed before the chosen card is taken out of the
				// graveyard and added to the deck.
				GraveyardListDisplay.CloseGraveyard();
				GameModel.RemoveGraveyard(targets[0], true);
				GameModel.AddDeck (targets[0]);

				// The shuffle argument is the sum of both deck sizes and both heroes' current
				// health. For example, 20 + 18 cards and 25 + 30 health give 93.
				int totalCount = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth

					+ GameModel.GetEnemyHero().curHealth;
				GameModel.ShuffleDeck(totalCount);
				GameModel.GetHero ().Heal(2);
		}
}
