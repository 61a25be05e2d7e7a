using UnityEngine;

/// <summary>
/// Round ends: a perfect for a round Kato wins untouched, then both fighters refill and move to
/// the next level, never past 3.
/// </summary>
public class Control_barra_especial : MonoBehaviour
{
    public static Control_barra_especial objeto;

    void Awake()
    {
        objeto = this;
    }

    public void muerteGolem()
    {
        if (player_vida.objeto_vida.get_perfect())
        {
            ControlGame.objeto.set_perfect(true);
            puntajeGeneral.objeto.Perfect();
        }
        siguienteRound();
    }

    public void muerteKato()
    {
        siguienteRound();
    }

    void siguienteRound()
    {
        GolemVida.objeto.reiniciar();
        player_vida.objeto_vida.reiniciar();
        if (GolemVida.objeto.getlevel() < 3)
        {
            GolemVida.objeto.setlevel(GolemVida.objeto.getlevel() + 1);
        }
        if (player_vida.objeto_vida.getlevel() < 3)
        {
            player_vida.objeto_vida.setlevel(player_vida.objeto_vida.getlevel() + 1);
        }
    }
}
