/*
 * Runs the meltdown pack selection scene. It hides the header, shows the scene help, and offers
 * Back to the Lobby and, once exactly four packs are chosen, Next. Next tallies the chosen packs
 * by type into GameManager, sets the deck builder to meltdown mode and loads DeckBuilder.
 */
using System.Collections.Generic;
using UnityEngine;

public class MeltdownPackManager : MonoBehaviour
{
	public List<MeltdownPack> addedPacks = new List<MeltdownPack>();
	public Texture2D goldTexture;

	/// <summary>
	/// 0 means still choosing, 1 means Next was pressed, and 2 means packs were tallied and the
	/// scene load started, so the tally runs only once.
	/// </summary>
	private int exitCount = 0;

	public void Awake()
	{
		HeaderMenu header = HeaderMenu.Instance;
		header.HideHeader();
	}

	public void Start()
	{
		HeaderMenu.ShowHelp(HeaderMenu.HelpID.meltdown, null);
	}

    public void OnGUI()
	{
	    if (!HeaderMenu.CanDrawOtherGUI())
	    {
	        return;
	    }

		GameManager.GetNewGUISkin();
		int s = GameManager.GetGUIScale();

		GameManager.GUILayoutTopCenter();
		GUILayout.Label("Choose your 4 packs to begin");
		GameManager.GUILayoutTopCenterEnd();

		GameManager.GUILayoutBottomLeft();
		GUILayout.Space(40 * s);
		if (GUILayout.Button("Back"))
		{
			GameManager.PressedGUIButton();
			GameManager.LoadScene("Lobby");
		}
		GameManager.GUILayoutBottomLeftEnd();

		// Next appears only with exactly four chosen packs and before it has been pressed.
		if (addedPacks.Count == 4 && exitCount == 0) 
		{
			GameManager.GUILayoutBottomRight();
			if (GUILayout.Button("Next"))
			{
				GameManager.PressedGUIButton();
                exitCount = 1;
			}
			GameManager.GUILayoutBottomRightEnd();
		}

		if(exitCount == 1)
		{
			// The state moves to 2 before the tally, so later OnGUI calls in this or coming frames
			// do not reload the scene.
			exitCount = 2;
			GameManager.cotcPacks = 0;
			GameManager.dpPacks = 0;
			GameManager.sfPacks = 0;

			for (int i = 0; i < addedPacks.Count; i++)
			{
				if(addedPacks[i].packType == MeltdownPack.PackTypeEnum.COTC){
					GameManager.cotcPacks++;
				}
				else if(addedPacks[i].packType == MeltdownPack.PackTypeEnum.DP){
					GameManager.dpPacks++;
				}
				else if(addedPacks[i].packType == MeltdownPack.PackTypeEnum.SF){
					GameManager.sfPacks++;
				}
			}

			GameManager.mpw = string.Empty;
			GameManager.mid = 0;
			GameManager.deckBuilderType = GameManager.DeckBuilderTypeEnum.meltdown;
			GameManager.LoadScene("DeckBuilder");
		}
	}
}
