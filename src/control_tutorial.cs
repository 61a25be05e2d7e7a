/*
 * Runs the tutorial scene as a step sequence held in momento: 0 move right, 1 move left, 2 jump, 3
 * shield, 4 fire, 5 special, 6 final jump, 7 done. Joystick callbacks, nextstep and the step
 * methods each advance one step and set intransicion, which blocks further input for two seconds.
 * Update runs the timed parts: the intro tutorial, ready and fight screens, golem animation
 * resumes and pauses through flags, and loading the Escenario scene at the end. matrixefect
 * briefly slows global time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class control_tutorial : MonoBehaviour {
	public GameObject joystick;
	public GameObject botonsalto;
	public GameObject botonfire;
	public GameObject botonescudo;
	public GameObject tutorial;
	public GameObject fight;
	public GameObject ready;
	public GameObject Aviso;
	public GameObject panel;
	public Animator canvas_anim;
	public Animator btnespecial;
	private float time;
	private float time_to_finish_matrix;
	private float time_to_finish;
	private float time_to_escudo;
	private float time_to_transicion;
	private bool inicio;
	private bool tofight;
	private bool towin;

	private bool katowinner;
	private bool matrix;
	private bool finish;
	private bool habilitarescudo;
	private bool pausar_golem;
	private bool pausar2;
	private bool play_golem;
	private bool yasalto;
	private bool yausoescudo;
	private bool yadisparo;
	private bool yaespecial;
	private bool saltofinal;
	private bool finalizar;
	private bool toready;
	private bool intransicion;

	private int momento;

	private bool round = true;
	private GolemVida golem;
	private player_vida kato;
	public static control_tutorial objeto;
	// Use this for initialization
	void Awake(){
		objeto = this;	
	}
	/// <summary>
	/// Hides every control; play later shows only the joystick, and the jump, shield and fire
	/// buttons appear as their steps are reached.
	/// </summary>
	void Start () {
		pausar ();
		inicio = true;
	
	}

	/// <summary>
	/// Performs the current step's in-game action and then calls that step's handler, which
	/// advances momento; at steps 0, 1 and 7 nothing happens.
	/// </summary>
	public void nextstep(){
		if(!intransicion)
		{
			if(momento == 2)
			{
				player_movimiento.player.saltar ();
				salto ();
			}
			else if(momento == 3)
			{
				escudo.objeto.aparecer_escudo ();
				usoescudo ();
			}
			else if(momento == 4)
			{
				player_fire.objeto.disparar ();
				disparo ();
			}
			else if(momento == 5)
			{
				botones_especial.objeto.ejecutar ();
				usoespecial ();
			}
			else if(momento == 6){
				player_movimiento.player.saltar ();
				salto ();
			}
		}
	}

	public void movio_joystick_derecha(){
		if(!intransicion && momento == 0)
		{
			canvas_anim.SetBool ("move_right", true);
			momento = 1;
			intransicion = true;
		}
	}
	public void movio_joystick_izquierda(){
		// Needs the move_right flag that step 0 sets, so the left move only counts after the right
		// move.
		if(!intransicion && canvas_anim.GetBool ("move_right") && momento == 1)
		{
			canvas_anim.SetBool ("move_left", true);
			canvas_anim.SetBool ("move_right", false);
			botonsalto.SetActive (true);
			momento = 2;
			intransicion = true;
		}
	}
	public void detuvo_joystick(){
	}

	public void salto(){

		if(!intransicion)
		{
			// One method handles two jumps. The first, at step 2, starts a one-second wait before
			// habilitar_escudo. The final one, at step 6, needs saltofinal, which Update sets
			// three seconds after the special.
			if(!saltofinal && momento == 2){
				habilitarescudo = true;
				yasalto = true;
				momento = 3;
				intransicion = true;
			}
			else if(saltofinal && momento == 6)
			{
				Aviso.SetActive (false);
				canvas_anim.SetBool ("salto2", true);
				canvas_anim.SetBool ("especial", false);
				pausar_animacion.objeto.play ();
				// With finalizar set, Update shows the panel after two seconds and loads Escenario
				// after four.
				finalizar = true;
				momento = 7;
				intransicion = true;
			}

		}

	}

	/// <summary>
	/// Runs from Update one second after the first jump: it moves Kato left, resumes animation and
	/// starts a golem punch. pausar_golem freezes animation again about a second later.
	/// </summary>
	public void habilitar_escudo(){
		canvas_anim.SetBool ("jump", true);
		canvas_anim.SetBool ("move_left", false);
		botonescudo.SetActive (true);
		player_movimiento.player.pausar ();
		player_movimiento.player.setpositionizq ();
		pausar_animacion.objeto.play ();
		GolpesGolem.objeto.anim.SetTrigger ("puño3");
		pausar_golem = true;
	}

	public void disparo(){
		if (!intransicion && momento == 4) {
			if (!yadisparo) {

				canvas_anim.SetBool ("fire", true);
				canvas_anim.SetBool ("escudo", false);
				btnespecial.SetTrigger ("roca");
				yadisparo = true;
			}
			momento = 5;
			intransicion = true;
		}
	}
	public void usoescudo(){
		if(!intransicion && momento == 3)
		{
			canvas_anim.SetBool ("jump", false);
			canvas_anim.SetBool ("escudo", true);
			botonfire.SetActive (true);
			// yausoescudo is still false here, so play_golem starts the golem's shield-rejection
			// sequence in Update.
			if (!yausoescudo) {
				play_golem = true;
			}
			momento = 4;
			intransicion = true;
		}
	}

	public void usoespecial(){
		if(!intransicion && momento == 5)
		{
			canvas_anim.SetBool ("jump", false);
			canvas_anim.SetBool ("escudo", false);
			yaespecial = true;
			momento = 6;
			intransicion = true;
		}
	}
	public void pausar(){
		joystick.SetActive (false);
		botonfire.SetActive (false);
		botonsalto.SetActive (false);
		botonescudo.SetActive (false);
	}

	public void play(){
		joystick.SetActive (true);
		pausar_animacion.objeto.pausar ();
		canvas_anim.SetTrigger ("inicio");
	}

	void theend(){
		SceneManager.LoadScene("Escenario");
	}

	void Update () {
		if (intransicion) {
			// Input cooldown: each step's two seconds pass before the next input is accepted.
			time_to_transicion += Time.deltaTime;
			if (time_to_transicion > 2) {
				time_to_transicion = 0;
				intransicion = false;
			}
		}
		if (finalizar) {
			time_to_finish += Time.deltaTime;
			if(time_to_finish>2)
			{
				panel.SetActive (true);
			}
			if (time_to_finish > 4) {
				theend();
			}
		}
		if (yaespecial) {
			// time_to_escudo is shared by the special, play_golem, pausar_golem and
			// habilitarescudo timers; each resets it to 0 when it fires.
			time_to_escudo += Time.deltaTime;
			if(time_to_escudo > 3)
			{
				player_movimiento.player.setpositioncenter();
				GolpesGolem.objeto.anim.SetTrigger ("barrido2");
				Aviso.SetActive (true);
				saltofinal = true;
				yaespecial = false;
				time_to_escudo = 0;
				pausar_golem = true;
				pausar2 = true;
			}
		}
		if (play_golem) {
			time_to_escudo += Time.deltaTime;
			// Two phases 0.5 s apart: first resume animation and set rechazo1, then clear it,
			// return the golem to idle and stop.
			if(time_to_escudo > 0.5f)
			{
				if(!yausoescudo)
				{
					time_to_escudo = 0;
					pausar_animacion.objeto.play ();
					GolpesGolem.objeto.anim.SetBool ("rechazo1", true);
					yausoescudo = true;
				}
				else
				{
					GolpesGolem.objeto.anim.SetBool ("rechazo1", false);
					GolpesGolem.objeto.anim.SetTrigger ("idle");
					play_golem = false;
					time_to_escudo = 0;
				}
			}
		}
		if (pausar_golem) {
			time_to_escudo += Time.deltaTime;
			// Waits 1 s normally, or 1.2 s after the final sweep (pausar2). It then switches the
			// prompt from fire to special and freezes animation.
			if ((time_to_escudo > 1 && !pausar2) || (time_to_escudo > 1.2f && pausar2)) {
				if(pausar2){
					canvas_anim.SetBool ("fire", false);
					canvas_anim.SetBool ("especial", true);				
				}
				pausar_golem = false;
				time_to_escudo = 0;
				pausar_animacion.objeto.pausar ();

			}

		}
		if (habilitarescudo) {
			time_to_escudo += Time.deltaTime;
			if(time_to_escudo > 1){
				habilitarescudo = false;
				habilitar_escudo ();
				time_to_escudo = 0;
			}
		}
		//finaliza el juego;
		if (finish) {
			time_to_finish += Time.deltaTime;
			if(time_to_finish>2)
			{
				theend ();
			}
		
		}
		time += Time.deltaTime;
		// Intro timeline: tutorial shown at 2 s, ready at 4 s, then time resets; fight follows 2 s
		// later and play 2 s after that, about 8 s in all.
		if (inicio && time >= 2) {
			
				// round makes this one-time setup run once during the 2–4 s window.
				if(round)
				{
					tutorial.SetActive (true);
					round = false;
					player_movimiento.player.anim.SetBool ("inicio", false);
					GolpesGolem.objeto.anim.SetBool ("inicio", false);
					escudo.objeto.desactivar_escudoprueba ();
				}
				if(time >= 4)
				{
					tutorial.SetActive (false);
					ready.SetActive (true);

					inicio = false;
					time = 0;
					toready = true;
				}

			
		}
		if (toready && time >= 2) {

			tofight = true;
			toready = false;
			fight.SetActive(true);
			ready.SetActive (false);
			time = 0;

		}
		if (tofight && time >= 2) {

			tofight = false;
			fight.SetActive(false);
			time = 0f;
			play();
		}

		if (matrix) {
			time_to_finish_matrix += Time.deltaTime;
			// Time.deltaTime is scaled by timeScale, so at 0.3 this 0.15 takes about 0.5 real
			// seconds.
			if(time_to_finish_matrix >= 0.15)
			{
				Time.timeScale = 1.0f;			
				matrix = false;	
				time_to_finish_matrix = 0f;
			}
		}
	
	}

	public void matrixefect(){
		matrix = true;
		Time.timeScale = 0.3f;
	}
}
