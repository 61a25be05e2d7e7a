/*
 * Counts each round down from 60 seconds while running and shows the count as two digit sprites.
 * At zero it asks ControlGame to end the round. stoptime sends both lives, the shield count and
 * the remaining time to the score keeper, then resets the clock to 60.
 */
using UnityEngine;
using UnityEngine.UI;

public class Control_tiempo : MonoBehaviour {

	public static Control_tiempo objeto;
	private float tiempo = 60.0f;

	private int actualtime;
	public GameObject img_decenas;
	public GameObject img_unidades;
	public Sprite[] numeros;

	void Awake(){
		objeto = this;
	}

	private bool ingame;
	public void playtime(){
		ingame = true;
	}
	public void pause_time(){
		ingame = false;
	}


	public void stoptime(){
		puntajeGeneral.objeto.SendPoints ((int)player_vida.objeto_vida.Getvida (), (int)GolemVida.objeto.Getvida (), escudo.objeto.GetNumEscudos (), (int)tiempo);
		setimage(60);
		tiempo = 60.0f;
		ingame = false;
	}

	public int gettime(){
		return (int)tiempo;
	}



	void Update () {
		if (ingame) {
			tiempo -= Time.deltaTime;
			setimage ((int)tiempo);
			// finishtime decides the round from the lives; nexlevel then calls stoptime, which
			// sends the points with the time left.
			if (tiempo <= 0) {
				finishtime ();
			}
				
		}

	}

	/// <summary>
	/// Example: 47 gives decenas 4 and unidades 7, so numeros must hold the ten digit sprites 0–9;
	/// the sprites are redrawn only when the whole-second value changes.
	/// </summary>
	void setimage(int numero){
		if (numero != actualtime){
			int decenas = numero/10;
			int unidades = numero%10;
			img_decenas.GetComponent<Image>().sprite = numeros[decenas];
			img_unidades.GetComponent<Image>().sprite = numeros[unidades];
			actualtime = numero;
		}

	}


	void finishtime(){
		// Passes true when the golem has less life than the player, for example 20 against 35;
		// equal lives pass false.
		ControlGame.objeto.nexlevel (GolemVida.objeto.Getvida () < player_vida.objeto_vida.Getvida ());

		}

	public void get_puntos_round(){



	}
}
