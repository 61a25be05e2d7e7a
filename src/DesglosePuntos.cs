/*
 * Shows a score breakdown: each setter writes one figure and setTotal also keeps the total. Once
 * iniciar is set, Update counts the total text up from 0, with sounds at the start and end, and
 * then clears iniciar.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The score screen: shows each figure of the breakdown, then counts the total up from 0 over
/// about two seconds once iniciar is set.
/// </summary>
public class DesglosePuntos : MonoBehaviour
{
    public static DesglosePuntos objeto;
    public bool iniciar;
    public Text tiempo, escudos, vidaGolem, vidaKato, hits, total;
    int puntosTotal;
    float contado;
    bool contando;

    void Awake()
    {
        objeto = this;
    }

    void Update()
    {
        if (iniciar)
        {
            if (!contando)
            {
                contando = true;
                contado = 0f;
                ControlAudios.CA.RunDescuentoPuntos();
            }
            // Adds half the total per second of scaled time. A total of 1000 at 1/60 s per frame
            // grows about 8.3 a frame and ends after 120 frames; a total of 0 ends on the first
            // frame.
            contado += puntosTotal / 2f * Time.deltaTime;
            if (contado >= puntosTotal)
            {
                contado = puntosTotal;
                contando = false;
                iniciar = false;
                ControlAudios.CA.StopDescuentoPuntos();
                ControlAudios.CA.RunDescuentoFinal();
            }
            // Truncates the running count to whole points.
            total.text = ((int)contado).ToString();
        }
    }

    public void setTiempo(int puntos)
    {
        tiempo.text = puntos.ToString();
    }

    public void setNumeroEscudos(int puntos)
    {
        escudos.text = puntos.ToString();
    }

    public void setVidaGolem(int puntos)
    {
        vidaGolem.text = puntos.ToString();
    }

    public void setVidaKato(int puntos)
    {
        vidaKato.text = puntos.ToString();
    }

    public void setHits(int puntos)
    {
        hits.text = puntos.ToString();
    }

    public void setTotal(int puntos)
    {
        puntosTotal = puntos;
        total.text = puntos.ToString();
    }
}
