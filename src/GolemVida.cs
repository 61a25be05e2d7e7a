/*
 * Tracks the golem's health and its slider. Each hit sets a target below the current value, and
 * Update drains toward it at 20 per second, calling ControlGame's nexlevel when health reaches
 * zero. A special hit also blocks player_fire's nextUlti for 2.5 s. reiniciar starts a 4 s
 * immunity and a delayed refill to 100. level is set from outside and picks both the damage and
 * the sprite returned by getsprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class GolemVida : MonoBehaviour {

    public static GolemVida objeto;
    public Slider Barra;
    float time_inmune, time_activar_disparo;
    /// <summary>
    /// Indexed by level - 1: level 1 takes 40, level 2 takes 20 and level 3 takes 10. A level
    /// outside 1 to 3 makes the index throw.
    /// </summary>
    float[] daño = { 40, 20, 10 };
    int level = 1;
    public Sprite s40, s20, s10;
    float vida = 100;
    bool quitando_vida;
    float objetivo;
    public player_fire playerFire;
    bool inmune;
    bool conteo;
    bool aumentar_vida;
    float time_aumento;

    public Sprite getsprite ()
    {
        switch (level)
        {
            case 1:
                return s40;
            case 2:
                return s20;
            case 3:
                return s10;
            default:
                return s10;
        }
    }
	// Use this for initialization
	void Start ()
    {
        playerFire = player_fire.objeto;
        Barra.maxValue = vida;
        Barra.value = vida;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (conteo)
        {
            time_activar_disparo += Time.deltaTime;
            if (time_activar_disparo > 2.5)
            {
                playerFire.nextUlti = true;
                time_activar_disparo = 0f;
                conteo = false;
            }
        }

        if (quitando_vida)
        {
            vida -= 20 * Time.deltaTime;

            if (vida <= objetivo)
            {
                vida = objetivo;
                quitando_vida = false;
            }
            Barra.value = vida;
            // muerte clears quitando_vida, so it is called once per drain to zero.
            if (vida <= 0)
            {
                muerte();
            }
        }

        if (aumentar_vida)
        {
            time_aumento += Time.deltaTime;
            // Refill waits 3 s, then climbs at 50 per second and is clamped at 100.
            if (time_aumento > 3)
            {
                vida += 50 * Time.deltaTime;
                Barra.value = vida;
                if (vida > 100)
                {
                    vida = 100;
                    Barra.value = 100;
                    aumentar_vida = false;
                    time_aumento = 0f;
                }
            }
        }

        if (inmune)
        {
            time_inmune += Time.deltaTime;
            // Ending immunity also stops any drain and sets the target to the current health.
            if(time_inmune > 4)
            {
                inmune = false;
                time_inmune = 0f;
                quitando_vida = false;
                objetivo = vida;
            }
        }
	}

    public int getlevel ()
    {
        return level;
    }

    public void setlevel (int level)
    {
        this.level = level;
    }
    void Awake()
    {
        objeto = this;
    }
    public void GolpeEspecial ()
    {
        if (inmune == false)
        {
            playerFire.nextUlti = false;
            conteo = true;

            if (quitando_vida==false)
            {
                // Hits during a drain stack on the pending target. At 100 health on level 1 a hit
                // aims at 60, and a second hit before it arrives aims at 20. The drain covers 40
                // in 2 s.
                objetivo = vida - daño[level - 1];
            }
            else
            {
                objetivo = objetivo - daño[level - 1];
            }
            quitando_vida = true;
        }   
    }

    public void golpe ()
    {
        objetivo = vida - 0.5f;
        quitando_vida = true;
    }
    void muerte ()
    {
        quitando_vida = false;
        ControlGame.objeto.nexlevel(true);
    }

    /// <summary>
    /// The refill starts 3 s after this call and needs 2 s to climb from zero, so the 4 s immunity
    /// ends partway through the climb.
    /// </summary>
    public void reiniciar ()
    {
        inmune = true;
        quitando_vida = false;
        objetivo = 100;
        aumentar_vida = true;
    }

    public void pausar ()
    {
        GolpesGolem.objeto.pausar();
    }

    public void play ()
    {
        GolpesGolem.objeto.play();
    }

    public float Getvida ()
    {
        return vida;
    }
}
