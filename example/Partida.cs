using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The start: plays the engine's part for the game's scripts and takes a player's commands from
/// standard input, one a line: wait S, key K, axis V, press B, touch A, B, status.
/// </summary>
public static class Partida
{
    const float Cuadro = 1f / 60;

    public static void Main(string[] args)
    {
        Iniciar(args.Length > 0 ? args[0] : null);
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + linea);
            try { Ejecutar(linea); }
            catch (Exception e) when (e is FormatException || e is ArgumentException) { Console.WriteLine("bad command: " + e.Message); }
        }
    }

    /// <summary>A new launch: the lasting control_game_general first, then the named scene (with
    /// none, the tutorial when control_game_general offers it, else the fight) and its first frame,
    /// so every command meets a started scene.</summary>
    public static void Iniciar(string escena)
    {
        Engine.Reset();
        CrossPlatformInputManager.SetAxis("Horizontal", 0);
        Engine.AddScene("Escenario", Escenas.Pelea);
        Engine.AddScene("Tutorial", Escenas.Tutorial);
        control_game_general general = new GameObject("control_game_general").AddComponent<control_game_general>();
        SceneManager.LoadScene(escena ?? (general.mostrartutorial() ? "Tutorial" : "Escenario"));
        Engine.Frame(Cuadro);
    }

    public static void Ejecutar(string linea)
    {
        string[] partes = linea.Trim().Split(' ', 2);
        string resto = partes.Length > 1 ? partes[1].Trim() : "";
        switch (partes[0])
        {
            case "wait":
                for (int i = (int)Math.Round(Numero(resto) * 60); i > 0; i--) Engine.Frame(Cuadro);
                break;
            case "key":
                Engine.PressKey(Enum.Parse<KeyCode>(resto));
                Engine.Frame(Cuadro);
                break;
            case "axis":
                CrossPlatformInputManager.SetAxis("Horizontal", Numero(resto));
                break;
            case "press":
                Pulsar(resto);
                break;
            case "touch":
                Tocar(resto.Split(',').Select(n => n.Trim()).ToArray());
                break;
            case "status":
                Console.WriteLine(Estado());
                break;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + partes[0]);
                break;
        }
    }

    static float Numero(string texto) => float.Parse(texto, CultureInfo.InvariantCulture);
    static string Cifra(float valor) => valor.ToString("0.#", CultureInfo.InvariantCulture);

    static void Pulsar(string nombre)
    {
        if (!Escenas.botones.TryGetValue(nombre, out var boton))
            Console.WriteLine("no button " + nombre + " in this scene");
        else if (!boton.objeto.activeInHierarchy)
            Console.WriteLine("button " + nombre + " is hidden");
        else
            boton.clic();
    }

    static void Tocar(string[] nombres)
    {
        GameObject[] objetos = nombres.Select(GameObject.Find).ToArray();
        Collider[] colliders = objetos.Select(o => o == null ? null : o.GetComponent<Collider>()).ToArray();
        if (nombres.Length != 2 || colliders.Any(c => c == null))
        {
            Console.WriteLine("touch needs two shown objects with colliders");
            return;
        }
        foreach (string mensaje in new[] { "OnTriggerEnter", "OnTriggerStay" })
        {
            objetos[0].SendMessage(mensaje, colliders[1]);
            objetos[1].SendMessage(mensaje, colliders[0]);
        }
    }

    /// <summary>The clock as its digit images show it, both life bars, the shields showing, Kato's
    /// place and lane, what is up on screen, the score screen's figures while it is up, the step the
    /// tutorial asks for, the score total and the best score kept.</summary>
    public static string Estado()
    {
        string reloj = (Escenas.decenas.sprite == null ? "-" : Escenas.decenas.sprite.name) + (Escenas.unidades.sprite == null ? "-" : Escenas.unidades.sprite.name);
        Vector3 kato = GameObject.Find("KATO").transform.position;
        DesglosePuntos desglose = DesglosePuntos.objeto;
        Animator pasos = GameObject.Find("canvas")?.GetComponent<Animator>();
        return "clock " + reloj
            + " | kato " + Cifra(Escenas.barraKato.value)
            + " | golem " + Cifra(Escenas.barraGolem.value)
            + " | shields " + Escenas.iconosEscudo.Count(i => i.activeSelf)
            + " | at " + Cifra(kato.x) + ", " + Cifra(kato.y) + " lane " + playerposition.objeto.getlugar()
            + " | up: " + string.Join(", ", Escenas.letreros.Where(l => l.activeInHierarchy).Select(l => l.name))
            + (desglose != null && desglose.gameObject.activeInHierarchy ? " | points: time " + desglose.tiempo.text + ", shields " + desglose.escudos.text + ", golem " + desglose.vidaGolem.text
                + ", kato " + desglose.vidaKato.text + ", hits " + desglose.hits.text + ", total " + desglose.total.text : "")
            + (pasos == null ? "" : " | step: " + string.Join(", ", new[] { "move_right", "move_left", "jump", "escudo", "fire", "especial", "salto2" }.Where(pasos.GetBool)))
            + " | score " + Escenas.puntaje.GetpuntajeFinal()
            + " | best " + PlayerPrefs.GetInt("puntacionmaxima", 0);
    }
}
