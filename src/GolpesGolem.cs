/*
 * Drives the golem's attacks. Every 2 s, unless paused, it reads the player's lane from
 * playerposition and either punches that lane or sweeps. A punch picks one of two animations at
 * random, drops the matching shadow and asks grietasSuelo to arm a crack. A sweep also shows a
 * warning zone and triggers a matrix effect half a second later. The kind of the last attack is
 * kept in tipo_rechazo, so that rechazo, called when the shield is hit, sets the matching
 * rejection bool; Update clears it 0.5 s later.
 */
using UnityEngine;

public class GolpesGolem : MonoBehaviour {

    /// <summary>
    /// actual_time counts down from 2, so the first attack comes 2 s after start;
    /// time_to_next_punch is the value it is reloaded with.
    /// </summary>
    private float time_to_next_punch = 2, actual_time = 2;
    float time_to_matrix;
    float random;
    float time_to_aviso;
    float time_to_cancel;
    /// <summary>
    /// 1 and 2 are the two punch kinds and 3 and 4 the two sweeps. The value is 0 before any
    /// attack, and rechazo's switch has no case for 0.
    /// </summary>
    int tipo_rechazo;
    public Animator anim;
    int posicion;
    bool pause, barrer, aviso, cancelar;
    public bool intutorial;
    public static GolpesGolem objeto;

    public GameObject zona1, zona2, zona3;
    grietasSuelo objetGrietas;
    public SombraGolem sombraizq;
    public SombraGolem sombracentro;
    public SombraGolem sombrader;
    public SombraGolem sombraizqp;
    public SombraGolem sombracentrop;
    public SombraGolem sombraderp;

    void Awake()
    {
        objetGrietas = grietasSuelo.grietas;
        anim = GetComponent<Animator>();
        objeto = this;
    }
	// Update is called once per frame
	void Update ()
    {
        // While paused no timer advances, so pending warnings, sweeps and cancels wait until play
        // is called.
        if (pause == false)
        {
            actual_time -= Time.deltaTime;
            if (actual_time <= 0f)
            {
                ejecutargolpe();        
                actual_time = time_to_next_punch;
            }
            if (barrer)
            {
                time_to_matrix += Time.deltaTime;
                if (time_to_matrix >= 0.5)
                {
                    time_to_matrix = 0f;
                    barrer = false;
                    if (!intutorial)
                    {
                        ControlGame.objeto.matrixefect();
                    }
                    else
                    {
                        control_tutorial.objeto.matrixefect();
                    }
                }
            }
            if (aviso)
            {
                time_to_aviso += Time.deltaTime;
                if (time_to_aviso > .9)
                {
                    hidden_avisos();
                    time_to_aviso = 0f;
                }
            }
            if (cancelar)
            {
                time_to_cancel += Time.deltaTime;
                if (time_to_cancel > 0.5)
                {
                    time_to_cancel = 0f;
                    cancelar = false;
                    cancelrechazos();
                }
            }
        }
	}
    public void hidden_avisos ()
    {
        zona1.SetActive(false);
        zona2.SetActive(false);
        zona3.SetActive(false);
    }
    void ejecutargolpe ()
    {
        posicion = playerposition.objeto.getlugar();
        // Even lanes 0, 2 and 4 get a punch in that lane, and odd lanes 1 and 3 get a sweep. Any
        // other value does nothing.
        switch (posicion)
        {
            case 0:
                objetGrietas.CargaGolpe(posicion);
                golpe_izquierda();
                break;
            case 1:
                barrido();
                break;
            case 2:
                objetGrietas.CargaGolpe(posicion);
                golpe_centro();
                break;
            case 3:
                barrido();
                break;
            case 4:
                objetGrietas.CargaGolpe(posicion);
                golpe_derecha();
                break;
        }
    }

    void golpe_derecha ()
    {
        // The int overload returns 0 or 1, so each animation has an even chance.
        random = Random.Range(0,2);
        if (random < 1)
        {
            anim.SetTrigger("golpe1");
            tipo_rechazo = 2;
            sombraderp.ejecutar_bajando();
        }
        else
        {
            anim.SetTrigger("puño3");
            tipo_rechazo = 1;
            sombrader.ejecutar_bajando();
        }
    }

    void golpe_centro()
    {
        random = Random.Range(0, 2);
        if (random < 1)
        {
            anim.SetTrigger("golpe2");
            tipo_rechazo = 2;
            sombracentrop.ejecutar_bajando();
        }
        else
        {
            anim.SetTrigger("puño2");
            tipo_rechazo = 1;
            sombracentro.ejecutar_bajando();
        }
    }
    void golpe_izquierda ()
    {
        random = Random.Range(0, 2);
        if (random < 1)
        {
            anim.SetTrigger("golpe3");
            sombraizqp.ejecutar_bajando();
            tipo_rechazo = 2;
        }
        else
        {
            anim.SetTrigger("puño1");
            sombraizq.ejecutar_bajando();
            tipo_rechazo = 1;
        }
    }

    void barrido()
    {
        // The crack lane and warning zone come from this random pick, not from the player's lane.
        // The first branch loads lane 3 and zona3, the second lane 1 and zona1.
        barrer = true;
        random = Random.Range(0,2);
        if (random < 1)
        {
            anim.SetTrigger("barrido1");
            sombrader.ejecutar_barrido();
            tipo_rechazo = 4;
            objetGrietas.CargaGolpe(3);
            zona3.SetActive(true);
            aviso = true;
            time_to_aviso = 0f;
        }
        else
        {
            anim.SetTrigger("barrido2");
            sombraizq.ejecutar_barrido();
            tipo_rechazo = 3;
            objetGrietas.CargaGolpe(1);
            zona1.SetActive(true);
            aviso = true;
            time_to_aviso = 0f;
        }
    }

    /// <summary>
    /// Unlike pausar, this leaves the attack timer running.
    /// </summary>
    public void nogolpes ()
    {
        anim.SetTrigger("idle");
        quitar_todas();
    }

    public void pausar ()
    {
        pause = true;
        anim.SetTrigger("idle");
        quitar_todas();
    }

    public void play ()
    {
        pause = false;
    }

    public void quitar_todas ()
    {
        // In the tutorial the shadows are left as they are.
        if (!intutorial)
        {
            sombrader.quitar_todas();
            sombraderp.quitar_todas();
            sombracentro.quitar_todas();
            sombracentrop.quitar_todas();
            sombraizq.quitar_todas();
            sombraizqp.quitar_todas();

        }

    }
    /// <summary>
    /// quitar_todas runs first so the falling shadows vanish, then a bool read by the animator is
    /// set. cancelar resets all four bools 0.5 s later.
    /// </summary>
    public void rechazo ()
    {
        cancelar = true;
        quitar_todas();
        ControlAudios.CA.RunRechazoEscudo();
        switch (tipo_rechazo)
        {
            case 1:
                anim.SetBool("rechazo1", true);
                break;
            case 2:
                anim.SetBool("rechazo2", true);
                break;
            case 3:
                anim.SetBool("rechazoder", true);
                break;
            case 4:
                anim.SetBool("rechazoizq", true);
                break;
        }
    }

    void cancelrechazos ()
    {
        anim.SetBool("rechazo1", false);
        anim.SetBool("rechazo2", false);
        anim.SetBool("rechazoder", false);
        anim.SetBool("rechazoizq", false);
    }
}
