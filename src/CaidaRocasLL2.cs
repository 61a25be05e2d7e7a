/*
 * Handles one rock of the second rock set in the same way: a flag-driven drop started by Empezar,
 * a one-time crash on contact with "Golem GameAnims" that triggers the golem's "golpeado" and
 * calls GolpesGolem's quitar_todas, and timed returns to the start position.
 */
using UnityEngine;

public class CaidaRocasLL2 : MonoBehaviour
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
        // Depends on GolpesGolem.objeto being set before this Start.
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
            // After a crash the rock keeps sinking at 6 units per second until the 0.6 s window
            // ends.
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
            tiempo = tiempo + Time.deltaTime;
            // The crash reset clears both fall flags but leaves general and impacto to the 2 s
            // timeout, which resumes once choque is false.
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
            // The 2 s timeout re-arms impacto; until it fires, further contacts are ignored.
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
