/*
 * Loads the scene named Escenario when camabiardeescena is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class skip : MonoBehaviour
{
   public void camabiardeescena()
   {
        SceneManager.LoadScene("Escenario");
   }
}
