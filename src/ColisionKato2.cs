/*
 * Handles the player being struck. When a collider named KATO enters this trigger while neither
 * this object nor the player's shield protects it, the code applies damage, plays the hit feedback
 * and makes both this object and ColisionKato immune. Update then runs a 3 s recovery that
 * includes a blinking coroutine. A collider named Escudo instead makes GolpesGolem play its
 * rejection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ColisionKato2 : MonoBehaviour {

    public Animator Kato;
    public bool One = true;
    public bool Move = true;
    float time, time2, timeMove;
    public bool inmune;
    public bool golpeado;
    public bool blinkON;
    public Renderer katoblink;
    public Renderer katoBigotes;
    public static ColisionKato2 Cn2;
    ColisionKato Ck1;
    Vector3 posicion;
    IEnumerator coroutine;


    void Awake()
    {
        Cn2 = this;
    }
    // Use this for initialization
    void Start ()
    {
        // Read in Start rather than Awake so that ColisionKato's Awake has already set its static.
        Ck1 = ColisionKato.Cn;
        Kato = player_movimiento.player.anim;
        katoblink = GameObject.Find("KATO_Char:polySurface3").GetComponent<SkinnedMeshRenderer>();
        katoBigotes = GameObject.Find("KATO_Char:Bigotes").GetComponent<SkinnedMeshRenderer>();
    }
    
	// Update is called once per frame
	void Update ()
    {
        if (golpeado)
        {
            time += Time.deltaTime;
            // Blinking starts 0.5 s after the hit and One keeps it from being started again every
            // frame. Each hit gets a fresh enumerator, kept for StopCoroutine.
            if (time > 0.5f && One == true)
            {
                coroutine = BlinkingPlayer(3.0f, 0.09f);
                StartCoroutine(coroutine);
                One = false;
            }
            // Recovery ends 3 s after the hit, which is about 2.5 s into the blink. The coroutine
            // is therefore stopped early, and both renderers are forced on in case it stopped on a
            // hidden frame.
            if (time > 3)
            {
                inmune = false;
                Ck1.inmune = false;
                golpeado = false;
                One = true;
                time = 0;
                StopCoroutine(coroutine);
                katoblink.enabled = true;
                katoBigotes.enabled = true;
            }
        }
       
    }
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.name == "KATO" && inmune == false && player_vida.objeto_vida.escudo == false)
        {
            player_vida.objeto_vida.golpe();
            Kato.SetTrigger("golpeado");
            MultiplicadorPuntos.objeto.ReiniciaHit();
            ControlAudios.CA.RunGolpeKato();
            // Immunity is set on both this object and ColisionKato, and Update clears both
            // together.
            golpeado = true;
            inmune = true;
            Ck1.inmune = true;
        }
        if(col.gameObject.name =="Escudo")
        {
            GolpesGolem.objeto.rechazo();
        }
    }
    /// <summary>
    /// With 3.0 and 0.09 the loop would run 34 toggles, but Update stops it before that.
    /// </summary>
    IEnumerator BlinkingPlayer(float duration, float blinktime)
    {
        while (duration > 0)
        {
            // Duration drops by blinktime, one wait per toggle.
            duration -= blinktime;
            katoblink.enabled = !katoblink.enabled;
            katoBigotes.enabled = !katoBigotes.enabled;
            yield return new WaitForSeconds(blinktime);
        }
        katoblink.enabled = true;
        katoBigotes.enabled = true;
    }
}
