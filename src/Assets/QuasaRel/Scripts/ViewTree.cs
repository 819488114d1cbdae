/*
 * Draws a knockout bracket with Unity's immediate-mode GUI, rebuilt from the TourMatch string on
 * every OnGUI pass. The parsed names fill a list whose first Size entries form the first column.
 * Each later column has half as many boxes and twice the row spacing, and sits PlayerWidth plus
 * two MatchDistance further right. After each column the list is trimmed from the front, so index
 * 0 becomes the next column's first slot; empty slots read "Waiting ..." or "Champion".
 */
using UnityEngine;
using System.Collections.Generic;
using I2.Loc;

public class ViewTree : MonoBehaviour
 {
	public string TourMatch = "1:132:Mira3:135:mira4#2:129:mira1:130:mira2#3:";
	public int MatchDistance = 50;
	public Dictionary<string, string> stateMatch;
	public int Size;
	public int PlayerWidth;
	public int PlayerHeight;
	public int ori = 100;
	
	// Use this for initialization
	void Start ()
	{
		// Start overwrites these inspector fields with fixed values, so settings made in the
		// inspector are replaced when the component starts.
		TourMatch="1:132:Mira3:135:mira4#2:129:mira1:130:mira2#3:";
		Size =4;
		PlayerHeight = 30;
		PlayerWidth = 100;
		MatchDistance = 50;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	void OnGUI() {
		// OnGUI can run several times per frame. The dictionary and the whole bracket are rebuilt
		// on each call, and nothing is kept between passes.
		stateMatch = new Dictionary<string, string>();
		TournamentTree ();
	}

	void TournamentTree()
	{

		string[] Level_List;
		// Each '#'-separated segment longer than two characters adds its third and fifth ':'
		// fields. For the default string this gives Mira3, mira4, mira1 and mira2, and the
		// trailing "3:" is skipped.
		Level_List = TourMatch.Split('#');
		List<string> _playerTree = new List<string>();
		for(int j = 0;j < Level_List.Length;j ++)
		{
			if(Level_List[j].Length > 2)
			{
				_playerTree.Add(Level_List[j].Split(':')[2]);
				_playerTree.Add(Level_List[j].Split(':')[4]);
			}
		}
		// The limit 13 - Count shrinks as entries are added. With four parsed names i runs from 0
		// to 4, so the list ends with nine entries, five of them empty.
		for(int i = 0; i < 13-_playerTree.Count;i ++)
		{
			_playerTree.Add(string.Empty);
		}
		int x = 10;
		int height = Screen.height / Size;
		// Even rows are the upper member of each pair. Their connector runs right, then down half
		// a row to meet the odd row below, and the round label and the Observing button sit at
		// that point.
		for(int i = 0;i < Size ;i +=2)
		{

				Rect _rect = new Rect(x, i * height + PlayerHeight / 2, PlayerWidth, PlayerHeight);
				GUI.Box(_rect, _playerTree[i]);
			bool x_shape = false;
			// A name that appears again later in the list also fills a later slot, and its
			// connector lines are then drawn with 4 instead of 1.
			for(int j = i+1;j < _playerTree.Count;j ++)
			{
				if(	_playerTree[j] == _playerTree[i])
				{
					x_shape = true;
					break;
				}
			}
			float _staticality = 1;
			if(x_shape)
			_staticality = 4;
			Vector2 _point1 = new Vector2(x + PlayerWidth, i * height + PlayerHeight / 2 + PlayerHeight / 2);
			Vector2 _point2 = new Vector2(x + PlayerWidth + MatchDistance, i * height + PlayerHeight / 2 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2,_staticality);
			_point1 = _point2;
			_point2 = new Vector2(x + PlayerWidth + MatchDistance, i * height + PlayerHeight / 2 + height/2 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2,_staticality);
			GUI.Label(new Rect(_point2.x + 5, _point2.y - 20, 30, 20), "3"); 
			if (GUI.Button(new Rect(_point2.x - 105, _point2.y - 15, 100,30), "Observing"))
			{
				
			}
			_point1 = _point2;
			_point2 = new Vector2(x + PlayerWidth + MatchDistance + MatchDistance, i * height + PlayerHeight / 2 + height/2 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2,_staticality);

			
		}

		// Odd rows mirror the even pass: the connector goes up half a row to the same midpoint,
		// which is labelled "1".
		for(int i = 1;i < Size ;i +=2)
		{
			
			Rect _rect = new Rect(x, i * height + PlayerHeight / 2, PlayerWidth, PlayerHeight);
			GUI.Box(_rect, _playerTree[i]);
			bool x_shape = false;
			for(int j = i+1;j < _playerTree.Count;j ++)
			{
				if(	_playerTree[j] == _playerTree[i])
				{
					x_shape = true;
					break;
				}
			}
			
			float _staticality = 1;
			if(x_shape)
				_staticality = 4;
			Vector2 _point1 = new Vector2(x + PlayerWidth, i * height + PlayerHeight / 2 + PlayerHeight / 2);
			Vector2 _point2 = new Vector2(x + PlayerWidth + MatchDistance, i * height + PlayerHeight / 2 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2, _staticality);
			_point1 = _point2;
			_point2 = new Vector2(x + PlayerWidth + MatchDistance, i * height + PlayerHeight / 2 - height/2 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2, _staticality);
			GUI.Label(new Rect(_point2.x + 5, _point2.y + 1, 30, 20), "1"); 
			_point1 = _point2;
			_point2 = new Vector2(x + PlayerWidth + MatchDistance + MatchDistance, i * height + PlayerHeight / 2 - height/2 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2, _staticality);
		}
		// Drops the Size first-column names. After this, the list starts with the second column's
		// slots.
		for(int i = 0;i < Size ;i ++)
		{
			_playerTree.RemoveAt(0);
		}

		// For the next column, x moves right past the box and both connector segments, and the row
		// pitch doubles; Max = Size / 2 boxes.
		x +=  PlayerWidth + MatchDistance*2;
		height *= 2;
		int Max = Size / 2;
		

		for(int i = 1;i <= Max ;i +=2)
		{
			// Centres the box between its two feeding rows. With first-column pitch H, height is
			// now 2H, so i = 1 gives H/2 + 15 (midway between rows 0 and 1) and i = 2 gives 2.5H +
			// 15 (midway between rows 2 and 3).
			float y1 = i * height + PlayerHeight / 2 - height/2 - height/4;


			Rect _rect = new Rect(x, y1, PlayerWidth, PlayerHeight);
			if(_playerTree[i - 1] != string.Empty)
			GUI.Box(_rect, _playerTree[i - 1]);
			else
			GUI.Box(_rect, "Waiting ...");
			bool x_shape = false;
			// From this column on, the search starts at i, one past the slot's own index i - 1. It
			// skips empty slots, so two "Waiting ..." boxes never count as the same name.
			for(int j = i;j < _playerTree.Count;j ++)
			{
				if(	_playerTree[j] != string.Empty && _playerTree[j] == _playerTree[i - 1])
				{
					x_shape = true;
					break;
				}
			}
			
			float _staticality = 1;
			if(x_shape)
				_staticality = 4;
			Vector2 _point1 = new Vector2(x + PlayerWidth, y1 + PlayerHeight / 2);
			Vector2 _point2 = new Vector2(x + PlayerWidth + MatchDistance, y1 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2, _staticality);
			_point1 = _point2;
			_point2 = new Vector2(x + PlayerWidth + MatchDistance, y1 + height/2 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2, _staticality);
			_point1 = _point2;
			GUI.Label(new Rect(_point2.x + 5, _point2.y - 20, 30, 20), "3"); 
			if (GUI.Button(new Rect(_point2.x - 105, _point2.y - 15, 100,30), "Observing"))
			{
				
			}
			_point2 = new Vector2(x + PlayerWidth + MatchDistance + MatchDistance, y1 + height/2 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2, _staticality);
		}
		
		for(int i = 2;i <= Max ;i +=2)
		{
			float y1 = i * height + PlayerHeight / 2 - height/2 - height/4;

			Rect _rect = new Rect(x, y1, PlayerWidth, PlayerHeight);
			bool x_shape = false;
			if(_playerTree[i - 1] != string.Empty)
			GUI.Box(_rect, _playerTree[i - 1]);
			else
			GUI.Box(_rect, "Waiting ...");
			for(int j = i;j < _playerTree.Count;j ++)
			{
				if(	_playerTree[j] != string.Empty && _playerTree[j] == _playerTree[i - 1])
				{
					x_shape = true;
					break;
				}
			}
			
			float _staticality = 1;
			if(x_shape)
				_staticality = 4;
			Vector2 _point1 = new Vector2(x + PlayerWidth, y1 + PlayerHeight / 2);
			Vector2 _point2 = new Vector2(x + PlayerWidth + MatchDistance, y1 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2, _staticality);
			_point1 = _point2;
			_point2 = new Vector2(x + PlayerWidth + MatchDistance, y1 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2, _staticality);
			_point1 = _point2;
			_point2 = new Vector2(x + PlayerWidth + MatchDistance, y1 - height/2 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2, _staticality);
			_point1 = _point2;
			GUI.Label(new Rect(_point2.x + 5, _point2.y + 1, 30, 20), "1"); 
			_point2 = new Vector2(x + PlayerWidth + MatchDistance + MatchDistance, y1 - height/2 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2, _staticality);
			
		}

		// For the third column the pitch becomes 4H and Max = Size / 4, which is 1 for Size 4,
		// after the Size / 2 second-column entries are dropped.
		x +=  PlayerWidth + MatchDistance*2;
		height *= 2;
		Max = Size / 4;

		for(int i = 0;i < Size/2 ;i ++)
		{
			_playerTree.RemoveAt(0);
		}

		for(int i = 1;i <= Max ;i +=2)
		{
			// The height/8 offset again centres the box: for i = 1 and pitch 4H it gives 1.5H +
			// 15, midway between the second column's two boxes.
			float y1 = i * height + PlayerHeight / 2 - height/2 - height/8;
			
			
			Rect _rect = new Rect(x, y1, PlayerWidth, PlayerHeight);
			// When i reaches Max, this slot is the last box of the bracket. It shows the stored
			// name or "Champion", and the loop stops without drawing connectors.
			if(i == Max)
			{
				if(_playerTree[i - 1] != string.Empty)
				GUI.Box(_rect,_playerTree[i - 1]);
				else
				GUI.Box(_rect, "Champion");
				break;
			}
			bool x_shape = false;
			if(_playerTree[i - 1] != string.Empty)
			GUI.Box(_rect, _playerTree[i - 1]);
			else
			GUI.Box(_rect, "Waiting ...");
			for(int j = i;j < _playerTree.Count;j ++)
			{
				if(	_playerTree[j] != string.Empty && _playerTree[j] == _playerTree[i - 1])
				{
					x_shape = true;
					break;
				}
			}
			
			float _staticality = 1;
			if(x_shape)
				_staticality = 4;
			Vector2 _point1 = new Vector2(x + PlayerWidth, y1 + PlayerHeight / 2);
			Vector2 _point2 = new Vector2(x + PlayerWidth + MatchDistance, y1 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2, _staticality);
			_point1 = _point2;
			_point2 = new Vector2(x + PlayerWidth + MatchDistance, y1 + height/2+ PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2, _staticality);
			_point1 = _point2;
			GUI.Label(new Rect(_point2.x + 5, _point2.y - 20, 30, 20), "3"); 
			if (GUI.Button(new Rect(_point2.x - 105, _point2.y - 15, 100,30), "Observing"))
			{
				
			}
			_point2 = new Vector2(x + PlayerWidth + MatchDistance + MatchDistance, y1 + height/2+ PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2, _staticality);
		}
		
		for(int i = 2;i <= Max ;i +=2)
		{
			float y1 = i * height + PlayerHeight / 2 - height/2 - height/8;

			Rect _rect = new Rect(x, y1, PlayerWidth, PlayerHeight);
			if(_playerTree[i - 1] != string.Empty)
			GUI.Box(_rect, _playerTree[i - 1]);
			else
			GUI.Box(_rect, "Waiting ...");
			bool x_shape = false;
			for(int j = i;j < _playerTree.Count;j ++)
			{
				if(	_playerTree[j] != string.Empty && _playerTree[j] == _playerTree[i - 1])
				{
					x_shape = true;
					break;
				}
			}
			
			float _staticality = 1;
			if(x_shape)
				_staticality = 4;
			Vector2 _point1 = new Vector2(x + PlayerWidth, y1 + PlayerHeight / 2);
			Vector2 _point2 = new Vector2(x + PlayerWidth + MatchDistance, y1 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2, _staticality);
			_point1 = _point2;
			_point2 = new Vector2(x + PlayerWidth + MatchDistance, y1 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2, _staticality);
			_point1 = _point2;
			_point2 = new Vector2(x + PlayerWidth + MatchDistance, y1 - height/2 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2, _staticality);
			_point1 = _point2;
			GUI.Label(new Rect(_point2.x + 5, _point2.y + 1, 30, 20), "1"); 
			_point2 = new Vector2(x + PlayerWidth + MatchDistance + MatchDistance, y1 - height/2 + PlayerHeight / 2);
			Drawing.LineZ(_point1, _point2, _staticality);
		}

		x +=  PlayerWidth + MatchDistance*2;
		height *= 2;
		// For the fourth column, Max = Size / 8 is 0 for Size 4 by integer division, so the block
		// below draws nothing. It draws a single mid-screen box only when Max is 1.
		Max = Size / 8;

		for(int i = 0;i < (Size/4) ;i ++)
		{
			_playerTree.RemoveAt(0);
		}

		if(Max == 1)
		{

			float y1 = Screen.height/2-PlayerHeight + 5;
		
			
			Rect _rect = new Rect(x, y1, PlayerWidth, PlayerHeight);
			if(_playerTree[0] == string.Empty)
			GUI.Box(_rect, "Champion");
			else
			GUI.Box(_rect,_playerTree[0]);
		}
	}
	
}
