/*
 * Handles one draggable booster pack in the meltdown pack picker. Awake moves the pack to a screen
 * edge chosen by its type and records where it starts. On press, a pack already chosen leaves the
 * stack of chosen packs and the packs above it drop one unit. On release inside the inset play
 * area, the pack bounces onto the stack and joins addedPacks on MeltdownPackManager. A release
 * outside the area sends it back to its start.
 */
using UnityEngine;

public class MeltdownPack : MonoBehaviour 
{
	public enum PackTypeEnum { COTC, DP, SF };
	public PackTypeEnum packType;
	public int num = 0;
	private Vector3 initialPos, initialRot;
	private MeltdownPackManager manager;

	public void Awake()
	{
		// Only the coordinate matching the pack type is moved to a camera-frustum corner value.
		// The result is stored as the return point for ReturnToInitialPosition.
		Vector3 initialPos = gameObject.transform.localPosition;
		Vector3[] corners = NGUITools.GetWorldCorners(Camera.main, Camera.main.transform.localPosition.y);
		float initialX = initialPos.x;
		float initialY = initialPos.y;
		float initialZ = initialPos.z;
		if(packType == PackTypeEnum.COTC){ 
			initialZ = corners[0].z;
		
		}
		else if(packType == PackTypeEnum.DP){ 
			initialX = corners[0].x;
		}
		else if(packType == PackTypeEnum.SF){ 
			initialX = corners[2].x;
		}
		this.initialPos = new Vector3(initialX, initialY, initialZ);
		gameObject.transform.localPosition = this.initialPos;

		this.initialRot = gameObject.transform.localEulerAngles;
		// The list of chosen packs lives on the MeltdownPackManager attached to the main camera.
		manager = Camera.main.GetComponent<MeltdownPackManager>();
	}

	public void Update()
	{
	}

	private void OnPress(bool pressed){
		if (pressed)
		{ 
			if (manager.addedPacks.Contains(this))
			{
				// Keeps the stack heights gapless. With packs at y -13, -12 and -11, removing the
				// -12 pack moves the -11 pack down to -12.
				for (int i = 0; i < manager.addedPacks.Count; i++)
				{
					if (manager.addedPacks[i].transform.position.y > gameObject.transform.position.y)
					{
						manager.addedPacks[i].transform.position = new Vector3(manager.addedPacks[i].transform.position.x, manager.addedPacks[i].transform.position.y - 1.0f, manager.addedPacks[i].transform.position.z);
					}
				}
                manager.addedPacks.Remove(this);
			}
			// The pressed pack is set to height 0 while held.
			gameObject.transform.position = new Vector3(gameObject.transform.position.x, 0f, gameObject.transform.position.z);
        }
		else 
		{
			Vector3[] corners = NGUITools.GetWorldCorners(Camera.main, Camera.main.transform.localPosition.y);
			Vector3 currPos = gameObject.transform.position;
			// The release counts as a drop only within the area inset 4 units from the corner
			// bounds.
			if (currPos.x <= corners[0].x - 4.0f && currPos.x >= corners[2].x + 4.0f
				&& currPos.z <= corners[0].z - 4.0f && currPos.z >= corners[1].z + 4.0f
				)
			{
				// The drop height is -13 plus the current count, so the first pack lands at -13,
				// the second at -12, and so on.
				iTween.MoveTo(gameObject, iTween.Hash("time", 0.5f, "y", -13 + manager.addedPacks.Count, "easeType", iTween.EaseType.easeOutBounce));
				iTween.PunchRotation(gameObject, iTween.Hash("time", 0.5f, "z", 10));	
				iTween.RotateBy(gameObject, iTween.Hash("time", 0.5f, "y", Random.Range(-0.1f, 0.1f)));
                // The Contains check stops a repeated release from adding the pack twice.
                if (!manager.addedPacks.Contains(this))
                {
                    manager.addedPacks.Add(this);
                }
			}
			else
			{
				ReturnToInitialPosition();
			}
		}
	}

	public void ReturnToInitialPosition()
	{
		iTween.MoveTo(gameObject, iTween.Hash("time", 0.5f, "position", initialPos));
		iTween.RotateTo(gameObject, iTween.Hash("time", 0.5f, "rotation", initialRot));
	}

}
