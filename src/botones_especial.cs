using UnityEngine;

/// <summary>
/// The special button: while specials are unlocked, Kato's special brings down a wave of falling
/// pieces and a special hit on the golem.
/// </summary>
public class botones_especial : MonoBehaviour
{
    public static botones_especial objeto;

    void Awake()
    {
        objeto = this;
    }

    public void ejecutar()
    {
        // GolpeEspecial locks stars and specials for 2.5 s.
        if (player_fire.objeto.nextUlti)
        {
            player_movimiento.player.especial();
            player_movimiento.player.anim.SetBool("especial", true);
            ControlAudios.CA.RunEspecial();
            ControlladorLL.objeto.GoLLuvia();
            GolemVida.objeto.GolpeEspecial();
        }
    }
}
