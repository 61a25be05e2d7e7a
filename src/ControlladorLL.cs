/*
 * Coordinates the rain of falling objects: Start collects five components from each of four named
 * object sets, and each GoLLuvia call, from the Alpha1 key or from another script through the
 * static objeto, starts all five objects of one set. lluvia selects the set, and tandaR, tandaM
 * and varianteM choose the next one, so repeated calls cycle R2, R1, CM1, R2, R1, CM2.
 */
using UnityEngine;

public class ControlladorLL : MonoBehaviour
{
    public static ControlladorLL objeto;
    private CaidaMeteoritos[] CM1 = new CaidaMeteoritos[5];
    private CaidaMeteoritosLL2[] CM2 = new CaidaMeteoritosLL2[5];
    private CaidaRocas[] R1 = new CaidaRocas[5];
    private CaidaRocasLL2[] R2 = new CaidaRocasLL2[5];
    private int lluvia = 1;
    private int tandaR = 0;
    private int tandaM = 0;
    private int varianteM = 0;

    void Awake()
    {
        // objeto is set in Awake so that other scripts can reach GoLLuvia from their own Start.
        objeto = this;
    }

    // Use this for initialization
    void Start()
    {
        for (int x = 0; x < 5; x++)
        {
            // Each name is a prefix plus x + 1, so x = 0 gives "MC1", "MCLL21", "RCLL11" and
            // "RCLL21"; GameObject.Find returns null for a missing name, and calling GetComponent
            // on it then throws.
            CM1[x] = GameObject.Find("MC" + (x + 1)).GetComponent<CaidaMeteoritos>();
            CM2[x] = GameObject.Find("MCLL2" + (x + 1)).GetComponent<CaidaMeteoritosLL2>();
            R1[x] = GameObject.Find("RCLL1" + (x + 1)).GetComponent<CaidaRocas>();
            R2[x] = GameObject.Find("RCLL2" + (x + 1)).GetComponent<CaidaRocasLL2>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            GoLLuvia();
        }
    }

    public void GoLLuvia()
    {

        switch (lluvia)
        {
            case 1:
                {
                    for (int x = 0; x < 5; x++)
                    {
                        R2[x].Empezar();
                    }
                    // Rock sets alternate: the first rock call sets tandaR to 1 and hands off to
                    // the other rock set, and the second resets it and hands off to a meteor set.
                    if (tandaR == 0)
                    {
                        lluvia = 2;
                        tandaR = 1;
                    }
                    else
                    {
                        // varianteM alternates the meteor sets: case 3 leaves it at 1, so the next
                        // meteor turn is case 4, and case 4 leaves it at 0.
                        if (varianteM == 1)
                        {
                            lluvia = 4;
                        }
                        else
                        {
                            lluvia = 3;
                        }
                        tandaR = 0;
                    }
                    break;
                }
            case 2:
                {
                    for (int x = 0; x < 5; x++)
                    {
                        R1[x].Empezar();
                    }
                    if (tandaR == 0)
                    {
                        lluvia = 1;
                        tandaR = 1;
                    }
                    else
                    {
                        if (varianteM == 1)
                        {
                            lluvia = 4;
                        }
                        else
                        {
                            lluvia = 3;
                        }
                        tandaR = 0;
                    }
                    break;
                }
            case 3:
                {
                    for (int x = 0; x < 5; x++)
                    {
                        CM1[x].Empezar();
                    }
                    // Both branches go back to the first rock set with varianteM 1; tandaM only
                    // toggles and does not change the order.
                    if (tandaM == 0)
                    {
                        lluvia = 1;
                        tandaM = 1;
                        varianteM = 1;
                    }
                    else
                    {
                        lluvia = 1;
                        tandaM = 0;
                        varianteM = 1;
                    }
                    break;
                }
            case 4:
                {
                    for (int x = 0; x < 5; x++)
                    {

                        CM2[x].Empezar();

                    }
                    if (tandaM == 0)
                    {
                        lluvia = 1;
                        tandaM = 1;
                        varianteM = 0;
                    }
                    else
                    {
                        lluvia = 1;
                        tandaM = 0;
                        varianteM = 0;
                    }
                    break;
                }
        }
    }
}
