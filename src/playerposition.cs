using UnityEngine;

/* Este script se coloca en cada collider para detectar la posicion actual*/

public class playerposition : MonoBehaviour {

    /// <summary>
    /// Holds the last instance that woke, so only one player collider should carry this script.
    /// </summary>
    public static playerposition objeto;

    private int lugar; // aqui se guarda la posicion del player

    private void Awake() {
        objeto = this;
    }

    private void OnTriggerStay(Collider other) {//al estar sobre un collider de la plataforma actualizar el valor de la posicion

        // Only colliders on layer 10 are considered; the platform strip names map to slots 0
        // (left) through 4 (right).
        if (other.gameObject.layer == 10) {
            switch (other.gameObject.name) {
                case "pizquierda":
                    lugar = 0;
                    break;
                case "pcentroizquierda":
                    lugar = 1;
                    break;
                case "pcentro":
                    lugar = 2;
                    break;
                case "pcentroderecha":
                    lugar = 3;
                    break;
                case "pderecha":
                    lugar = 4;
                    break;
            }
        }
    }

    public int getlugar() {
        return lugar;
    }
}
