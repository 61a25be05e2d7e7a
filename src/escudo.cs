/*
 * Manages the player's limited shields. aparecer_escudo spends one, shows the sphere and marks
 * player_vida as shielded, and Update removes the shield in two stages. With none left, it shows a
 * no-shield notice for 1 s instead. nivel2 and nivel3 raise the count, and the icons in escudos
 * show how many remain.
 */
using UnityEngine;

public class escudo : MonoBehaviour
{

    public GameObject[] escudos = new GameObject[6];

    public GameObject esfera;
    public static escudo objeto;

    float time_to_quit_escudo, time_to_deactivate, timeAviso;

    public GameObject avisoNoescudo;

    bool AvisoEscudo, escudo_activo, deactivate;
    
    /// <summary>
    /// This also counts the active icons: escudos[0] up to escudos[count - 1] are shown.
    /// </summary>
    int cantidad_de_escudos = 3;

    public Animator anim;

    void Awake()
    {
        objeto = this;
    }

    void Start ()
    {
        activar_cantidad();
    }

    public int GetNumEscudos ()
    {
        return cantidad_de_escudos;
    }

    public void nivel2 ()
    {
        cantidad_de_escudos += 2;
        activar_cantidad();
    }

    public void nivel3 ()
    {
        cantidad_de_escudos += 1;
        activar_cantidad();
    }

    void desactivar_escudo ()
    {
        // The decrement comes first so the index lands on the last shown icon. At 3, escudos[2] is
        // hidden and 2 remain.
        cantidad_de_escudos -= 1;
        escudos[cantidad_de_escudos].SetActive(false);
    }

    public void desactivar_escudoprueba()
    {
        esfera.SetActive(false);
    }
    /// <summary>
    /// This only turns icons on; icons for spent shields stay off unless the count covers them
    /// again.
    /// </summary>
    void activar_cantidad ()
    {
        for (int i = 0; i < cantidad_de_escudos; i++)
        {
            escudos[i].SetActive(true);
        }
    }
	// Update is called once per frame
	void Update ()
    {
	    if(AvisoEscudo)
        {
            timeAviso += Time.deltaTime;
            if(timeAviso > 1)
            {
                avisoNoescudo.SetActive(false);
                AvisoEscudo = false;
                timeAviso = 0f;
            }

        }
        if (escudo_activo)
        {
            time_to_quit_escudo += Time.deltaTime;
            // The shield lasts 3 s, then the quitar animation plays. 0.8 s later the sphere hides
            // and player_vida.escudo drops, so the player is covered for about 3.8 s.
            if (time_to_quit_escudo >= 3)
            {
                time_to_quit_escudo = 0f;
                escudo_activo = false;
                anim.SetTrigger("quitar");
                grietasSuelo.grietas.escudoOFF = true;
                deactivate = true;
            }
        }
        if (deactivate)
        {
            time_to_deactivate += Time.deltaTime;
            if (time_to_deactivate > 0.8)
            {
                esfera.SetActive(false);
                time_to_deactivate = 0f;
                deactivate = false;
                player_vida.objeto_vida.escudo = false;
            }
        }
	}

   public void aparecer_escudo ()
    {
        // A second shield cannot start while player_vida.escudo is still true.
        if (cantidad_de_escudos > 0 && player_vida.objeto_vida.escudo == false)
        {
            grietasSuelo.grietas.escudoOFF = false;
            ControlAudios.CA.RunFormacionEscudo();
            desactivar_escudo();
            esfera.SetActive(true);
            escudo_activo = true;
            anim.SetTrigger("poner");
            player_vida.objeto_vida.escudo = true;
            player_movimiento.player.animacion_escudo();
        }
        else if(AvisoEscudo == false && cantidad_de_escudos <=0)
        {
            avisoNoescudo.SetActive(true);
            ControlAudios.CA.RunNoEscudo();
            AvisoEscudo = true;
        }
    }
}
