/*
 * Times a golem shadow's animator triggers: ejecutar_bajando fires "bajando" after 0.7 s and
 * "subiendo" 0.4 s later; ejecutar_barrido does the same and also starts a 1 s delayed "subiendo"
 * on the linked other shadow; quitar_todas cancels everything and blocks new requests for 2 s.
 */
using UnityEngine;

public class SombraGolem : MonoBehaviour
{

    private bool bajar;
    private bool subir;
    private bool barrido;
    private bool subirdespacio;
    private bool without;
    private float time_without;
    private float time;
    private float time_despacio;
    public SombraGolem other;

    public Animator anim;

    private void Update()
    {

        if (without)
        {
            // This lockout is set by quitar_todas, and the ejecutar methods ignore calls until it
            // expires.
            time_without += Time.deltaTime;

            if (time_without > 2)
            {
                time_without = 0;
                without = false;
            }
        }


        if (bajar)
        {

            // bajar and subir share one timer and run one after the other; subirdespacio keeps its
            // own.
            time += Time.deltaTime;
            if (time > 0.7)
            {
                bajar = false;
                if (barrido)
                {
                    // Chains to the paired shadow, so its "subiendo" lands about 1.7 s after
                    // ejecutar_barrido; it is skipped if that shadow is locked out.
                    other.ejecutar_subiendo();
                    barrido = false;
                }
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
            time_despacio += Time.deltaTime;
            if (time_despacio > 1)
            {
                subirdespacio = false;
                anim.SetTrigger("subiendo");
                time_despacio = 0;
            }
        }

    }

    public void quitar_todas()
    {
        anim.SetTrigger("quitar");
        without = true;
        // Clears pending steps and both timers so that nothing already queued fires after
        // "quitar".
        bajar = subir = barrido = subirdespacio = false;
        time = time_despacio = 0;
    }

    public void ejecutar_bajando()
    {
        if (!without)
        {
            // A call while bajar is already set does not restart its 0.7 s timer.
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
