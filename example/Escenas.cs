/*
 * Pelea and Tutorial are the scene builders that Partida registers with Engine. Each calls Arena
 * first, which empties the shared button and banner registries and builds what both scenes share.
 * Each then adds its own controller and wires it to the touch controls. Objects are plain named
 * GameObjects carrying the components the scripts look up, and every field is set here before any
 * Awake runs, because Engine wakes a scene's scripts only after the whole builder returns. The
 * static fields outlive the build so that Partida can press buttons by name and read the clock,
 * bars, shield icons, score and shown banners for its status line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes in code, as their scene files would: every object the scripts
/// find by name or meet in a trigger, and every field the inspector would fill. Art is blank:
/// sprites and materials are bare named objects.
/// </summary>
public static class Escenas
{
    /// <summary>The on-screen buttons of the scene: the object a player taps and its OnClick.</summary>
    public static readonly Dictionary<string, (GameObject objeto, Action clic)> botones = new Dictionary<string, (GameObject, Action)>();
    /// <summary>Banners, panels and other things shown or hidden on screen, for the status line.</summary>
    public static readonly List<GameObject> letreros = new List<GameObject>();
    /// <summary>
    /// Set by Arena and read by Controles, so Controles works only after Arena has run.
    /// </summary>
    public static GameObject joystick;
    /// <summary>
    /// The clock's two digit images; Arena starts them on the sprites "6" and "0", and
    /// Partida.Estado reads their sprite names back as the clock.
    /// </summary>
    public static Image decenas, unidades;
    /// <summary>
    /// Kept so the status line can read both fighters' life values without looking up the sliders.
    /// </summary>
    public static Slider barraKato, barraGolem;
    /// <summary>
    /// The six shield icons, hidden at build; the status line counts the active ones.
    /// </summary>
    public static GameObject[] iconosEscudo;
    public static puntajeGeneral puntaje;

    /// <summary>
    /// Arena must run first: Controles reads the jump, fire and shield entries that Arena puts in
    /// botones, and it would throw KeyNotFoundException on the freshly cleared dictionary.
    /// </summary>
    public static void Pelea()
    {
        Arena(false);
        var game = Con<ControlGame>("ControlGame");
        (game.joystick, game.botonsalto, game.botonfire, game.botonescudo) = Controles();
        // Each banner starts hidden and is registered in letreros, so it appears on the status
        // line only while a script has it active.
        game.round1 = Letrero("round1");
        game.round2 = Letrero("round2");
        game.round3 = Letrero("round3");
        game.fight = Letrero("fight");
        game.katowin = Letrero("katowin");
        game.golemwin = Letrero("golemwin");
        game.perfecttext = Letrero("perfect");
        game.splash = Letrero("splash");
        game.Panelsplahs = Letrero("Panelsplahs", true);
        // The score screen is active at load, so DesglosePuntos wakes; ControlGame.Start hides it.
        game.canvasPuntos = Letrero("canvasPuntos", true);
        var desglose = game.canvasPuntos.AddComponent<DesglosePuntos>();
        // Every public Text field of DesglosePuntos gets its own object named after it, so the
        // field total is filled with the Text on "texto total".
        foreach (FieldInfo campo in typeof(DesglosePuntos).GetFields().Where(f => f.FieldType == typeof(Text)))
            campo.SetValue(desglose, Con<Text>("texto " + campo.Name));
        var leaderboard = new GameObject("leaderboard");
        // Parented under the score screen, so in Unity terms the button is hidden whenever that
        // screen is, and Partida.Pulsar refuses to press it then.
        leaderboard.transform.SetParent(game.canvasPuntos.transform);
        botones["leaderboard"] = (leaderboard, () =>
        {
            // Reads from the lasting control_game_general that Partida.Iniciar creates before
            // loading any scene.
            control_game_general.ShowLeaderboardsUI();
            Console.WriteLine("best " + control_game_general.objeto.getpuntaje() + ", rank " + control_game_general.objeto.getpuesto());
        });

        Con<Control_barra_especial>("barraEspecial");
        Con<PantallaOscuraBarridos>("pantallaOscura").panel = Letrero("panelOscuro");

        var piel = Con<Renderer>("skinGolem");
        piel.gameObject.AddComponent<SkynGolpe>().materiales = new[] { new Material { name = "piel golpe" }, new Material { name = "piel" } };
        var vida = Con<letrerosvida>("letrerosvida");
        vida.anim = vida.gameObject.AddComponent<Animator>();
        // The range starts at 1, so daños[0] is "damage1" and the five objects are assigned in
        // name order.
        GameObject[] daños = Enumerable.Range(1, 5).Select(i => Con<SpriteRenderer>("damage" + i).gameObject).ToArray();
        (vida.damage1, vida.damage2, vida.damage3, vida.damage4, vida.damage5) = (daños[0], daños[1], daños[2], daños[3], daños[4]);
    }

    /// <summary>
    /// Arena(true) must come first, because the tutorial controller needs the golem, the special
    /// button and the action buttons that Arena builds.
    /// </summary>
    public static void Tutorial()
    {
        Arena(true);
        GameObject.Find("Golem GameAnims").AddComponent<pausar_animacion>();
        var tutorial = Con<control_tutorial>("control_tutorial");
        (tutorial.joystick, tutorial.botonsalto, tutorial.botonfire, tutorial.botonescudo) = Controles();
        tutorial.tutorial = Letrero("tutorial");
        tutorial.fight = Letrero("fight");
        tutorial.ready = Letrero("ready");
        tutorial.Aviso = Letrero("Aviso");
        tutorial.panel = Letrero("panel");
        tutorial.canvas_anim = Con<Animator>("canvas");
        // The special button's Animator was added in Arena on the same object, so GetComponent
        // finds it.
        tutorial.btnespecial = botones["special"].objeto.GetComponent<Animator>();
        // In the tutorial the action buttons also report to the step machine, as nextstep shows.
        Tambien("jump", tutorial.salto);
        // Tambien appends to the click delegate, so a press runs the fight action first and then
        // the tutorial step: for example saltar, then tutorial.salto.
        Tambien("fire", tutorial.disparo);
        Tambien("shield", tutorial.usoescudo);
        Tambien("special", tutorial.usoespecial);
        botones["next"] = (new GameObject("next"), tutorial.nextstep);
        var saltar = Con<skip>("skip");
        botones["skip"] = (saltar.gameObject, saltar.camabiardeescena);
    }

    /// <summary>What both scenes hold: camera, fighters, floor, shadows, clock, shield, sounds and
    /// the falling pieces. Order matters where an Awake reads another's static.</summary>
    static void Arena(bool tutorial)
    {
        // Both registries are static and outlive a scene; clearing them keeps a reload from
        // leaving entries that point at the previous scene's destroyed objects.
        botones.Clear();
        letreros.Clear();
        Con<ControlEfectoCamara>("Main Camera");

        var suelo = Con<grietasSuelo>("suelo");
        // The floor and the other touchable objects get a Collider because Partida.Tocar delivers
        // trigger messages only between two objects that both have one.
        suelo.gameObject.AddComponent<Collider>();
        suelo.P1 = Con<Renderer>("P1").gameObject;
        suelo.P2 = Con<Renderer>("P2").gameObject;
        suelo.P3 = Con<Renderer>("P3").gameObject;
        suelo.Wave1 = Con<ParticleSystem>("Wave1");
        suelo.Wave2 = Con<ParticleSystem>("Wave2");
        suelo.chispas = Con<ParticleSystem>("chispas");
        suelo.golpe = Con<ParticleSystem>("golpe");
        suelo.grietasMat = Enumerable.Range(1, 5).Select(i => new Material { name = "grieta" + i }).ToArray();
        string[] carriles = { "pizquierda", "pcentroizquierda", "pcentro", "pcentroderecha", "pderecha" };
        foreach (string carril in carriles) Con<Collider>(carril).gameObject.layer = 10;

        var kato = new GameObject("KATO");
        kato.AddComponent<CharacterController>();
        kato.AddComponent<Animator>();
        kato.AddComponent<player_movimiento>().intutorial = tutorial;
        kato.AddComponent<playerposition>();
        kato.AddComponent<player_fire>();
        // The chained assignment stores one new slider both in barraKato and in Kato's
        // player_vida.Barra.
        kato.AddComponent<player_vida>().Barra = barraKato = Con<Slider>("vidaKato");
        Con<SkinnedMeshRenderer>("KATO_Char:polySurface3");
        Con<SkinnedMeshRenderer>("KATO_Char:Bigotes");
        var sombra = Con<Animator>("sombraKato").gameObject.AddComponent<Sombra>();
        sombra.Kato = kato;
        var estrella = Con<Collider>("shuriken").gameObject;
        estrella.AddComponent<golpe_shuriken>();
        var lanzador = Con<lanzar_shuriken>("lanzador");
        lanzador.transform.position = new Vector3(0, 1, 0);
        lanzador.tutorial = tutorial;
        // The launcher's shuriken is the star's Rigidbody, so the star object carries a collider,
        // golpe_shuriken and a body that Engine.Frame moves by its velocity.
        lanzador.shuriken = estrella.AddComponent<Rigidbody>();

        var golem = new GameObject("Golem GameAnims");
        // The name must stay exactly "Golem GameAnims": golpe_shuriken compares a collider's
        // object name against it, and Tutorial looks the golem up by it.
        golem.transform.position = new Vector3(0, 0, 20);
        golem.AddComponent<Animator>();
        golem.AddComponent<Collider>();
        var golpes = golem.AddComponent<GolpesGolem>();
        golpes.intutorial = tutorial;
        var vidaGolem = golem.AddComponent<GolemVida>();
        vidaGolem.Barra = barraGolem = Con<Slider>("vidaGolem");
        (vidaGolem.s40, vidaGolem.s20, vidaGolem.s10) = (new Sprite { name = "-40" }, new Sprite { name = "-20" }, new Sprite { name = "-10" });
        // The golem's hands crack the floor, and hurt Kato when they land on him.
        Con<copycollision>("joint17").gameObject.AddComponent<Collider>();
        Con<copycollision>("joint32").gameObject.AddComponent<Collider>();

        // Three strike shadows and their "p" twins, paired by lane; each hurts Kato on contact.
        string[] nombres = { "sombraizq", "sombracentro", "sombrader", "sombraizqp", "sombracentrop", "sombraderp" };
        SombraGolem[] sombras = nombres.Select(n => Con<SombraGolem>(n)).ToArray();
        for (int i = 0; i < 6; i++)
        {
            sombras[i].anim = sombras[i].gameObject.AddComponent<Animator>();
            // (i + 3) % 6 pairs each shadow with its twin in the same lane, both ways: 0 with 3,
            // and 4 with 1.
            sombras[i].other = sombras[(i + 3) % 6];
            sombras[i].gameObject.AddComponent<Collider>();
            // The first three shadows hurt through ColisionKato, their "p" twins through
            // ColisionKato2.
            if (i < 3) sombras[i].gameObject.AddComponent<ColisionKato>();
            else sombras[i].gameObject.AddComponent<ColisionKato2>();
        }
        (golpes.sombraizq, golpes.sombracentro, golpes.sombrader) = (sombras[0], sombras[1], sombras[2]);
        (golpes.sombraizqp, golpes.sombracentrop, golpes.sombraderp) = (sombras[3], sombras[4], sombras[5]);
        (golpes.zona1, golpes.zona2, golpes.zona3) = (Letrero("zona1"), Letrero("zona2"), Letrero("zona3"));

        var reloj = Con<Control_tiempo>("reloj");
        // Ten digit sprites named by their index, so numeros[7] is the sprite "7".
        reloj.numeros = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToArray();
        (decenas, unidades) = (Con<Image>("decenas"), Con<Image>("unidades"));
        (decenas.sprite, unidades.sprite) = (reloj.numeros[6], reloj.numeros[0]);
        (reloj.img_decenas, reloj.img_unidades) = (decenas.gameObject, unidades.gameObject);

        // Unlike the other banners, the shield sphere starts shown; it is still in letreros, so
        // the status line lists it while it is active.
        var esfera = Letrero("Escudo", true);
        esfera.AddComponent<Collider>();
        var escudos = Con<escudo>("escudos");
        escudos.esfera = esfera;
        escudos.anim = esfera.AddComponent<Animator>();
        escudos.avisoNoescudo = Letrero("avisoNoescudo");
        // Six hidden icons numbered from 1, held both by the shield script and by iconosEscudo for
        // the status line.
        escudos.escudos = iconosEscudo = Enumerable.Range(1, 6).Select(i => Objeto("icono escudo " + i, false)).ToArray();

        // Each sound on an object named after its field.
        var audios = Con<ControlAudios>("audios");
        // Only public AudioSource fields are filled, each from an object whose name equals the
        // field name exactly.
        foreach (FieldInfo campo in typeof(ControlAudios).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
            campo.SetValue(audios, Con<AudioSource>(campo.Name));

        Con<ControlladorLL>("lluvia");
        // Four sets of five pieces, twenty in all, each named by prefix and number, such as MC1 to
        // MC5.
        Piezas<CaidaMeteoritos>("MC", tutorial);
        Piezas<CaidaMeteoritosLL2>("MCLL2", tutorial);
        Piezas<CaidaRocas>("RCLL1", tutorial);
        Piezas<CaidaRocasLL2>("RCLL2", tutorial);
        Con<MultiplicadorPuntos>("multiplicador");
        puntaje = Con<puntajeGeneral>("puntaje");
        Con<Playvideo>("video").segundo = !tutorial;

        joystick = Con<controles>("joystick").gameObject;
        // The click lambdas read player_movimiento.player, player_fire.objeto and escudo.objeto at
        // press time, not now, so they reach the scripts as set by their wake after the build.
        Boton("jump", new GameObject("botonsalto"), () => player_movimiento.player.saltar());
        Boton("fire", new GameObject("botonfire"), () => player_fire.objeto.disparar());
        Boton("shield", new GameObject("botonescudo"), () => escudo.objeto.aparecer_escudo());
        var especial = Con<botones_especial>("botonespecial");
        especial.gameObject.AddComponent<Animator>();
        Boton("special", especial.gameObject, especial.ejecutar);
    }

    // Five falling pieces of one set over the golem; in the fight each also sets off the skin
    // flash, slow motion and damage label when it lands.
    static void Piezas<T>(string prefijo, bool tutorial) where T : MonoBehaviour
    {
        for (int i = 1; i <= 5; i++)
        {
            var pieza = new GameObject(prefijo + i);
            // x = i - 3 spreads the five pieces from -2 to 2, fifteen units up, in the golem's
            // plane z = 20.
            pieza.transform.position = new Vector3(i - 3, 15, 20);
            pieza.AddComponent<Collider>();
            // T must have a public instance field named anim of type Animator; otherwise GetField
            // gives null and the SetValue call throws. The arguments run left to right, so the
            // script is added before the Animator, and both wake only once the scene is built.
            typeof(T).GetField("anim").SetValue(pieza.AddComponent<T>(), pieza.AddComponent<Animator>());
            // ActivadorSkyn goes only on fight pieces.
            if (!tutorial) pieza.AddComponent<ActivadorSkyn>();
        }
    }

    // The touch controls that both scenes' controllers hide and show.
    static (GameObject, GameObject, GameObject, GameObject) Controles() =>
        (joystick, botones["jump"].objeto, botones["fire"].objeto, botones["shield"].objeto);

    /// <summary>
    /// Each call makes a new active GameObject with that name, so a name used twice gives two
    /// objects.
    /// </summary>
    static T Con<T>(string nombre) where T : Component => new GameObject(nombre).AddComponent<T>();

    static GameObject Letrero(string nombre, bool visible = false)
    {
        // Objeto alone keeps an object off the status line; Letrero also registers it.
        var letrero = Objeto(nombre, visible);
        letreros.Add(letrero);
        return letrero;
    }

    static GameObject Objeto(string nombre, bool visible)
    {
        var objeto = new GameObject(nombre);
        objeto.SetActive(visible);
        return objeto;
    }

    /// <summary>
    /// A second registration under the same name replaces the first.
    /// </summary>
    static void Boton(string nombre, GameObject objeto, Action clic) => botones[nombre] = (objeto, clic);

    static void Tambien(string nombre, Action paso)
    {
        // The button must already be registered; a missing name throws KeyNotFoundException.
        var (objeto, clic) = botones[nombre];
        // Combining delegates keeps the old click and runs paso after it; a null paso leaves the
        // click as it was.
        botones[nombre] = (objeto, clic + paso);
    }
}
