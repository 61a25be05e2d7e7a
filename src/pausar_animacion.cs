/*
 * Freezes and resumes the golem's animator by setting its speed to 0 or 1, logging the speed each
 * time.
 */
using UnityEngine;

public class pausar_animacion : MonoBehaviour {

    public static pausar_animacion objeto;
    public Animator anim;
    void Awake()
    {
        objeto = this;
    }
    // Use this for initialization
    void Start ()
    {
        // Taken in Start because GolpesGolem sets objeto in Awake.
        anim = GolpesGolem.objeto.anim;
    }
	
	public void pausar ()
    {
        Debug.Log(anim.speed);
        anim.speed = 0f;
    }

    public void play ()
    {
        Debug.Log(anim.speed);
        anim.speed = 1f;
        Debug.Log(anim.speed + " despues");
    }
}
