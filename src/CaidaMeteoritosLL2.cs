/*
 * Same fall-and-crash cycle as the first meteor set, with the state flags public: Empezar starts a
 * drop, a trigger hit on "Golem GameAnims" fires the golem's "golpeado" trigger, clears its
 * attacks via GolpesGolem and swaps to a slow fall, and two timers return the meteor to where
 * Start found it.
 */
using UnityEngine;

public class CaidaMeteoritosLL2 : MonoBehaviour
{

    public Animator anim;
    public Animator anim2;
    public float tiempo;
    public float tiempo2;
    public bool bajar;
    public bool choque;
    public bool general;
    public bool impacto;
    public bool bajarAfter;
    private Vector3 posicionIni;
    private int velocidad;


    // Use this for initialization
    void Start()
    {
        // GolpesGolem.objeto has to be set before this runs.
        anim2 = GolpesGolem.objeto.anim;
        posicionIni = transform.position;
        tiempo = 0;
        tiempo2 = 0;
        velocidad = 15;
    }

    // Update is called once per frame
    void Update()
    {
        if (bajarAfter)
        {
            transform.Translate(Vector3.up * -velocidad * Time.deltaTime);
            general = true;
        }
        if (bajar)
        {
            anim.SetBool("CaidaB", true);
            general = true;
            transform.Translate(Vector3.up * -velocidad * Time.deltaTime);
        }
        // The crash window and the timeout never tick in the same frame; the timeout waits while
        // choque is true.
        if (choque)
        {
            tiempo = tiempo + Time.deltaTime;
            if (tiempo > 0.6f)
            {
                anim.SetBool("ChoqueB", false);
                transform.position = posicionIni;
                bajar = false;
                bajarAfter = false;
                velocidad = 13;
                tiempo = 0;
                choque = false;
            }
        }
        else if (general)
        {
            tiempo2 = tiempo2 + Time.deltaTime;
            // A 3 s limit: a meteor that misses, moving at 15 units per second, falls about 45
            // units before resetting, and every later fall uses 13.
            if (tiempo2 > 3)
            {
                transform.position = posicionIni;
                bajar = false;
                general = false;
                velocidad = 13;
                impacto = false;
                tiempo2 = 0;
                anim.SetBool("CaidaB", false);
            }
        }

    }

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.name == "Golem GameAnims" && !impacto)
        {
            choque = true;
            impacto = true;
            anim.SetBool("ChoqueB", true);
            anim.SetBool("CaidaB", false);
            anim2.SetTrigger("golpeado");
            GolpesGolem.objeto.quitar_todas();
            // 6 units per second over the 0.6 s crash window is about 3.6 units.
            velocidad = 6;
            bajar = false;
            bajarAfter = true;
        }

    }

    public void Empezar()
    {
        bajar = true;
        bajarAfter = false;
    }
}
