/*
 * Shows floor cracks where the golem's strike lands. GolpesGolem calls CargaGolpe with a lane from
 * 0 to 4, and half a second later grietaOn opens a window. The first golem joint named joint17 or
 * joint32 to enter this trigger while the player has no shield uses up that window. Lanes 0 and 1
 * use plate P1, lane 2 uses P2, and lanes 3 and 4 use P3. Each plate cycles its own crack
 * materials and hides 1.5 s later, and sweeps in lanes 1 and 3 add a wave, camera shake and drag
 * sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class grietasSuelo : MonoBehaviour
{
    public static grietasSuelo grietas;
    

    public GameObject P1;
    public GameObject P2;
    public GameObject P3;

    public ParticleSystem Wave1;
    public ParticleSystem Wave2;
    public ParticleSystem chispas;
    public ParticleSystem golpe;

    /// <summary>
    /// Lane of the loaded strike, 0 to 4, as passed to CargaGolpe.
    /// </summary>
    int numGrieta;

    public bool grietaOn;

    /// <summary>
    /// Per-plate counters for joint32 cracks: index 0 is P1, 1 is P3 and 2 is P2. Each alternates
    /// between 0 and 1.
    /// </summary>
    int[] incrementalDer = { 0, 0, 0 };
    /// <summary>
    /// Per-plate counters for joint17 cracks, in the same plate order as incrementalDer; each
    /// cycles 0, 1, 2.
    /// </summary>
    int[] incrementalIzq = { 0, 0, 0 };

    /// <summary>
    /// Slots 0 to 2 hold joint17's three cracks, and slots 3 and 4 hold joint32's two.
    /// </summary>
    public Material[] grietasMat = new Material[5];

    /// <summary>
    /// time1 to time3 run the 1.5 s hide for P1 to P3, and timeCollider runs the 0.5 s arming
    /// delay.
    /// </summary>
    float time1, time2, time3, timeCollider, timeActivadorBarridoSonido;

    bool btime1, btime2, btime3, ActivegrietaOn, ActivadorBarridoSonido;

    /// <summary>
    /// Awake starts this as true. escudo sets it false when a shield forms and true when the shield
    /// starts to vanish.
    /// </summary>
    public bool escudoOFF;

    public ControlEfectoCamara vibrar;

    void Awake()
    {
        vibrar = ControlEfectoCamara.efectoCamara;
        grietas = this;
        numGrieta = 0;
        incrementalDer[0] = 0; incrementalDer[1] = 0; incrementalDer[2] = 0;
        incrementalIzq[0] = 0; incrementalIzq[1] = 0; incrementalIzq[2] = 0;
        P1.GetComponent<Renderer>().enabled = false;
        P2.GetComponent<Renderer>().enabled = false;
        P3.GetComponent<Renderer>().enabled = false;
        time1 = time2 = time3 = timeCollider = 0f;
        btime1 = btime2 = btime3 = ActivegrietaOn = ActivadorBarridoSonido = false;
        escudoOFF = true;
    }
    void Update()
    {
        // The drag sound follows the sweep impact sound by 0.05 s.
        if (ActivadorBarridoSonido)
        {
            timeActivadorBarridoSonido += Time.deltaTime;
            if (timeActivadorBarridoSonido >= 0.05f)
            {
                timeActivadorBarridoSonido = 0f;
                ControlAudios.CA.RunArrastreBarridoGolem();
                ActivadorBarridoSonido = false;
            }
        }
        // grietaOn turns true 0.5 s after CargaGolpe, so contacts before then leave no crack.
        if (ActivegrietaOn)
        {
            timeCollider += Time.deltaTime;
            if (timeCollider > 0.5)
            {
                // Once armed, grietaOn stays true until a joint contact uses it up.
                grietaOn = true;
                ActivegrietaOn = false;
                timeCollider = 0f;
            }
        }
        // A new crack on the same plate sets btime again but leaves the running timer as it is, so
        // the hide counts from the plate's first showing.
        if (btime1 == true)
        {
            time1 += Time.deltaTime;
            if (time1 > 1.5)
            {
                P1.GetComponent<Renderer>().enabled = false;
                btime1 = false;
                time1 = 0;
            }
        }
        if (btime2 == true)
        {
            time2 += Time.deltaTime;
            if (time2 > 1.5)
            {
                P2.GetComponent<Renderer>().enabled = false;
                btime2 = false;
                time2 = 0;
            }
        }
        if (btime3 == true)
        {
            time3 += Time.deltaTime;
            if (time3 > 1.5)
            {
                P3.GetComponent<Renderer>().enabled = false;
                btime3 = false;
                time3 = 0;
            }
        }
    }
    void OnTriggerEnter(Collider col)
    {
       // grietaOn is cleared at once, so a strike leaves one crack even if both joints touch. The
       // shield check means no crack appears while player_vida.escudo is true.
       if(col.gameObject.name == "joint17" && grietaOn==true && player_vida.objeto_vida.escudo == false)
        {
            grietaOn = false;
            // Lanes 0 and 1 share P1 and lanes 3 and 4 share P3. Every case in this branch plays
            // the normal strike sound.
            switch(numGrieta)
            {
                case 0:
                case 1:
                    P1.GetComponent<Renderer>().enabled = true;
                    // Three hits on P1 show materials 0, 1 and 2, then the counter wraps to 0 for
                    // the fourth.
                    switch (incrementalIzq[0])
                    {
                        case 0:
                            P1.GetComponent<Renderer>().material = grietasMat[0];
                            incrementalIzq[0] += 1;
                            btime1 = true;
                            break;
                        case 1:
                            P1.GetComponent<Renderer>().material = grietasMat[1];
                            incrementalIzq[0] += 1;
                            btime1 = true;
                            break;
                        case 2:
                            P1.GetComponent<Renderer>().material = grietasMat[2];
                            incrementalIzq[0] = 0;
                            btime1 = true;
                            break;
                    }
                    ControlAudios.CA.RunGolpeNormalGolem();
                    break;
                case 3:
                case 4:
                    P3.GetComponent<Renderer>().enabled = true;
                    switch (incrementalIzq[1])
                    {
                        case 0:
                            P3.GetComponent<Renderer>().material = grietasMat[0];
                            incrementalIzq[1] += 1;
                            btime3 = true;
                            break;
                        case 1:
                            P3.GetComponent<Renderer>().material = grietasMat[1];
                            incrementalIzq[1] += 1;
                            btime3 = true;
                            break;
                        case 2:
                            P3.GetComponent<Renderer>().material = grietasMat[2];
                            incrementalIzq[1] = 0;
                            btime3 = true;
                            break;
                    }
                    ControlAudios.CA.RunGolpeNormalGolem();
                    break;
                case 2:
                    P2.GetComponent<Renderer>().enabled = true;
                    switch (incrementalIzq[2])
                    {
                        case 0:
                            P2.GetComponent<Renderer>().material = grietasMat[0];
                            incrementalIzq[2] += 1;
                            btime2 = true;
                            break;
                        case 1:
                            P2.GetComponent<Renderer>().material = grietasMat[1];
                            incrementalIzq[2] += 1;
                            btime2 = true;
                            break;
                        case 2:
                            P2.GetComponent<Renderer>().material = grietasMat[2];
                            incrementalIzq[2] = 0;
                            btime2 = true;
                            break;
                    }
                    ControlAudios.CA.RunGolpeNormalGolem();
                    break;
            }
        }
        if (col.gameObject.name == "joint32" && grietaOn == true && player_vida.objeto_vida.escudo == false)
        {
            grietaOn = false;
            switch (numGrieta)
            {
                case 0:
                    P1.GetComponent<Renderer>().enabled = true;
                    // A two-step cycle: material 3, then 4, then back to 3.
                    switch (incrementalDer[0])
                    {
                        case 0:
                            P1.GetComponent<Renderer>().material = grietasMat[3];
                            incrementalDer[0] += 1;
                            btime1 = true;
                            break;
                        case 1:
                            P1.GetComponent<Renderer>().material = grietasMat[4];
                            incrementalDer[0] = 0;
                            btime1 = true;
                            break;
                    }
                    ControlAudios.CA.RunGolpeNormalGolem();
                    break;
                // Lane 1 is a sweep lane, so besides the crack it plays Wave2, shakes the camera
                // and starts the sweep sounds.
                case 1:
                    P1.GetComponent<Renderer>().enabled = true;
                    switch (incrementalDer[0])
                    {
                        case 0:
                            P1.GetComponent<Renderer>().material = grietasMat[3];
                            incrementalDer[0] += 1;
                            btime1 = true;
                            break;
                        case 1:
                            P1.GetComponent<Renderer>().material = grietasMat[4];
                            incrementalDer[0] = 0;
                            btime1 = true;
                            break;
                    }
                    Wave2.Play();
                    vibrar.DoEfecto();
                    ControlAudios.CA.RunGolpeBarridoGolem();
                    ActivadorBarridoSonido = true;
                    break;
                // Lane 3, the other sweep lane, plays Wave1 along with the shake and sweep sounds.
                case 3:
                    P3.GetComponent<Renderer>().enabled = true;
                    switch (incrementalDer[1])
                    {
                        case 0:
                            P3.GetComponent<Renderer>().material = grietasMat[3];
                            incrementalDer[1] += 1;
                            btime3 = true;
                            break;
                        case 1:
                            P3.GetComponent<Renderer>().material = grietasMat[4];
                            incrementalDer[1] = 0;
                            btime3 = true;
                            break;
                    }
                    vibrar.DoEfecto();
                    Wave1.Play();
                    ControlAudios.CA.RunGolpeBarridoGolem();
                    ActivadorBarridoSonido = true;
                    break;
                // Lane 4 shares P3 and its counter with lane 3 but is a punch, so only the normal
                // sound plays.
                case 4:
                    P3.GetComponent<Renderer>().enabled = true;
                    switch (incrementalDer[1])
                    {
                        case 0:
                            P3.GetComponent<Renderer>().material = grietasMat[3];
                            incrementalDer[1] += 1;
                            btime3 = true;
                            break;
                        case 1:
                            P3.GetComponent<Renderer>().material = grietasMat[4];
                            incrementalDer[1] = 0;
                            btime3 = true;
                            break;
                    }
                    ControlAudios.CA.RunGolpeNormalGolem();
                    break;
                case 2:
                    P2.GetComponent<Renderer>().enabled = true;
                    switch (incrementalDer[2])
                    {
                        case 0:
                            P2.GetComponent<Renderer>().material = grietasMat[3];
                            incrementalDer[2]++;
                            btime2 = true;
                            break;
                        case 1:
                            P2.GetComponent<Renderer>().material = grietasMat[4];
                            incrementalDer[2] = 0;
                            btime2 = true;
                            break;
                    }
                    ControlAudios.CA.RunGolpeNormalGolem();
                    break;
            }
        }
    }
    /// <summary>
    /// Plays the spark and impact particles together.
    /// </summary>
    public void GoChispas()
    {
        chispas.Play();
        golpe.Play();
    }

    /// <summary>
    /// Calling this again before the 0.5 s delay ends moves the lane but keeps the running timer.
    /// </summary>
    public void CargaGolpe(int sitio)
    {
        numGrieta = sitio;
        ActivegrietaOn = true;
    }
}
