/*
 * Flashes a hit skin. While Cambio is set, it shows materiales[1] for 0.125 s and then
 * materiales[0] until 0.25 s, repeats this three times (about 0.75 s) and then clears Cambio.
 * Otherwise it holds materiales[1].
 */
using UnityEngine;
using UnityEngine.UI;

public class SkynGolpe : MonoBehaviour
{

    public Material[] materiales = new Material[2];
    public Renderer rend; //renderer de la skyn.
    public bool Cambio;
    public static SkynGolpe SG;
    /// <summary>
    /// Counts finished 0.25 s cycles and is reset to 0 when it reaches 3.
    /// </summary>
    int cantidad;
    float alternar;
    void Awake()
    {
        SG = this;
        rend = GetComponent<Renderer>();
        rend.enabled = true;
        cantidad = 0;
    }

    void Update()
    {
        if (Cambio == true)
        {
            alternar += Time.deltaTime;
            if (alternar < 0.125)
                rend.sharedMaterial = materiales[1];
            if (alternar > 0.125 && alternar < 0.25)
                rend.sharedMaterial = materiales[0];
            if (alternar > 0.25)
            {
                alternar = 0;
                cantidad += 1;
                if (cantidad == 3)
                {
                    Cambio = false;
                    cantidad = 0;
                }
            }
        }
        else
        {
            rend.sharedMaterial = materiales[1];
            alternar = 0;
        }
    }
}
