using UnityEngine;

/// <summary>
/// Drives a CharacterController with hand-rolled gravity; horizontal speed comes from the joystick
/// value set through setvaluex, and animator bools mirror the movement state.
/// </summary>
public class player_movimiento : MonoBehaviour {

    private CharacterController controller;
    public float verticalVelocity;
    public float gravity = 33;
    public float jumpForce = 14;

    public Animator anim;
    private bool saltando;
   //velocidad de movimiento del control
    private float valuex;

    public static player_movimiento player;

    private bool detener_especial = false;
    private float time_to_stop_especial = 0;// este timepo sirve para que detengamos la animacion especial

    private float time_to_stop_escudo = 0;

    private bool pause = false;

    private bool conescudo = false;

    public int runfoce = 40;

    public bool intutorial;//si estamso en el nivel del tutorial comenza aplicar los tuto


    private void Awake() {

        // Exposed as a static handle so other scripts (player_vida, copycollision) can reach the
        // single player instance; a second instance would overwrite it.
        player = GetComponent<player_movimiento>();

        controller = GetComponent<CharacterController>();

        anim = GetComponent<Animator>();
    }

    public void pausar() {
        pause = true;
    }

    public void play() {
        pause = false;
    }

    public void setpositionizq() {
        transform.position = new Vector3(1.122f,1,transform.position.z);
    }

    public void setpositioncenter() {
        transform.position = new Vector3(-1.122f, 1, transform.position.z);
    }

    void Update() {

        // Once especial() starts this, the flag is never cleared, so the timer keeps running and
        // clears the two bools every 3 seconds.
        if (detener_especial) {
            time_to_stop_especial += Time.deltaTime;

            if (time_to_stop_especial >= 3) {//parar la animacion del especial
               anim.SetBool("especial", false);

               anim.SetBool("kick", false);

               time_to_stop_especial = 0;
            }
        }

        if (conescudo) {
            time_to_stop_escudo += Time.deltaTime;
            // The shield stays up for just over half a second after animacion_escudo, then drops
            // on its own.
            if (time_to_stop_escudo > 0.5) {
                animacion_escudo_cancel();
            }
        }

        if (Input.GetKeyDown(KeyCode.Space)) {
            saltar();
        }

        if (controller.isGrounded) {

            // A small downward push while grounded keeps isGrounded true on the next Move; at 60
            // fps this is about -33/60 = -0.55.
            verticalVelocity = -gravity * Time.deltaTime;

            // The jump is queued by saltar and applied here on the next grounded frame, so the
            // upward velocity replaces the ground push.
            if (saltando) {
                saltando = false;
                verticalVelocity = jumpForce;
            } else {

                enelsuelo();
            }

        } else {//si no esta en el suelo

            // In the air gravity accumulates each frame; with 14 up and 33 down the peak comes
            // after about 0.42 s.
            verticalVelocity -= gravity * Time.deltaTime;
        }

        mover();
    }
    //valor de la velocidad horizontal que es dada por el joystick
    public void setvaluex(float value) {
        valuex = value;
    }
    //llamar animacion de derecha
    public void mover_derecha() {

        if (intutorial) {
            control_tutorial.objeto.movio_joystick_derecha();
        }

        anim.SetBool("derecha", true);
    }
    //llamar animacion de izuierda
    public void mover_izquierda() {

        if (intutorial) {
            control_tutorial.objeto.movio_joystick_izquierda();
        }

        anim.SetBool("izquierda", true);
    }

    //detener animaciones de derecha e izq
    public void detener_derecha() {
        if (intutorial) {
            control_tutorial.objeto.detuvo_joystick();
        }
        anim.SetBool("derecha", false);
    }

    public void detener_izquierda() {
        if (intutorial) {
            control_tutorial.objeto.detuvo_joystick();
        }
        anim.SetBool("izquierda", false);
    }

    //todas las animaciones en false
    public void detener() {
        if (intutorial) {
            control_tutorial.objeto.detuvo_joystick();
        }
        anim.SetBool("derecha", false);
        anim.SetBool("izquierda", false);

    }


    public void enelsuelo() {
        anim.SetBool("saltoDr", false);
        anim.SetBool("saltoIz", false);
        anim.SetBool("salto", false);
    }

    public void animacion_escudo() {
        anim.SetBool("escudo", true);
        conescudo = true;
    }

    private void animacion_escudo_cancel() {
        anim.SetBool("escudo", false);
        conescudo = false;
        time_to_stop_escudo = 0f;
    }

    public void pausarGolpe()
    {
    }



    //movernos si estamos en el suelo o en el aire
    void mover() {
        //vercule donde se movera   

        Vector3 movedir = Vector3.zero;

        //actaulizar la posicion y del vector
        movedir.y = verticalVelocity;

        // While paused only horizontal input is cancelled; gravity and jumps still apply.
        if (pause) {
            movedir.x = 0;
        } else {

            if (!controller.isGrounded) {//si estamos en el aire actualizar la posicion x multiplicando por 0.8 y asi hacer que este salto numente su inercia
                // Joystick range is -5..5, so full tilt on the ground gives 5/5*40 = 40 units/s
                // and in the air 0.8 of that, 32.
                movedir.x = valuex * 0.8f / 5 * runfoce;

            } else {//si estamos en el suelo mover sin multiplicar si no dividiendo la velocidad dada por el joystick que da entre -5 y 5 lo ideal seria tener velocidad de 4 la velocidad ideal la logramos dividiendo entre 5 y con eso ponemos multplicamos
                movedir.x = valuex / 5 * runfoce;
            }
        }

        //mover 
        controller.Move(movedir * Time.deltaTime);
    }

    public void saltar() {


        // Jumping is ignored in the air, so a double jump is not possible.
        if (controller.isGrounded) {//si estamos ene el suelo activar animaciones de salto

            // The shadow object is skipped in the tutorial, where Sombra.objeto may not be set.
            if (!intutorial) {
                Sombra.objeto.salto();
            }
            saltando = true;

            // The jump animation is chosen from the current run direction; right wins if both
            // bools are set.
            if (anim.GetBool("derecha")) {
                anim.SetBool("saltoDr", true);
            } else if (anim.GetBool("izquierda")) {
                anim.SetBool("saltoIz", true);
            } else {
                anim.SetBool("salto", true);
            }
        }
    }

    /// <summary>
    /// Clears the run and jump bools first so the special animation is not blended with them.
    /// </summary>
    public void especial() {
        detener();
        enelsuelo();

        time_to_stop_especial = 0;//usado para setear en false la anim
        detener_especial = true;
    }

}
