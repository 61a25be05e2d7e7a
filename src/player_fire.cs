/*
 * Throws shurikens on the X key or a disparar call, allowed only while both next and nextUlti are
 * true.
 */
using UnityEngine;

public class player_fire : MonoBehaviour {

    public Animator anim;
    /// <summary>
    /// next is the 0.5 s throw cooldown. nextUlti is cleared by GolemVida's GolpeEspecial and set
    /// back 2.5 s later.
    /// </summary>
    public bool next = true, nextUlti = true;
    float time_atack, time_next_shuriken;
    public static player_fire objeto;
    bool ataca;

    void Awake()
    {
        objeto = this;
    }
    void Start ()
    {
        anim = player_movimiento.player.anim;
	}
	// Update is called once per frame
	void Update () {
        if (next == false)
        {
            time_next_shuriken += Time.deltaTime;
            if (time_next_shuriken >= .5)
            {
                time_next_shuriken = 0f;
                next = true;
            }
        }
        // Holds the atacando animator bool for 0.5 s after each throw.
        if (ataca)
        {
            time_atack += Time.deltaTime;
            if(time_atack >=.5)
            {
                anim.SetBool("atacando", false);
                time_atack = 0f;
                ataca = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.X))
        {
            disparar();
        }
    }

    public void disparar()
    {
        if (nextUlti && next)
        { 
            ataca = true;
            anim.SetBool("atacando", true);
            lanzar_shuriken.objeto_lanzar.LanzarShuriken();
            next = false;
      
        }
    }
}
