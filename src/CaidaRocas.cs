/*
 * Moves one falling rock through drop, crash and reset with flags read in Update; Empezar begins
 * the drop, and the first trigger contact with the object named "Golem GameAnims" makes the golem
 * play "golpeado", removes its pending attacks through GolpesGolem and slows the rock before it
 * returns to its start.
 */
using UnityEngine;

public class CaidaRocas : MonoBehaviour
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
        anim2 = GolpesGolem.objeto.anim;
        // The start position is captured once, and every reset snaps back to it.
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
            // general keeps the 2 s timeout below counting even after bajar is cleared by a crash.
            general = true;
            transform.Translate(Vector3.up * -velocidad * Time.deltaTime);
        }
        if (choque)
        {
            tiempo = tiempo + Time.deltaTime;
            if (tiempo > 0.6f)
            {

                anim.SetBool("ChoqueB", false);
                transform.position = posicionIni;
                bajar = false;
                bajarAfter = false;
                // From the first crash on, drops run at 13 rather than 15.
                velocidad = 13;
                tiempo = 0;
                choque = false;
            }

        }
        else if (general)
        {
            tiempo2 = tiempo2 + Time.deltaTime;
            // impacto is cleared only here, which allows one hit per drop; a rock that misses
            // falls for 2 s, about 30 units at speed 15.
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
