/*
 * Keeps the player's health and mirrors it in the Barra slider: golpe sets a lower target that
 * Update drains toward at 20 per second, reaching zero calls ControlGame's nexlevel(false), and
 * reiniciar refills toward 100 after a 3 s delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class player_vida : MonoBehaviour {

    //valor daño flecha, bumerang, cuchillo. arriba, enmedio, abajo
    private float[] daño = new float[] { 15, 20, 35};

    private bool pause = false;

    public bool escudo = false;

    private int level = 1;

    private float vida = 100;

    public static player_vida objeto_vida;

    public Slider Barra;

    private bool quitando_vida = false;

    private bool aumentar_vida = false;

    private float time_aumento = 0;

    private float objetivo;

    void Awake() {
        objeto_vida = this;
    }


    // Use this for initialization
    void Start() {
        // The slider's range is fixed to the starting health of 100.
        Barra.maxValue = vida;
        Barra.value = vida;
    }

    // Update is called once per frame
    void Update() {

        if (quitando_vida) {
            vida -= 20 * Time.deltaTime;

            // Clamps to the target so that a long frame cannot overshoot; for example, 100 at
            // level 1 drops to 85 in 0.75 s.
            if (vida <= objetivo) {
                vida = objetivo;
                quitando_vida = false;
            }

            Barra.value = vida;

            if(vida<= 0) {
                muerte();
            }

        }

        if (aumentar_vida) {
            time_aumento += Time.deltaTime;

            if (time_aumento > 3) {
                // After the 3 s wait, health rises 50 per second, so from 40 it is back at 100 in
                // 1.2 s.
                vida += 50 * Time.deltaTime;

                Barra.value = vida;

                if (vida> 100) {
                    vida = 100;
                    Barra.value = 100;

                    aumentar_vida = false;
                    time_aumento = 0;
                }
            }
        }
    }

    public void golpe() {

        // Damage is daño[level - 1], so level must be 1 to 3. The target is taken from current
        // health, so a hit during a drain at 92 aims for 77, not 70.
        if (Control_tiempo.objeto.gettime() > 0) {
            //quitarle vida de acuerdo al daño que produce que flecha nos dio ej:
            objetivo = vida - daño[level - 1];
            quitando_vida = true;

            Handheld.Vibrate();
        }
    }

    void muerte() {

        ControlGame.objeto.nexlevel(false);

        quitando_vida = false;
    }

    public int getlevel() {
        return level;
    }

    public void setlevel(int level) {
        this.level = level;
    }

    public void reiniciar() {
        aumentar_vida = true;
        player_movimiento.player.detener();
        objetivo = 100;
    }

    public bool get_perfect() {

        Debug.Log("vida = " + vida);

        if (vida>= 100) {
            return true;
        }

        return false;
    }

    public void pausar() {
        pause = true;
        player_movimiento.player.pausar();
        player_movimiento.player.detener();
    }

    public void play() {
        pause = false;
        player_movimiento.player.play();
    }

    public float Getvida() {
        return vida;
    }
}
