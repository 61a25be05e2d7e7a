using UnityEngine;

/// <summary>
/// On the thrown star: touching the golem takes a normal hit from it and counts in the streak.
/// </summary>
public class golpe_shuriken : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "Golem GameAnims")
        {
            GolemVida.objeto.golpe();
            MultiplicadorPuntos.objeto.AumentaHit();
            ControlAudios.CA.RunShuriken();
            Destroy(gameObject);
        }
    }
}
