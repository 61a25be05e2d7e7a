/*
 * Runs a best-of-three fight between Kato and the golem. Start pauses both fighters and hides the
 * touch controls. Update then walks a chain of timed stages that share one timer, reset at each
 * step: round banner, fight banner, then play. nexlevel ends a round, counts wins and schedules
 * either the next round or the end screen, while the matrix methods slow game time for a short
 * while.
 */
using UnityEngine;

public class ControlGame : MonoBehaviour {

	public static ControlGame objeto;
	public GameObject joystick;
	public GameObject botonsalto;	
	public GameObject botonfire;
	public GameObject botonescudo;
	public GameObject round1;
	public GameObject round2;
	public GameObject round3;
	public GameObject fight;
	public GameObject katowin;
	public GameObject golemwin;
	public GameObject canvasfin;
	public GameObject katowinc;
	public GameObject golenwinc;
	public GameObject perfecttext;

	public GameObject splash;
	public GameObject canvasPuntos;



	/// <summary>
	/// time is the shared stage timer read by the towin, mostrarperfect, inicio and tofight stages.
	/// Each stage resets it when it hands over, so their thresholds are measured from the previous
	/// step.
	/// </summary>
	float time;
	float time_to_finish_matrix;
	float time_to_finish;
	float time_to_Settriger;
	float time_to_finish_matrix2;
	bool inicio=false;
	bool tofight=false;
	bool towin=false;
	bool katowinner=false;
	bool matrix=false;
	bool finish=false;
	bool set_triger_golem = false;
	bool set_triger_kato = false;
	bool perfect = false;
	bool mostrarperfect = false;
	bool matrix2 = false;

	public GameObject Panelsplahs;

	/// <summary>
	/// round and banderaRugido start true and are never set back, so the round1 banner at 2 s and
	/// the roar play only in the first intro.
	/// </summary>
	bool round=true;
	bool banderaRugido=true;
	int level=1;

	int katowins;
	int golemwins;


	GolemVida golem;
	player_vida kato;

	void Awake(){
		
		objeto=this;
	}
	// Use this for initialization
	void Start () {
		canvasPuntos.SetActive (false);
		golem=GolemVida.objeto;
		kato=player_vida.objeto_vida;
		pausar();
		inicio =true;
	}

	public void pausar(){
		kato.pausar();
		golem.pausar();
		joystick.SetActive(false);
		botonfire.SetActive(false);
		botonsalto.SetActive(false);
		botonescudo.SetActive(false);
	}

	public void play(){
		kato.play();
		golem.play();
		joystick.SetActive(true);
		botonfire.SetActive(true);
		botonsalto.SetActive(true);
		botonescudo.SetActive(true);
		Control_tiempo.objeto.playtime();
	}

	void show_round(bool show){
		if (level==1){
			round1.SetActive(show);
		}
		if(level==2){
			round2.SetActive(show);
		}
		if(level==3){
			round3.SetActive(show);
		}
	}

	void show_win(bool show){
		if(katowinner){
			katowin.SetActive(show);
		}else{
			golemwin.SetActive(show);
		}
	}

	/// <summary>
	/// Called with the round's winner. Time stops, the winner's count rises and the loser's fall
	/// animation is queued for Update. Two wins for either side end the match. Otherwise level
	/// moves to 2 or 3, which changes the shield and ambience and clears slow motion, and the win
	/// banner stays up for 4 s before the next intro.
	/// </summary>
	public void nexlevel(bool katowinbool){
		Control_tiempo.objeto.stoptime ();
		katowinner=katowinbool;
		if(katowinbool){
			katowins ++;
			set_triger_golem = true;
			MultiplicadorPuntos.objeto.ReiniciaHit ();
			Control_barra_especial.objeto.muerteGolem();
		}else{
			golemwins ++;
			set_triger_kato = true;
			MultiplicadorPuntos.objeto.ReiniciaHit ();
			Control_barra_especial.objeto.muerteKato();
		}
		if(golemwins==2 || katowins==2){
			level++;
			show_win(true);
			pausar();
			finish=true;
			Debug.Log("perfect"+perfect);
		}else{
			level++;
			if(level==2){
				escudo.objeto.nivel2();
				PantallaOscuraBarridos.POB.cancelarPantalla();
				MultiplicadorPuntos.objeto.ReiniciaHit ();
				cancelarEfecto();
				ControlAudios.CA.RunAmbiente1();
				ControlAudios.CA.StopAmbiente2();

			}
			if(level==3){
				escudo.objeto.nivel3();
				PantallaOscuraBarridos.POB.cancelarPantalla();
				MultiplicadorPuntos.objeto.ReiniciaHit ();
				cancelarEfecto();
				ControlAudios.CA.RunAmbiente2();
				ControlAudios.CA.StopAmbiente1();
			}
			time=0;
			show_win(true);
			towin=true;
			pausar();
		}
	}
	/// <summary>
	/// Shows the score breakdown, then submits the final score. A failure in the submission or in
	/// saving the best score is only logged, so the panel stays on screen.
	/// </summary>
	void theend(){
		puntajeGeneral.objeto.llamarpuntos();
		DesglosePuntos.objeto.iniciar = true;
		canvasPuntos.SetActive (true);
		try{
			control_game_general.AddScoreToLeaderboard( puntajeGeneral.objeto.GetpuntajeFinal() );
			if(puntajeGeneral.objeto.GetpuntajeFinal() > PlayerPrefs.GetInt("puntacionmaxima",0))
			{
				PlayerPrefs.SetInt("puntacionmaxima",puntajeGeneral.objeto.GetpuntajeFinal());
			}
		}catch(System.Exception e){
			Debug.Log("error y el error es "+e);
		}
		if (katowinner==false)
		{
			ControlAudios.CA.RunFinFight();
		}
	}

	void mostrar_splash(){
		splash.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
		if(set_triger_kato)
		{
			player_movimiento.player.anim.SetBool("isdown",true);
			player_movimiento.player.anim.SetTrigger("down");
			set_triger_kato=false;
		}
		// The golem's fall animation starts 2 s after its defeat: one Kato win gives the first
		// defeat trigger, and two give the final one.
		if(set_triger_golem){
			time_to_Settriger+=Time.deltaTime;
			if(time_to_Settriger>2){
				time_to_Settriger=0;
				set_triger_golem=false;
				if(katowins==1){
					GolpesGolem.objeto.anim.SetTrigger("pierde1");
					ControlAudios.CA.RunMuerteGolem();
				}else{
					GolpesGolem.objeto.anim.SetTrigger("pierdefinal");
					ControlAudios.CA.RunMuerteGolem();
				}
			
			}	
		}
		// With perfect set, the win banner gives way to the perfect text after 5 s and perfect is
		// cleared. The else branch then calls theend 2 s later, 7 s in all; without perfect,
		// theend runs after 2 s.
		if(finish)
		{
			Debug.Log(perfect+"in finish");
			if(perfect)
			{

				time_to_finish+=Time.deltaTime;
				if(time_to_finish>5){
					perfect=false;
					show_win(false);
					perfecttext.SetActive(true);
					time_to_finish=0;
				}
			}else{
				time_to_finish+=Time.deltaTime;
				if(time_to_finish>2){
					finish=false;
					time_to_finish=0;
					perfecttext.SetActive(false);
					theend();
				}
			}
		}
		time+=Time.deltaTime;

		// Between rounds the win banner holds for 4 s, and a perfect round inserts 2 s of perfect
		// text before the intro restarts.
		if(towin && time>=4)
			{
			if(!perfect){
				inicio=true;
				show_round(true);
			}else{
				mostrarperfect=true;
				perfecttext.SetActive(true);
			}
			towin=false;
			show_win(false);
			time=0;
			}

		if(mostrarperfect && time>2){
			inicio=true;
			show_round(true);
			perfecttext.SetActive(false);
			mostrarperfect=false;
			time=0;
			perfect=false;
		}
		if(inicio)
		{
			player_movimiento.player.anim.SetBool("isdown",false);
			
			if(time>=0.5)
				Panelsplahs.SetActive(false);
			
			if(time>=1 && banderaRugido)
			{
				ControlAudios.CA.RunRugidoGolem();
				banderaRugido=false;
			}
			if(time>=2 && round == true)
			{
				round1.SetActive(true);
				round = false;
				player_movimiento.player.anim.SetBool("inicio",false);
				GolpesGolem.objeto.anim.SetBool("inicio",false);
			}
			
			// At 4 s the intro gives way to the fight banner. tofight removes that banner 2 s
			// later, before play re-enables the fighters and controls.
			if(time>=4)
			{
				show_round(false);
				inicio=false;
				time=0;
				tofight=true;
				fight.SetActive(true);
				ControlAudios.CA.RunInicioFight();
				escudo.objeto.desactivar_escudoprueba();
			}
		}
		if(tofight && time>=2)
		{
			tofight=false;
			fight.SetActive(false);
			escudo.objeto.desactivar_escudoprueba();
			time=0;
			play();
		}
		// Time.deltaTime is scaled, so at timeScale 0.3 the 0.26 threshold lasts about 0.87 real
		// seconds, and the 0.4 threshold in matrix2 about 1.33.
		if(matrix){
			time_to_finish_matrix+=Time.deltaTime;
			if(time_to_finish_matrix>=0.26)
			{
				Time.timeScale=1f;
				matrix=false;
				time_to_finish_matrix=0;
			}
		}
		if(matrix2){
			time_to_finish_matrix2+=Time.deltaTime;
			if(time_to_finish_matrix2>=0.4)
			{
				Time.timeScale=1f;
				matrix2=false;
				time_to_finish_matrix2=0;
			}
		}
	}
	public void matrixefect()
	{	
		ControlAudios.CA.RunEfectoMatrix();
		matrix=true;
		PantallaOscuraBarridos.POB.ShowPanel();
		Time.timeScale=0.3f;
	}

	public void matrixefectUlti()
	{
		Time.timeScale=0.3f;
		matrix2=true;
	}


	/// <summary>
	/// Restores normal speed and drops both pending slow-motion timers, so the next round does not
	/// start slowed down.
	/// </summary>
	public void cancelarEfecto()
	{
		Time.timeScale=1f;
		matrix =false;
		matrix2=false;
		time_to_finish_matrix=0;
		time_to_finish_matrix2=0;
	}

	public void set_perfect(bool bol){
		perfect=bol;	
		Debug.Log("llamado"+perfect);
	}
}
