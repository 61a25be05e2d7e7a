/*
 * Fires a shuriken at the golem, or in the tutorial at the pausar_animacion object. The target is
 * picked in Start, after both statics have been set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
public class lanzar_shuriken : MonoBehaviour {
    public Text text1;
    public Text text2;
    public bool tutorial;
    public static lanzar_shuriken objeto_lanzar;
    public Transform golem;
    public Rigidbody shuriken;

    void Awake()
    {
        objeto_lanzar = this;
    }
    void Start ()
    {
        if (tutorial)
            golem = pausar_animacion.objeto.transform;
        else golem = GolemVida.objeto.transform;
    }

    public void LanzarShuriken()
    {
        // Aiming turns this object, so the forward direction used below points at the target.
        transform.LookAt(golem);
        Rigidbody clone = Instantiate(shuriken, transform.position, Quaternion.Euler(-90f,0f,0f));
        clone.transform.SetParent(transform);
        clone.transform.position = transform.position;
        // Gives a world velocity of 50 units per second along that facing; the spawn rotation does
        // not affect it.
        clone.velocity = transform.TransformDirection(Vector3.forward * 50);
    }
	
}
