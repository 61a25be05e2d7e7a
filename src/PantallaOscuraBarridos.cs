using UnityEngine;

/// <summary>
/// Darkens the screen during a sweep's slow motion; the panel hides when time runs at normal speed
/// again.
/// </summary>
public class PantallaOscuraBarridos : MonoBehaviour
{
    public static PantallaOscuraBarridos POB;
    public GameObject panel;
    bool mostrando;

    void Awake()
    {
        POB = this;
    }

    void Update()
    {
        if (mostrando && Time.timeScale >= 1f)
        {
            cancelarPantalla();
        }
    }

    public void ShowPanel()
    {
        panel.SetActive(true);
        mostrando = true;
    }

    public void cancelarPantalla()
    {
        panel.SetActive(false);
        mostrando = false;
    }
}
