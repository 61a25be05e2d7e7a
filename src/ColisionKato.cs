/*
 * Handles hits on the player character. Trigger contact with the object named KATO costs a life
 * and starts a three-second immunity shared with ColisionKato2. After half a second, the body and
 * whisker renderers start blinking. Update drives the timer while golpeado is set, starts the
 * blink once, and past three seconds clears the flags and forces both renderers visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ColisionKato : MonoBehaviour
{
    public Animator Kato;
    /// <summary>
    /// Seconds since the last hit; it only advances while golpeado is true and resets to zero when
    /// immunity ends.
    /// </summary>
    float time;
    float time2;
    float timeMove;

    public bool inmune;
    public bool golpeado;
    public bool blinkON;


    public Renderer katoblink;
    public Renderer katoBigotes;
    Vector3 posicion;
    IEnumerator coroutine;
    public static ColisionKato Cn;
    ColisionKato2 Ck2;

    public bool One = true;
    public bool Move = true;

    private void Awake()
    {
        Cn = this;
    }

    void Start()
    {
        Ck2 = ColisionKato2.Cn2;          
        Kato = player_movimiento.player.anim;
        katoblink = GameObject.Find("KATO_Char:polySurface3").GetComponent<SkinnedMeshRenderer>();
        katoBigotes = GameObject.Find("KATO_Char:Bigotes").GetComponent<SkinnedMeshRenderer>();
    }

    void Update()
    {
        if (golpeado)
        {
            time += Time.deltaTime;
            // Blinking starts half a second after the hit, and One keeps it from starting more
            // than once per hit. Each hit gets a fresh enumerator, kept for StopCoroutine.
            if(time > 0.5f && One){
                coroutine = BlinkingPlayer(3.0f, .09f);
                StartCoroutine(coroutine);
                One = false;
            }

            if (time > 3)
            {
                inmune = false;
                Ck2.inmune = false;
                golpeado = false;
                One = true;
                time = 0;

                // Stopping here is needed because the blink would run longer: 3.0 in steps of 0.09
                // takes 34 toggles, about 3.06 s, but it started at 0.5 s, so it is cut about 2.5
                // s in.
                StopCoroutine(coroutine);
                katoblink.enabled = true;
                katoBigotes.enabled = true;
            }
        }
        
    }

    private void OnTriggerEnter(Collider col)
    {
        // An active shield or immunity ignores the hit entirely.
        if (col.gameObject.name == "KATO" && !inmune && !player_vida.objeto_vida.escudo)
        {
            player_vida.objeto_vida.golpe();
            ControlAudios.CA.RunGolpeKato();
            //gato golpeado de sprites
            Kato.SetTrigger("golpeado");
            MultiplicadorPuntos.objeto.ReiniciaHit();
            golpeado = true;
            inmune = true;
            Ck2.inmune = true;
        }
        
        // Checked separately, so shield contact triggers rechazo even during immunity.
        if (col.gameObject.name == "Escudo")
        {
            GolpesGolem.objeto.rechazo();
        }
    }

    IEnumerator BlinkingPlayer(float duration, float blinktime)
    {
        while (duration > 0)
        {
            // Each toggle uses up one wait of the given duration.
            duration -= blinktime;
            katoblink.enabled = !katoblink.enabled;
            katoBigotes.enabled = !katoBigotes.enabled;
            yield return new WaitForSeconds(blinktime);
        }

        katoblink.enabled = true;
        katoBigotes.enabled = true;
    }

}
