/*
 * Turns the horizontal joystick axis into player movement calls each frame by comparing it with
 * the previous frame's value. It then stores the new value and passes it to the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class controles : MonoBehaviour {
	
	private float joistickstate;
	
	// Update is called once per frame
	void Update () {
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal")<0 && joistickstate <0){
			player_movimiento.player.mover_izquierda();
		}
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal")>0 && joistickstate >0){
			player_movimiento.player.mover_derecha();
		}
		// A change of direction or a start from rest calls a stop first. A previous value of 0 and
		// a current one of -0.4 calls detener_derecha, and moving left begins on the next frame,
		// once both values are negative.
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal")<0 && joistickstate >=0){
			player_movimiento.player.detener_derecha();
		}
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal")>0 && joistickstate <=0){
			player_movimiento.player.detener_izquierda();
		}
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal")==0 && joistickstate ==0){
			player_movimiento.player.detener();
		}

		joistickstate=UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
		player_movimiento.player.setvaluex(joistickstate);
	}
}
