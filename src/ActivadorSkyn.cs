/*
 * When the object named Golem GameAnims enters this trigger, plays the ultimate's hit effect,
 * impact sound and golem damage sign, once per Cambio cycle.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ActivadorSkyn : MonoBehaviour
{
	public SkynGolpe Skgolpe;
    public ControlGame CG;
	
	public letrerosvida damage;
    // Start is called before the first frame update
    void Start()
    {
        Skgolpe = SkynGolpe.SG;
		CG = ControlGame.objeto;
        damage = letrerosvida.objeto;
    }

    private void OnTriggerEnter(Collider col)
    {
        // Setting Cambio first blocks repeat hits until something else clears it.
        if (col.gameObject.name == "Golem GameAnims" && !Skgolpe.Cambio)
        {
            Skgolpe.Cambio = true;
			CG.matrixefectUlti();
            ControlAudios.CA.RunImpactoMeteoro();
            damage.mostrar(GolemVida.objeto.getsprite());
        }
    }
}
