/*
 * Plays the fight and tutorial scenes through Juego's commands to check the rules behind the jobs:
 * streak payouts, shields over rounds, damage per round and the special's lock, the tutorial's
 * input lock and skip, and the direct strike. Each test starts its own scene and steps game time
 * with wait commands, so each assertion rests on the seconds waited before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class ReglasTests : Juego
{
    static int Escudos => Escenas.iconosEscudo.Count(i => i.activeSelf);

    [Fact]
    public void HitStreak_IsPaidWhenKatoIsHitAtTheRateOfItsTier()
    {
        Pelear();
        // Hits landed, then the payout: 9 pay 90, then 500, 2000 and 9000; these only match if a
        // paid streak restarts at zero.
        foreach ((int hits, int pago) in new[] { (9, 90), (10, 500), (20, 2000), (30, 9000) })
        {
            for (int i = 0; i < hits; i++) J("press fire", "touch shuriken(Clone), Golem GameAnims", "wait 0.55");
            int antes = Puntaje;
            J("touch sombraizq, KATO");
            Assert.Equal(antes + pago, Puntaje);
            J("wait 3.1");
        }
    }

    [Fact]
    public void Shields_ThreeThenTwoMoreThenOneMoreAndAWarningAtNoneLeft()
    {
        Pelear();
        for (int i = 0; i < 3; i++) J("press shield", "wait 3.9");
        Assert.Equal(0, Escudos);
        // With all three used, a fourth press warns but raises no shield.
        J("press shield");
        Assert.True(Arriba("avisoNoescudo"));
        Assert.True(Sonido("noEscudo").isPlaying);
        Assert.False(Arriba("Escudo"));
        GanarRound();
        SiguienteRound();
        // The next round gives back two; after 61 s more, past a 60 s round clock, three are
        // active.
        Assert.Equal(2, Escudos);
        J("wait 61");
        Assert.Equal(3, Escudos);
    }

    [Fact]
    public void Damage_FollowsTheRoundAndTheSpecialLocksStarsAndSpecialsForTwoAndAHalfSeconds()
    {
        Pelear();
        J("press special", "press fire", "wait 1", "press special", "wait 1.5");
        // Both refused: at 2.5 s no star exists and only the first special hit, 100 less 40; at
        // 2.6 s stars are allowed again.
        Assert.Null(GameObject.Find("shuriken(Clone)"));
        Assert.Equal(60, VidaGolem);
        J("wait 0.1", "press fire");
        Assert.NotNull(GameObject.Find("shuriken(Clone)"));
        J("touch sombraizq, KATO", "wait 1");
        Assert.Equal(85, VidaKato);
        GanarRound();
        SiguienteRound();

        // Round 2: 20 each way; the golem keeps more life and takes the round on time.
        J("press special", "wait 2.6", "touch sombraizq, KATO", "wait 1.5");
        Assert.InRange(VidaGolem, 80, 81);
        Assert.Equal(80, VidaKato);
        Hasta(() => Arriba("golemwin"), 60);
        Assert.True(Arriba("golemwin"));
        SiguienteRound();

        // Round 3, both lives refilled: a special takes 10 and a hit 35.
        J("press special", "wait 1.6", "touch sombraizq, KATO", "wait 2");
        Assert.InRange(VidaGolem, 90, 91);
        Assert.Equal(65, VidaKato);
    }

    [Fact]
    public void Tutorial_IgnoresInputDuringAStepsTransitionAndSkipLoadsTheFightAtOnce()
    {
        Partida.Iniciar("Tutorial");
        GameObject salto = Escenas.botones["jump"].objeto;
        // The left input, 0.1 s after the right, falls inside the step's transition and is
        // ignored; 2.1 s later it counts.
        J("wait 8.5", "axis 5", "wait 0.1", "axis -5", "wait 0.1", "axis 0");
        Assert.False(salto.activeSelf);
        J("wait 2.1", "axis -5", "wait 0.1", "axis 0");
        Assert.True(salto.activeSelf);
        Assert.Contains("scene Escenario", Salida(() => J("press skip")));
    }

    [Fact]
    public void DirectStrike_AtKatosLaneDropsItsShadowAndCracksThatFloor()
    {
        Pelear();
        J("touch KATO, pcentro");
        Animator sombra = GameObject.Find("sombracentro").GetComponent<Animator>(), sombraP = GameObject.Find("sombracentrop").GetComponent<Animator>();
        // A shield block while the fist is on its way calls its shadow off.
        Hasta(() => GolpesGolem.objeto.anim.GetBool("golpe2") || GolpesGolem.objeto.anim.GetBool("puño2"), 3);
        J("press shield", "touch sombracentro, Escudo", "wait 1");
        Assert.False(sombra.GetBool("bajando") || sombraP.GetBool("bajando"));
        Hasta(() => sombra.GetBool("bajando") || sombraP.GetBool("bajando"), 5);
        Assert.True(sombra.GetBool("bajando") || sombraP.GetBool("bajando"));
        J("touch joint17, suelo");
        Renderer grieta = GameObject.Find("P2").GetComponent<Renderer>();
        Assert.True(grieta.enabled);
        Assert.Equal("grieta1", grieta.material.name);
        Assert.True(Sonido("golpeNormal").isPlaying);
    }
}
