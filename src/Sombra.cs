using UnityEngine;

public class Sombra : MonoBehaviour {

    public static Sombra objeto;

    public Animator sombra;

    public GameObject Kato;

    // Use this for initialization
    void Start () {
        objeto = this;
        sombra = GetComponent<Animator>();
    }

    public void salto() {
        sombra.SetTrigger("salto");
    }

    // Update is called once per frame
    void Update () {
        // Follows the player on x and z but keeps its own height, so the shadow stays on the floor
        // during jumps.
        transform.position = new Vector3(Kato.transform.position.x, transform.position.y, Kato.transform.position.z);
    }

}
