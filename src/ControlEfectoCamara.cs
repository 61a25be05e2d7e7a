/*
 * Bounces the main camera when C is pressed or DoEfecto is called. A pending request starts a
 * cycle only while no cycle runs. The camera then moves down and up for just over 0.1 s each,
 * three times, and this component's own transform is put back to its Awake position.
 */
using UnityEngine;

public class ControlEfectoCamara : MonoBehaviour {

	public static ControlEfectoCamara efectoCamara;

	public GameObject Camera;

	public float VelTraslacion;	
	public float timeB;
	public float timeS;

	private bool trasladar;
	private bool bajar;
	private bool subir;
	private bool guarda;

	private Vector3 thiscamera;

	private int saltos;
	
	// Use this for initialization
	void Awake () {
		VelTraslacion=-0.55f;
		efectoCamara = this;

		Camera = GameObject.Find ("Main Camera");

		timeB=timeS= 0;

		saltos=0;

		trasladar=false;
		bajar=false;
		subir=false;
		guarda=true;

		thiscamera = transform.position;		
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.C))
		{
			DoEfecto();
		}

		// guarda stays false until the third bounce ends, so a request made mid-shake stays
		// pending and starts a new shake right after.
		if(trasladar && guarda)
		{
			bajar=true;
			guarda=false;
			trasladar=false;
		}		
		

		if(bajar)
		{
			Camera.transform.Translate(0,2*VelTraslacion*Time.deltaTime,0);
			timeB+=Time.deltaTime;		
		}

		

		if(timeB>0.1f)
		{
			timeB=0;
			bajar=false;
			subir=true;
			// The sign flips at every phase change, so starting from -0.55, six flips over three
			// bounces leave it at -0.55 for the next shake.
			VelTraslacion=VelTraslacion*-1;
			saltos++;
		}

		if(subir)
		{
			Camera.transform.Translate(0,2*VelTraslacion*Time.deltaTime,0);
			timeS+=Time.deltaTime;		
		}

		

		if(timeS>0.1f)
		{
			timeS=0;
			subir=false;
			bajar=true;
			VelTraslacion=VelTraslacion*-1;

			if(saltos == 3)
			{
				bajar=false;
				guarda=true;
				saltos=0;
				transform.position=thiscamera;				
			}
		}
	}

	public void DoEfecto()
	{
		trasladar=true;
	}
}
