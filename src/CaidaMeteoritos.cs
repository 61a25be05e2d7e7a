/*
 * Runs one falling meteor as flags ticked in Update: Empezar starts the fall, a trigger hit on the
 * object named "Golem GameAnims" switches to a crash that fires the golem's "golpeado" trigger and
 * calls GolpesGolem's quitar_todas, and timers move the meteor back to its start position.
 */
using UnityEngine;

public class CaidaMeteoritos : MonoBehaviour
{

    public Animator anim;
    public Animator anim2;
    public float tiempo;
    public float tiempo2;
    private bool bajar;
    private bool choque;
    private bool general;
    private bool impacto;
    private bool bajarAfter;
    private Vector3 posicionIni;
    private int velocidad;


    // Use this for initialization
    void Start()
    {
        // Needs GolpesGolem.objeto assigned before this Start runs, since its anim is read here.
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
        if (choque)
        {
            // While choque is set, the 2 s timeout below is paused; general, kept on by
            // bajarAfter, lets it resume after the 0.6 s crash.
            tiempo = tiempo + Time.deltaTime;
            if (tiempo > 0.6f)
            {
                anim.SetBool("ChoqueB", false);
                transform.position = posicionIni;
                bajar = false;
                bajarAfter = false;
                // Every fall after the first hit runs at 13 instead of the starting 15.
                velocidad = 13;
                tiempo = 0;
                choque = false;
            }
        }
        else if (general)
        {
            tiempo2 = tiempo2 + Time.deltaTime;
            // Only this timeout clears impacto, so a fall can hit once; at 15 units per second a
            // meteor that misses drops about 30 units before resetting.
            if (tiempo2 > 2)
            {
                transform.position = posicionIni;
                anim.SetBool("CaidaB", false);
                bajar = false;
                general = false;
                tiempo2 = 0;
                impacto = false;
            }
        }

    }

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.name == "Golem GameAnims" && !impacto)
        {
            impacto = true;
            anim.SetBool("ChoqueB", true);
            anim.SetBool("CaidaB", false);
            anim2.SetTrigger("golpeado");
            GolpesGolem.objeto.quitar_todas();
            velocidad = 6;
            choque = true;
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
