/*
 * Plays the game's sounds from one scene instance. On Start it stores itself in the static CA and
 * starts the first ambient track. Other code then plays effects through the Run methods, each of
 * which calls Play on one AudioSource assigned in the inspector. Only the two ambient tracks and
 * the point-countdown sound can be stopped.
 */
using UnityEngine;

public class ControlAudios : MonoBehaviour {

	/// <summary>
	/// Set in Start rather than Awake, so code that runs before this object's Start still finds it
	/// null.
	/// </summary>
	public static ControlAudios CA;

	//AUDIOS DE GENERALES

	public AudioSource GolpeKato;
	public AudioSource Shuriken;
	public AudioSource Ambiente1;
	public AudioSource Ambiente2;
	public AudioSource iniciofight;
	public AudioSource finfight;
	public AudioSource especial;
	public AudioSource muerteGolem;
	public AudioSource rugidoGolem;
	public AudioSource golpeNormal;
	public AudioSource golpeBarrido;
	public AudioSource arrastreBarrido;
	public AudioSource sonidoSeleccioOpciones;
	public AudioSource efectoMatrix;
	public AudioSource impactoMeteoro;
	public AudioSource formacionEscudo;
	public AudioSource rechazoEscudo;
	public AudioSource noEscudo;
	public AudioSource descuentoPuntos;
	public AudioSource descuentoFinal;

	// Use this for initialization
	void Start () {
		CA = this;
		RunAmbiente1 ();
	}

	/// <summary>
	/// AudioSource.Play restarts a clip that is already playing, so quick repeated calls restart
	/// the sound instead of layering it.
	/// </summary>
	public void RunNoEscudo(){
		noEscudo.Play ();
	}
	public void RunDescuentoPuntos(){
		descuentoPuntos.Play ();
	}
	public void StopDescuentoPuntos(){
		descuentoPuntos.Stop ();
	}
	public void RunDescuentoFinal(){
		descuentoFinal.Play ();
	}
	public void RunFormacionEscudo(){
		formacionEscudo.Play ();
	}

	public void RunRechazoEscudo(){
		rechazoEscudo.Play ();
	}

	public void RunImpactoMeteoro(){
		impactoMeteoro.Play ();
	}

	public void RunEfectoMatrix(){
		efectoMatrix.Play ();
	}

	public void RunRugidoGolem(){
		rugidoGolem.Play ();
	}
	public void RunGolpeNormalGolem(){
		golpeNormal.Play ();
	}
	public void RunGolpeBarridoGolem(){
		golpeBarrido.Play ();
	}
	public void RunArrastreBarridoGolem(){
		arrastreBarrido.Play ();
	}
	public void RunSonidoSeleccionOpcion(){
		sonidoSeleccioOpciones.Play ();
	}
		
	public void RunGolpeKato(){
		GolpeKato.Play ();
	}
	public void RunShuriken(){
		Shuriken.Play ();
	}
	public void RunAmbiente1(){
		Ambiente1.Play ();
	}
	public void RunAmbiente2(){
		Ambiente2.Play ();
	}
	public void RunInicioFight(){
		iniciofight.Play ();
	}
	public void RunFinFight(){
		finfight.Play ();
	}
	public void RunEspecial(){
		especial.Play ();
	}
	public void RunMuerteGolem(){
		muerteGolem.Play ();
	}

	//STOP
	public void StopAmbiente1(){
		Ambiente1.Stop ();
	}
	public void StopAmbiente2(){
		Ambiente2.Stop ();
	}
}
