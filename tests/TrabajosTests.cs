/*
 * Plays one test per numbered job through Juego's helpers: each starts a scene, issues press,
 * touch, axis, key and wait commands, and checks the live banners, sounds, lives, score and
 * widgets. Waits are seconds of game time, so each check sits at a known point: the fight's intro
 * takes 6.5 s, a round clock runs 60 s and the banners between rounds 12.5 s. Printed scene loads,
 * sign-ins and movies are read back through Salida and Veces.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of ../shared/jobs.md, numbered as there.</summary>
public class TrabajosTests : Juego
{
    [Fact]
    public void Job01_MatchFlow_IntroBannersPerfectBestOfThreeThenScoreScreen()
    {
        // A best of 1, below any winning score, which the end of the match must replace with the
        // final score.
        PlayerPrefs.SetInt("puntacionmaxima", 1);
        Partida.Iniciar("Escenario");
        // The launch shows a first frame: the score screen and its leaderboard button are hidden.
        Assert.Contains("button leaderboard is hidden", Salida(() => J("press leaderboard")));
        // Intro timeline: the roar by 1.1 s, round1 at 2.1 s, fight at 4.1 s while stars are still
        // refused, then play at 6.1 s.
        J("wait 1.1");
        Assert.True(Sonido("rugidoGolem").isPlaying);
        J("wait 1");
        Assert.True(Arriba("round1"));
        J("wait 2", "press fire");
        Assert.True(Arriba("fight"));
        Assert.Null(GameObject.Find("shuriken(Clone)"));
        J("wait 2");
        Assert.False(Arriba("fight"));
        Assert.True(Escenas.joystick.activeSelf);

        // Round 1 won untouched: 20000 + 20000 for the lives, 600 for the shields, the time left,
        // and 10000 for the perfect, whose banner follows the win banner.
        GanarRound();
        Assert.True(Arriba("katowin"));
        J("wait 1");
        // 50600 with no time bonus; the upper bound leaves up to 600 for the time left.
        Assert.InRange(Puntaje, 50600, 51200);
        Hasta(() => Arriba("perfect"), 5);
        Hasta(() => Arriba("round2"), 3);
        Assert.True(Arriba("round2"));
        // Kato takes a hit in round 2, so no perfect follows, and winning two rounds goes straight
        // to the score screen.
        J("wait 6.5", "touch sombraizq, KATO", "wait 1");
        GanarRound();
        Assert.True(Arriba("katowin"));
        Hasta(() => Arriba("canvasPuntos"), 3);
        Assert.True(Arriba("canvasPuntos"));
        Assert.False(Arriba("perfect") || Arriba("round3"));
        Assert.Equal(Puntaje, PlayerPrefs.GetInt("puntacionmaxima", 0));
        string tabla = Salida(() => J("press leaderboard"));
        Assert.Contains("1. local_player", tabla);
        Assert.Contains("rank 1", tabla);
    }

    [Fact]
    public void Job02_RoundClock_ShowsSecondsAndKatoWinsOnTimeWithNoTimeBonus()
    {
        Pelear();
        J("press fire", "touch shuriken(Clone), Golem GameAnims", "wait 10");
        Assert.Equal(Control_tiempo.objeto.gettime().ToString(), Escenas.decenas.sprite.name + Escenas.unidades.sprite.name);
        // Only half a point off the golem and none off Kato, so the clock runs out with Kato
        // ahead.
        Hasta(() => Arriba("katowin"), 55);
        J("wait 0.1");
        // Lives 20000 + 200, shields 600, perfect 10000, a streak of one 10, and no time left.
        Assert.Equal(30810, Puntaje);
        Assert.Equal("60", Escenas.decenas.sprite.name + Escenas.unidades.sprite.name);
    }

    [Fact]
    public void Job03_MovingKato_JoystickJumpLaneAndShadow()
    {
        Pelear();
        Transform kato = GameObject.Find("KATO").transform;
        // Half a second at full right axis carries Kato past x = 10, and his shadow keeps his x.
        J("axis 5", "wait 0.5", "axis 0");
        Assert.True(kato.position.x > 10);
        Assert.Equal(kato.position.x, GameObject.Find("sombraKato").transform.position.x);
        J("press jump", "wait 0.2");
        Assert.True(kato.position.y > 1);
        J("wait 1");
        // Exactly 0 because the stub's CharacterController.Move clamps to its floor at y = 0.
        Assert.Equal(0, kato.position.y);
        J("key Space", "wait 0.1");
        Assert.True(kato.position.y > 0);
        J("touch KATO, pcentroderecha");
        Assert.Equal(3, playerposition.objeto.getlugar());
    }

    [Fact]
    public void Job04_ThrowingStars_HitTakesHalfAndOneStarPerHalfSecond()
    {
        Pelear();
        // Two presses at once give one star, whose hit takes 0.5 and removes it; half a second
        // later a star is allowed again.
        J("press fire", "press fire", "touch shuriken(Clone), Golem GameAnims", "wait 0.1");
        Assert.Equal(99.5f, VidaGolem);
        Assert.Null(GameObject.Find("shuriken(Clone)"));
        J("wait 0.5", "key X");
        Assert.NotNull(GameObject.Find("shuriken(Clone)"));
    }

    [Fact]
    public void Job05_Shield_BlocksDamageAndMakesTheGolemRecoil()
    {
        Pelear();
        // One of three shields used leaves two icons; the blocked hit leaves Kato at 100 and makes
        // the golem recoil.
        J("wait 1.6", "press shield");
        Assert.True(Arriba("Escudo"));
        Assert.Equal(2, Escenas.iconosEscudo.Count(i => i.activeSelf));
        J("touch sombraizq, KATO", "touch sombraizq, Escudo");
        Assert.True(GolpesGolem.objeto.anim.GetBool("rechazo1") || GolpesGolem.objeto.anim.GetBool("rechazo2"));
        Assert.True(Sonido("rechazoEscudo").isPlaying);
        J("wait 1");
        Assert.Equal(100, VidaKato);
        J("wait 3");
        Assert.False(Arriba("Escudo"));
        J("touch sombraizq, KATO", "wait 1");
        Assert.Equal(85, VidaKato);
    }

    [Fact]
    public void Job06_GolemAttacks_SweepWarnsSlowsDarkensAndShakes()
    {
        Pelear();
        // Kato in a side-centre lane draws a sweep; 0.6 s after its warning zone shows, time runs
        // at 0.3 under a dark panel.
        J("touch KATO, pcentroizquierda");
        Hasta(() => Arriba("zona1") || Arriba("zona3"), 3);
        J("wait 0.6");
        Assert.Equal(0.3f, Time.timeScale);
        Assert.True(Arriba("panelOscuro"));
        Transform camara = GameObject.Find("Main Camera").transform;
        J("touch joint32, suelo");
        Assert.True(Sonido("golpeBarrido").isPlaying);
        J("wait 0.05");
        Assert.NotEqual(0, camara.position.y);
        J("wait 1.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Arriba("panelOscuro"));
        Assert.Equal(0, camara.position.y);

        // The tutorial's golem sweeps too, and its warning zone goes again.
        Partida.Iniciar("Tutorial");
        J("wait 6.5", "touch KATO, pcentroderecha");
        Hasta(() => Arriba("zona1") || Arriba("zona3"), 3);
        // Stepping out to the left lane takes the warning zone away within 2 s.
        J("touch KATO, pizquierda", "wait 2");
        Assert.False(Arriba("zona1") || Arriba("zona3"));
    }

    [Fact]
    public void Job07_KatoHit_DamageBlinkImmunityStreakPaidAndLifeZeroLoses()
    {
        Pelear();
        J("press fire", "touch shuriken(Clone), Golem GameAnims");
        int antes = Puntaje;
        J("touch sombraizq, KATO");
        Assert.Equal(antes + 10, Puntaje);
        Assert.True(player_movimiento.player.anim.GetBool("golpeado"));
        J("wait 1");
        Assert.Equal(85, VidaKato);
        Renderer piel = GameObject.Find("KATO_Char:polySurface3").GetComponent<SkinnedMeshRenderer>();
        // Samples the skin renderer ten times, 0.05 s apart, and reports whether it was off at any
        // sample.
        bool Parpadea()
        {
            bool parpadeo = false;
            for (int i = 0; i < 10; i++)
            {
                J("wait 0.05");
                parpadeo |= !piel.enabled;
            }
            return parpadeo;
        }
        Assert.True(Parpadea());
        J("touch sombraizq, KATO", "wait 1");
        Assert.Equal(85, VidaKato);
        // Every later hit blinks as the first did, through either collider.
        for (int i = 0; i < 6; i++)
        {
            // Passes are 2.6 s apart, enough for a new hit: at 15 a hit, 85 falls to 10 after five
            // and reaches 0 on the sixth, which goes unchecked for a blink as the golem wins.
            J("wait 0.6", i % 2 == 0 ? "touch sombraizqp, KATO" : "touch sombraizq, KATO", "wait 1");
            if (i < 5) Assert.True(Parpadea());
            J("wait 1");
        }
        Assert.True(Arriba("golemwin"));
    }

    [Fact]
    public void Job08_Special_WaveFlashSlowMotionLabelAndDamage()
    {
        Pelear();
        float alto = GameObject.Find("RCLL21").transform.position.y;
        J("press special", "wait 0.2");
        Assert.True(player_movimiento.player.anim.GetBool("especial"));
        Assert.True(Sonido("especial").isPlaying);
        Assert.True(GameObject.Find("RCLL21").transform.position.y < alto);
        J("touch RCLL21, Golem GameAnims");
        // The special's wave touching the golem flashes it, slows time to 0.3 and shows -40 on one
        // of the five damage labels.
        Assert.True(SkynGolpe.SG.Cambio);
        Assert.Equal(0.3f, Time.timeScale);
        Assert.Contains(Enumerable.Range(1, 5), i => GameObject.Find("damage" + i).GetComponent<SpriteRenderer>().sprite?.name == "-40");
        J("wait 4");
        Assert.Equal(60, VidaGolem);
        // 4.2 s after the first special, past its 2.5 s lock, the Alpha1 key fires another through
        // RCLL11.
        J("key Alpha1", "wait 0.2");
        Assert.True(GameObject.Find("RCLL11").transform.position.y < alto);
    }

    [Fact]
    public void Job09_GolemLife_DrainsThenRefillsImmuneAtTheNextLevel()
    {
        Pelear();
        J("press special", "wait 1");
        // A second in, the golem is near 80 on its way to 60: the special drains life over time.
        Assert.InRange(VidaGolem, 79, 81);
        GanarRound();
        Assert.True(Arriba("katowin"));
        // A special pressed during the win banner does nothing: the refill leaves the golem's bar
        // at 100, and both fighters move to level 2.
        J("wait 2.6", "press special", "wait 3.5");
        Assert.Equal(100, Escenas.barraGolem.value);
        Assert.Equal(100, VidaKato);
        Assert.Equal(2, GolemVida.objeto.getlevel());
        Assert.Equal(2, player_vida.objeto_vida.getlevel());

        // Round 2: five specials of 20, 3 s apart, take the refilled golem to 0.
        J("wait 6.4");
        // Specials 3 s apart clear the 2.5 s lock each time; 5 × 20 is the golem's 100.
        for (int i = 0; i < 5; i++) J("press special", "wait 3");
        Assert.True(Arriba("katowin"));
    }

    [Fact]
    public void Job10_Score_LostRoundsBrokenDownAndCountedUpWithSounds()
    {
        Pelear();
        // With no action at all, both rounds are lost on time, so the score holds only lost-round
        // points.
        J("wait 61");
        SiguienteRound();
        Hasta(() => Sonido("descuentoPuntos").isPlaying, 70);
        Assert.True(Arriba("canvasPuntos"));
        Assert.True(Sonido("finfight").isPlaying);
        Text total = GameObject.Find("texto total").GetComponent<Text>();
        J("wait 1");
        Assert.InRange(int.Parse(total.text), 1, 10159);
        // Per lost round: 50 a point of Kato's life, 20 a shield (3, then 5), nothing for time.
        J("wait 1.5");
        // 100 life × 50 in each of two rounds is 10000; (3 + 5) shields × 20 is 160.
        Assert.Equal("10160", total.text);
        Assert.Equal("10000", GameObject.Find("texto vidaKato").GetComponent<Text>().text);
        Assert.Equal("160", GameObject.Find("texto escudos").GetComponent<Text>().text);
        Assert.False(Sonido("descuentoPuntos").isPlaying);
        Assert.True(Sonido("descuentoFinal").isPlaying);
    }

    [Fact]
    public void Job11_Sound_AmbientTrackPerRound()
    {
        Pelear();
        Assert.True(Sonido("Ambiente1").isPlaying);
        GanarRound();
        SiguienteRound();
        J("wait 61");
        // Ambiente2 has replaced Ambiente1 once round 2 is under way.
        Assert.True(Sonido("Ambiente2").isPlaying);
        Assert.False(Sonido("Ambiente1").isPlaying);
    }

    [Fact]
    public void Job12_Tutorial_NextButtonWalksEveryStepToTheFight()
    {
        Partida.Iniciar("Tutorial");
        J("wait 8.5", "axis 5", "wait 0.1", "axis 0", "wait 2.1", "axis -5", "wait 0.1", "axis 0", "wait 2.1");
        J("press next", "wait 2.1", "press next", "wait 2.1");
        Assert.Equal(2, escudo.objeto.GetNumEscudos());
        J("press next", "wait 2.1", "press next", "wait 3.2");
        Assert.Equal(60, VidaGolem);
        Assert.True(Arriba("Aviso"));
        string salida = Salida(() => J("press next", "wait 4.1"));
        Assert.Contains("scene Escenario", salida);
        Assert.NotNull(GameObject.Find("ControlGame"));
    }

    [Fact]
    public void Job13_PlayGames_TutorialOfferedOnceSignInAgainAfterTwoSecondsAndKeptAcrossScenes()
    {
        string salida = Salida(() =>
        {
            // With no scene named, the start loads the tutorial and prints two sign-ins within 2.2
            // s, the second after two seconds.
            Partida.Iniciar(null);
            J("wait 2.2");
        });
        Assert.Contains("scene Tutorial", salida);
        Assert.Equal(2, Veces(salida, "sign-in local_player"));
        control_game_general general = control_game_general.objeto;
        J("press skip", "wait 0.1");
        // Skipping keeps the same control_game_general instance, which no longer offers the
        // tutorial and is still found.
        Assert.Same(general, control_game_general.objeto);
        Assert.False(general.mostrartutorial());
        Assert.NotNull(GameObject.Find("control_game_general"));
    }

    [Fact]
    public void Job14_IntroMovie_PlaysUntilTheFightSceneClearsTheFlag()
    {
        string salida = Salida(() =>
        {
            Partida.Iniciar("Tutorial");
            J("wait 0.1", "press skip", "wait 0.1");
        });
        // The intro movie is printed twice across the tutorial and the fight scene it skips to,
        // after which the flag reads false.
        Assert.Equal(2, Veces(salida, "movie ignicionintro.mp4"));
        Assert.False(control_game_general.objeto.getbool());
    }
}
