/*
 * Moves the main camera between a fixed set of table views and supplies the positions and
 * rotations used to display a card close up. Views change through keys 1 to 4, the scroll wheel
 * (via CycleCamera and CycleCameraDown) or direct calls from other code; all of these go through
 * MoveCamera. MoveCamera tweens the camera with sTween and records the new view in the shared
 * static curPosition, which the cycle methods read to pick the next view. Calls not marked as
 * user-driven are ignored while fixedCamera is true.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour{
	
	public static bool fixedCamera = true;
/// <summary>
/// Last view requested through MoveCamera; it is set even for Neutral, which has no camera branch,
/// so it can differ from where the camera actually sits.
/// </summary>
public static CameraPosition curPosition = CameraPosition.Player;
	public enum CameraPosition{
		All,
		Player,
		Hand,
		Hero,
		Enemy,
		EnemyHand,
		Neutral,
	}
	
		void Start() {

		sTween.stop( Camera.main.gameObject );
		
		// Passing true lets this opening move through even while fixedCamera is set.
		MoveCamera(CameraPosition.All,true);
		
	sTween.Simulate(Camera.main.gameObject,2.0f);
	}
	
	// Update is called once per frame
	void Update () {
				// Each guard skips all camera input for the frame: while simulating, without a
				// Gameplay instance, while input is blocked, or while chat, options or help is
				// open.
				if (GameModel.isSimulating) {
				return;
		}
		
		if(Gameplay.Instance==null){
			return;
		}
		
		if(Gameplay.Instance.blockedInput){
			return;
		}
		
		if(HeaderMenu.Instance.isShowingChat){
			return;
		}
		
		if(HeaderMenu.Instance.optionsPanel.activeSelf){
			return;
		}
		
		if(HeaderMenu.Instance.helpPanel.activeSelf){
			return;
		}
		
		
		
		// The else-if chain handles one key per frame; if several are pressed, the first in the
		// order 1, 2, 3, 4 wins.
		if (Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.Keypad1) ){
		    MoveCamera(CameraPosition.Hand,true);
	    }
		else if(Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKeyDown(KeyCode.Keypad2)){
	        MoveCamera(CameraPosition.Player,true);
	    }
		else if(Input.GetKeyDown(KeyCode.Alpha3) || Input.GetKeyDown(KeyCode.Keypad3)){
	        MoveCamera(CameraPosition.All,true);
	    }
		else if(Input.GetKeyDown(KeyCode.Alpha4) || Input.GetKeyDown(KeyCode.Keypad4)){
	        MoveCamera(CameraPosition.Enemy,true);
	    }
	    
	    
	    if (Input.GetAxis("Mouse ScrollWheel") > 0){
	    	// Scrolling is ignored while the camera is still tweening, so one wheel flick cannot
	    	// skip several views.
	    	if(!sTween.IsMoving(Camera.main.gameObject)){
	    		CycleCamera();
	    	}
	    }
	    else if (Input.GetAxis("Mouse ScrollWheel") < 0){
	    	if(!sTween.IsMoving(Camera.main.gameObject)){
				CycleCameraDown();
			}
	    }
	}
	
	/// <summary>
	/// Steps forward through Hand, Player, All, Enemy and back to Hand; Hero, EnemyHand and Neutral
	/// also go to Hand.
	/// </summary>
	public static void CycleCamera(){
		
		if( curPosition == CameraPosition.Hand){
			MoveCamera(CameraPosition.Player,true);
		}
		else if(curPosition == CameraPosition.Player){
			MoveCamera(CameraPosition.All,true);
		}
		else if(curPosition == CameraPosition.All){
			MoveCamera(CameraPosition.Enemy,true);
		}
		else{
			MoveCamera(CameraPosition.Hand,true);
		}
	}
	
	/// <summary>
	/// Steps the reverse way: Hand to Enemy, Player to Hand, All to Player; any other view, such as
	/// Enemy, goes to All.
	/// </summary>
	public static void CycleCameraDown(){
		
		if( curPosition == CameraPosition.Hand){
			MoveCamera(CameraPosition.Enemy,true);
		}
		else if(curPosition == CameraPosition.Player){
			MoveCamera(CameraPosition.Hand,true);
		}
		else if(curPosition == CameraPosition.All){
			MoveCamera(CameraPosition.Player,true);
		}
		else{
			MoveCamera(CameraPosition.All,true);
		}
	}
	
	/// <summary>
	/// Calls from game logic land here and do nothing while fixedCamera is true.
	/// </summary>
	public static void MoveCamera(CameraPosition target){
		MoveCamera(target,false);
	}
	
	public static void MoveCamera(CameraPosition target, bool movedByUser){
			if (GameModel.isSimulating) {
				return;
		}
		
		if(fixedCamera && !movedByUser){
		return;
		}
		
				// A pending input wait also blocks the move; curPosition then stays unchanged.
				if(Gameplay.Instance!=null){if(Gameplay.Instance.blockedInput || Gameplay.Instance.waitForInput){return;}}

		if(target == CameraPosition.All){
		
		sTween.moveTo(Camera.main.gameObject, 0.5f, 0f, -35f, 330f, 11f );
		
		sTween.rotateTo( Camera.main.gameObject,  0.5f, 0f, 70f, 180f,  0f );
			   
			   
		}
		else if(target == CameraPosition.Hand){
		
		sTween.moveTo(Camera.main.gameObject, 0.5f, 0f, -32f, 120f, 34f );
		
		sTween.rotateTo( Camera.main.gameObject,  0.5f, 0f, 90f, 180f,  0f );
			   
			   
		}
		else if( target == CameraPosition.Player  || target == CameraPosition.Hero ){
		
		
		sTween.moveTo(Camera.main.gameObject, 0.5f, 0f, -39f, 239f, 4f );
		
		sTween.rotateTo( Camera.main.gameObject,  0.5f, 0f, 85f, 180f,  0f );
			   
		}
		else if(target == CameraPosition.Enemy || target == CameraPosition.EnemyHand){
		
		sTween.moveTo(Camera.main.gameObject, 0.5f, 0f, -39f, 211f, -176f );
		
		sTween.rotateTo( Camera.main.gameObject,  0.5f, 0f, 70f, 180f,  0f );
		}
			   curPosition = target;
			   
			   // Any card open in the close-up view is hidden so it does not stay over the new
			   // view.
			   if(Gameplay.Instance!=null && Gameplay.Instance.clickedCard != null ){
				   Gameplay.Instance.HideCard();
			   }
	}

	
	public static Vector3 GetAttackPos(QuasaRelCard obj, bool isAttacker){
		// Attacker sits at x = -20 and defender at x = 20, both at z = 57; the card argument does
		// not affect the result.
		Vector3 pos = new Vector3(20,0,57);
		if(isAttacker){
			pos.x = -20;
		}
		return pos;
	}
	
	public static Vector3 GetShowCardRot(QuasaRelCard obj){
		// A face-down card is shown face up (z = 0) to its owner when not observing, when it sits
		// in a graveyard, removed or list display, or in a viewable enemy hand; otherwise it gets
		// z = 180.
		if(obj.isPlayedFaceDown){
			if(!GameManager.mpIsObserving && obj.ownerSide == 0){  //0 = player 
				return new Vector3(90,180,0);
			}
			if(GameModel.GraveyardContains(obj) || GraveyardListDisplay.displayCard.Contains(obj) || DeckListDisplay.displayCard.Contains(obj) || GameModel.RemovedContains(obj)){
				return new Vector3(90,180,0);
			}
			if(GameModel.EnemyHandContains(obj) && GameModel.CanViewEnemyHand()){
				return new Vector3(90,180,0);
			}
			
			return new Vector3(90,180,180);
		}
		// Location cards are turned sideways, with the y and z angles swapped between owner side 0
		// (270, 90) and the other side (90, 270).
		if(obj.cardType == CardTypeEnum.Location){
			float rot = 270;
			float rot180 = 90;
			if(obj.ownerSide != 0){ //0 = player
				rot = 90; 
				rot180 = 270;
			}
			return new Vector3(0,rot,rot180);
		}
		return new Vector3(90,180,0);
	}
	
	public static Vector3 GetShowCardPos(QuasaRelCard obj = null){
		// Screen heights of 320 or 640 get a higher, nearer position; every other height uses (0,
		// 0, 54).
		if(Screen.height == 320 || Screen.height == 640){ //special for iPhone
			return new Vector3(0,2.0f,46);
		}
		else{
			return new Vector3(0,0.0f,54);
		}
	}
}
