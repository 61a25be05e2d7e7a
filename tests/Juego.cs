using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static singletons: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the start's own commands and scenes, as a player would.</summary>
public abstract class Juego
{
    protected static void J(params string[] comandos)
    {
        foreach (string comando in comandos) Partida.Ejecutar(comando);
    }

    /// <summary>A new run of the fight scene, past its intro: the fighters are free.</summary>
    protected static void Pelear()
    {
        Partida.Iniciar("Escenario");
        J("wait 6.5");
    }

    /// <summary>Frame by frame until the condition holds, for at most the given seconds.</summary>
    protected static void Hasta(Func<bool> condicion, float segundos = 30)
    {
        for (int i = 0; i < segundos * 60 && !condicion(); i++) J("wait 0.0167");
    }

    /// <summary>Specials until the golem's life reaches 0.</summary>
    protected static void GanarRound()
    {
        for (int i = 0; i < 80 && VidaGolem > 0; i++) J("press special", "wait 0.25");
    }

    /// <summary>The win banner, a perfect banner if any, the next round's banner and the fight
    /// banner, until play resumes.</summary>
    protected static void SiguienteRound() => J("wait 12.5");

    protected static bool Arriba(string nombre) => Escenas.letreros.Any(l => l.name == nombre && l.activeInHierarchy);
    protected static float VidaGolem => GolemVida.objeto.Getvida();
    protected static float VidaKato => player_vida.objeto_vida.Getvida();
    protected static int Puntaje => Escenas.puntaje.GetpuntajeFinal();
    protected static AudioSource Sonido(string nombre) => GameObject.Find(nombre).GetComponent<AudioSource>();

    /// <summary>What the game prints while the action runs.</summary>
    protected static string Salida(Action accion)
    {
        TextWriter antes = Console.Out;
        var escrito = new StringWriter();
        Console.SetOut(escrito);
        try { accion(); }
        finally { Console.SetOut(antes); }
        return escrito.ToString();
    }

    protected static int Veces(string texto, string linea) => texto.Split('\n').Count(l => l.Trim() == linea);
}
