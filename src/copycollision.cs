/*
 * Applies a hit when the object named "KATO" enters this trigger: it calls player_vida's golpe and
 * fires Kato's "golpeado" animator trigger, then ignores contacts for 1.5 s.
 */
using UnityEngine;

public class copycollision : MonoBehaviour {
    public Animator Kato;
    private float time;
    private bool inmune;
    private bool golpeado;
    

    // Use this for initialization
    void Start () {
        // Replaces any Inspector value with the player's animator.
        Kato = player_movimiento.player.anim;
	}
	
	// Update is called once per frame
	void Update () {
        if (golpeado)
        {
            time += Time.deltaTime;
            if (time > 1.5)
            {
                inmune = false;
                golpeado = false;
                time = 0;
            }
        }
	}

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.name == "KATO" && !inmune)
        {
            player_vida.objeto_vida.golpe();
            Debug.Log("colisiono Kato");
            Kato.SetTrigger("golpeado");
            golpeado = true;
            inmune = true;
        }

    }
}
