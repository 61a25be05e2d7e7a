using UnityEngine;

/// <summary>
/// Counts the stars that hit the golem in a row; ReiniciaHit pays the streak and starts again.
/// </summary>
public class MultiplicadorPuntos : MonoBehaviour
{
    public static MultiplicadorPuntos objeto;
    int hits;

    void Awake()
    {
        objeto = this;
    }

    public void AumentaHit()
    {
        hits += 1;
    }

    public void ReiniciaHit()
    {
        puntajeGeneral.objeto.AumentoHit(hits);
        hits = 0;
    }
}
