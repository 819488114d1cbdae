using System.Collections.Generic;
using EnhancedUI;
using SharpUnit;
using UnityEngine;
using UnityEngine.SceneManagement;

// The EnhancedScroller demos: the menu opens one by its build index, its list makes an item for
// each datum, showing it, and the demo goes back to the menu.
public class MenuDemo_Test : TestCase
{
	private List<string> buildScenes;

	public override void SetUp()
	{
		// The real build list is kept here and put back in TearDown.
		buildScenes = SceneManager.buildScenes;
		SceneManager.buildScenes = new List<string> { "Menu", "Demo6" };
		SceneManager.pendingScene = null;
	}

	public override void TearDown()
	{
		PlayerLoop.UnloadScene();
		SceneManager.buildScenes = buildScenes;
		SceneManager.pendingScene = null;
	}

	[Test]
	public void TestDemoOpenedByIndexListsItsDataAndReturns()
	{
		// The button's argument is the build index as text. Index 1 is Demo6 in the list set
		// above.
		PlayerLoop.PlaceInScene(typeof(Menu), "Menu").SendMessage("ButtonClicked", "1");
		Assert.AreEqual("Demo6", SceneManager.pendingScene);

		PlayerLoop.UnloadScene();
		Demo6 demo = (Demo6)PlayerLoop.PlaceInScene(typeof(Demo6), "Demo6");
		// A placed item serves as the prefab, hidden so only the list's copies show.
		demo.scroller.listItemPrefab = (ListItemBase)PlayerLoop.PlaceInScene(typeof(Demo6ListItem), "Demo6ListItem");
		demo.scroller.listItemPrefab.gameObject.SetActive(false);
		PlayerLoop.Frame(0.1f);
		// One frame makes an item for each of the demo's 1000 data, their rows numbered 0 to 999.
		Assert.AreEqual(1000, demo.scroller.listItems.Count);
		Assert.AreEqual("0", ((Demo6ListItem)demo.scroller.listItems[0]).rowNumberText.text);
		Assert.AreEqual("999", ((Demo6ListItem)demo.scroller.listItems[999]).rowNumberText.text);

		demo.SendMessage("GotoMenu");
		Assert.AreEqual("Menu", SceneManager.pendingScene);
	}
}
