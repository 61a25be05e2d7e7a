using UnityEngine;

/// <summary>
/// Runs a timed drop-and-rise sequence for one attack shadow; calls are ignored for 2 seconds after
/// quitar_todas.
/// </summary>
public class SombraGolem : MonoBehaviour
{

    private bool bajar;
    private bool subir;
    private bool barrido;
    private bool subirdespacio;
    private bool without;
    private float time_without;
    private float time;
    public SombraGolem other;

    public Animator anim;

    private void Update()
    {

        if (without)
        {
            time_without += Time.deltaTime;

            if (time_without > 2)
            {
                time_without = 0;
                without = false;
            }
        }


        if (bajar)
        {

            // bajar, subir and subirdespacio share one timer, so starting two at once makes them
            // advance it together.
            time += Time.deltaTime;
            if (time > 0.7)
            {
                bajar = false;
                // A sweep hands off to the paired shadow, which then rises slowly after 1 s.
                if (barrido)
                {
                    other.ejecutar_subiendo();
                    barrido = false;
                }
                // After 0.7 s it lowers, then rises 0.4 s later.
                subir = true;
                anim.SetTrigger("bajando");
                time = 0;
            }

        }

        if (subir)
        {
            time += Time.deltaTime;
            if (time > 0.4)
            {
                subir = false;
                anim.SetTrigger("subiendo");
                time = 0;
            }
        }

        if (subirdespacio)
        {
            time += Time.deltaTime;
            if (time > 1)
            {
                subirdespacio = false;
                anim.SetTrigger("subiendo");
                time = 0;
            }
        }

    }

    public void quitar_todas()
    {
        anim.SetTrigger("quitar");
        without = true;
    }

    public void ejecutar_bajando()
    {
        if (!without)
        {
            bajar = true;
        }
    }

    public void ejecutar_subiendo()
    {
        if (!without)
        {
            subirdespacio = true;
        }

    }

    public void ejecutar_barrido()
    {
        if (!without)
        {
            bajar = true;
            barrido = true;
        }
    }

}
