// The host's part: builds the objects of each of the game's Unity scenes (which are not in this project)
// with the game's own components, wired as the scenes would wire them. Art and sound are blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Scene builders run from Engine.Load, and the objects they make are live in the world at once.
/// The exceptions are objects passed to Engine.Prefab, which serve only as templates held in
/// fields.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Twelve names, in the order used by every 12-place material array here: Inventario's counts
    /// and prices, the Bases price lists and the twelve Loot materials.
    /// </summary>
    static readonly string[] materiales = { "Hierro", "Cobre", "Niquel", "Silicio", "Titanio", "Platino", "Oro", "Cristal", "Plasma", "Uranio", "Diamante", "Antimateria" };
    /// <summary>
    /// Nine colours. Loot materials take them by index modulo 9, so Plasma (8) is grey and Uranio
    /// (9) wraps back to red.
    /// </summary>
    static readonly Color[] tonos = { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0), new Color(1, 0, 1), new Color(0, 1, 1), new Color(1, 1, 1), new Color(1, 0.5f, 0), new Color(0.5f, 0.5f, 0.5f) };

    /// <summary>Empties the world, registers the scenes and loads the first, "splash", which holds the objects kept across scenes.</summary>
    public static void Start()
    {
        // Reset also clears the scene table, so the registrations must follow it. Every scene must
        // be registered before Load, which looks its builder up by name.
        Engine.Reset();
        Screen.resolutions = new[] { new Resolution { width = 1280, height = 720 }, new Resolution { width = 1920, height = 1080 } };
        Screen.SetResolution(1920, 1080, true);
        Engine.Scene("splash", Splash);
        Engine.Scene("Menu", Menu);
        Engine.Scene("jugador", () => { });
        Engine.Scene("sectores", Sectores);
        Engine.Scene("tierradenadie", TierraDeNadie);
        Engine.Load("splash");
    }

    /// <summary>
    /// Builds the Player tree: the manager with its music, the hidden ship, the hidden ship-builder
    /// camera A, and the follow camera B with the base, character, menu and inventory scripts. It
    /// then adds the HUD, compass and pause object, fills the unset UI and object references, and
    /// returns the manager.
    /// </summary>
    static manager Player()
    {
        GameObject root = Obj("Player", null);
        manager m = root.AddComponent<manager>();
        AudioSource audio = root.AddComponent<AudioSource>();
        musica music = root.AddComponent<musica>();
        music.repr = audio;
        music.menu = Clips("menu1", "menu2"); music.menuTimes = new[] { 60, 90 };
        music.background = Clips("fondo1", "fondo2"); music.backgroundTimes = new[] { 120, 100 };
        m.nombres = new[] { "tierradenadie", "sectores" };
        m.nombresDisplay = new[] { "Tierra de nadie", "Alfa", "Beta", "Gamma", "Delta", "Epsilon", "Zeta", "Eta", "Theta", "Iota" };
        // Ten sector slots, one per display name, with index 0 for Tierra de nadie. All start at
        // zero, so baseEnemiga's difficulty test lands in its lowest band, below 5.
        m.dificultades = new int[10]; m.riqueza = new int[10]; m.maxMat = new int[10]; m.solarium = new int[10]; m.solariumTop = new int[10];
        m.star = Mat("starnest", new Color(0, 0, 0.2f)); m.nostar = Mat("negro", new Color(0, 0, 0));
        m.volumen = 1; m.volumenGen = 1; m.volMus = 1;

        // Tagged Jugador because the base triggers react only to colliders with that tag;
        // baseEnemiga also finds the ship by this name.
        GameObject ship = Obj("Jugador", root.transform, "Jugador");
        // The ship starts inactive with Jugador disabled. The engine loop runs scripts only on
        // active objects and sends Start only to enabled ones, so the ship does nothing until both
        // are switched on.
        ship.SetActive(false);
        m.player = ship;
        Jugador j = ship.AddComponent<Jugador>();
        j.enabled = false;
        j.manager = m;
        Inventario inv = ship.AddComponent<Inventario>();
        inv.cantidad = new int[12]; inv.nombre = materiales; inv.tope = 50;
        // Prices rise by 10 per material: Hierro 10, Cobre 20, and so on up to Antimateria at 120.
        inv.precio = Enumerable.Range(0, 12).Select(i => 10 + 10 * i).ToArray();
        // Twelve empty places each. Fill later gives every place its own Text object, named
        // Inventario.cant0 to Inventario.cant11, and likewise for namae.
        inv.cant = new Text[12]; inv.namae = new Text[12];
        j.player = ship.AddComponent<Rigidbody>();
        // Engine.Physics treats this as a sphere: two colliders touch when their centres are
        // closer than the sum of their radii, here 1.5 plus the other's.
        ship.AddComponent<BoxCollider>().radius = 1.5f;
        ship.AddComponent<AudioSource>();
        // The ship itself is the cannon, so shots start from the ship's own position.
        j.canon = ship;
        // Bullet returns a prefab taken out of the world, and only its Rigidbody is kept here.
        j.bala = Bullet().GetComponent<Rigidbody>();
        j.ad = KeyCode.W; j.at = KeyCode.S; j.iz = KeyCode.A; j.der = KeyCode.D; j.disp = KeyCode.Space;
        j.desa = 2; j.desaGiro = 5; j.spm = 1500; j.spt = 2000; j.left = 3; j.can = true; j.canFor = true;
        j.forw = Clips("motor")[0]; j.fix = Clips("fix1", "fix2"); j.disparos = Clips("laser1", "laser2");

        GameObject builder = Obj("Camara A", root.transform);
        builder.SetActive(false);
        // Nave2 sits under Camara A, which starts inactive, so the builder's script runs only
        // while that camera is shown.
        Nave2 nave = Obj("Nave", builder.transform).AddComponent<Nave2>();
        m.camara = builder; m.menuNave = nave.gameObject; nave.camA = builder; nave.nave = ship;
        string[] cats = { "Vidrio", "Alas", "Canon", "Propulsor", "Detalle" };
        // Five categories of three parts each make fifteen hidden objects under the ship.
        // parts[c][i] is part i+1 of category c, so parts[2][0] is Canon 1.
        GameObject[][] parts = cats.Select(c => Enumerable.Range(0, 3).Select(i => Part(ship, j, c, i)).ToArray()).ToArray();
        nave.piezasVid = parts[0]; nave.piezasAla = parts[1]; nave.piezasCanon = parts[2]; nave.piezasThr = parts[3]; nave.piezasDet = parts[4];
        nave.cats = cats;
        // The name lists follow the order of the piece arrays, so index i names piece i.
        nave.vidrio = Names(parts[0]); nave.alas = Names(parts[1]); nave.canones = Names(parts[2]); nave.thrusts = Names(parts[3]); nave.detalles = Names(parts[4]);
        nave.nombres = new[] { "Cuerpo", "Vidrio", "Propulsor", "Detalle" };
        // One white material per nombres entry, named skin Cuerpo, skin Vidrio and so on.
        nave.categorias = nave.nombres.Select(n => Mat("skin " + n, new Color(1, 1, 1))).ToArray();
        // Materials color 0 to color 8, one per entry of tonos and in the same order.
        nave.colores = tonos.Select((c, i) => Mat("color " + i, c)).ToArray();
        // The swatches azar maps to the colour list: body 8/7/3, glass 4/0/2, thruster 8/6/1.
        nave.cuerps = new[] { 8, 7, 3 }.Select(i => nave.colores[i]).ToArray(); nave.vids = new[] { 4, 0, 2 }.Select(i => nave.colores[i]).ToArray();
        // The detail swatches are simply the first three colours: red, green and blue.
        nave.thrus = new[] { 8, 6, 1 }.Select(i => nave.colores[i]).ToArray(); nave.dets = nave.colores.Take(3).ToArray();

        GameObject cam = Obj("Camara B", root.transform);
        cam.SetActive(false);
        m.camaraB = cam; nave.camB = cam;
        camara follow = cam.AddComponent<camara>();
        follow.player = ship.transform; follow.tiempo = 0.1f;
        Bases b = cam.AddComponent<Bases>();
        b.inventory = inv; b.player = j;
        b.accion = new[] { "Destruye", "Recolecta" };
        // Thirteen entries: the twelve materials, then enemigos at index 12.
        b.objeto = materiales.Concat(new[] { "enemigos" }).ToArray();
        b.reward = materiales; b.prices = materiales;
        b.upg = new[] { "Vida", "Velocidad", "Dano", "Inventario", "Giro" };
        // The int arrays start at zero; Fill later fills the Text arrays with new objects.
        b.precio = new int[12]; b.precioV = new int[12]; b.precios = new Text[12]; b.preciosV = new Text[12];
        b.upgA = new int[4]; b.upgB = new int[4]; b.upgC = new int[4]; b.Upgs = new Text[3]; b.Prcs = new Text[3];
        Character c = cam.AddComponent<Character>();
        c.player = j; c.inventory = inv; c.character = KeyCode.C;
        // A chained assignment that sets all six limits to 3.
        c.limVid = c.limMov = c.limDan = c.limInv = c.limCar = c.limTen = 3;
        PlayerMenus menus = cam.AddComponent<PlayerMenus>();
        menus.manager = m; menus.abrir = KeyCode.Tab;
        Info info = cam.AddComponent<Info>();
        info.inventory = inv; info.inventario = KeyCode.I;

        GameObject hud = Obj("HUD", root.transform);
        m.UI = hud; nave.UI = hud;
        // A child of the ship, so it moves and turns with it.
        compass brujula = Obj("Brujula", ship.transform).AddComponent<compass>();
        brujula.manager = m;
        m.flecha = brujula;
        pasuMenu pausa = Obj("Pausa", root.transform).AddComponent<pasuMenu>();
        pausa.pausa = KeyCode.Escape; pausa.musica = audio;
        m.pausa = pausa.gameObject;
        m.pausa.SetActive(false);
        m.textoNivel = Obj("Viaja", root.transform);
        // Fill runs last so it only fills what the wiring above left unset. It walks inactive
        // objects too, so the hidden ship and cameras also get their references.
        Fill(root);
        // Copied after Fill, which may just have created manager's bases and click. Read any
        // earlier, they could still be null.
        b.bas = m.bases; b.aVer = m.click;
        return m;
    }

    /// <summary>
    /// Stats grow with the index. For i = 0, 1, 2 this gives hp 20, 30, 40, dmg 2, 3, 4, spd 8, 10,
    /// 12 and trn 60, 80, 100; rof is the same for all three.
    /// </summary>
    static GameObject Part(GameObject ship, Jugador j, string cat, int i)
    {
        GameObject o = Obj(cat + " " + (i + 1), ship.transform);
        o.SetActive(false);
        Pieza p = o.AddComponent<Pieza>();
        p.player = j;
        p.hp = 20 + 10 * i; p.dmg = 2 + i; p.spd = 8 + 2 * i; p.trn = 60 + 20 * i; p.rof = 0.1f;
        return o;
    }

    static void Splash()
    {
        // The Player tree is built in this first scene, before the splash object that holds its
        // manager.
        manager m = Player();
        splash s = Obj("Splash", null).AddComponent<splash>();
        s.manager = m;
        s.boton = KeyCode.Return; s.tiempo = 3; s.escena = "Menu";
        // The splash object is filled on its own because it is not under the Player root.
        Fill(s.gameObject);
    }

    static void Menu()
    {
        mainMenu menu = Obj("Menu", null).AddComponent<mainMenu>();
        // Fill must come first. A freshly added mainMenu has mus and gen unset until Fill gives
        // them objects, so setting value before that would fail.
        Fill(menu.gameObject);
        menu.mus.value = 1; menu.gen.value = 1;
    }

    static void Sectores()
    {
        Obj("Inicio", null, "Inicio");
        // The stations lie on the z axis 25 apart, so their triggers (radius 8, or 4 for the
        // spawn) never overlap, since 8 + 8 is less than 25.
        Zone("Spawn", new Vector3(0, 0, 0), 4).tag = "Spawn";
        BasesMain main = Zone("Base", new Vector3(0, 0, 25), 8).AddComponent<BasesMain>();
        main.bases = KeyCode.E;
        main.precio2 = new int[12]; main.precioC = new int[12]; main.precioV = new int[12];
        main.A = new int[4]; main.B = new int[4]; main.C = new int[4];
        Zone("Sol", new Vector3(0, 0, 50), 8).AddComponent<baseSol>().inter = KeyCode.E;
        baseEnemiga enemiga = Zone("Base enemiga", new Vector3(0, 0, 75), 8).AddComponent<baseEnemiga>();
        enemiga.inter = KeyCode.E;
        // baseEnemiga.run copies this prefab at the base when a raid fails.
        enemiga.enemigo = Engine.Prefab(Enemy());
        cambioNivel portal = Zone("Portal", new Vector3(0, 0, 100), 8).AddComponent<cambioNivel>();
        portal.inter = KeyCode.E; portal.nivel = 0; portal.which = 0;
        // Points uses the name as the tag too, so both Nada objects share the tag Nada.
        Points("Nada", new Vector3(60, 0, -90), new Vector3(-60, 0, -90));
        Points("run", new Vector3(0, 0, -150), new Vector3(150, 0, 0));
        // Not a prefab: this enemy is live in the scene, at z -90 between the two Nada points.
        Enemy().transform.position = new Vector3(0, 0, -90);

        randomGenV2 gen = Obj("Generador", null).AddComponent<randomGenV2>();
        gen.sectA = Points("Punto A", new Vector3(0, 0, 8), new Vector3(-40, 0, 20));
        gen.sectB = Points("Punto B", new Vector3(0, 0, 12), new Vector3(40, 0, 20));
        gen.sectC = Points("Punto C", new Vector3(-20, 0, -20));
        gen.sectD = Points("Punto D", new Vector3(20, 0, -20), new Vector3(0, 0, -3));
        GameObject roca = Engine.Prefab(Asteroid());
        // Index 0 is an empty prefab, and indices 1 to 4 are clusters of 1 to 4 asteroids that all
        // share one asteroid prefab.
        gen.objetos = new[] { Engine.Prefab(Obj("Vacio", null)) }.Concat(Enumerable.Range(1, 4).Select(k => Cluster(k, roca))).ToArray();
        gen.cants = new int[7]; gen.tope = new int[7];
        // The four topes fields are one array of seven 6s, so a change made through any of them
        // shows in all four.
        gen.topesB = Enumerable.Repeat(6, 7).ToArray(); gen.topesM = gen.topesB; gen.topesA = gen.topesB; gen.topesTDN = gen.topesB;
    }

    static void TierraDeNadie()
    {
        Zone("Sol", new Vector3(0, 0, 0), 6).AddComponent<baseSol>().inter = KeyCode.E;
        for (int n = 1; n <= 9; n++)
        {
            // Portal n faces (n - 1) * 40 degrees about y, so the nine portals go all the way
            // round: portal 1 faces 0 degrees and portal 9 faces 320.
            Quaternion facing = Quaternion.Euler(0, (n - 1) * 40, 0);
            // Forward is turned onto that bearing at 40 units, so portal 3, at 80 degrees, stands
            // near (39.4, 0, 6.9). Neighbouring portals are about 27 apart, more than their two
            // radii of 5.
            cambioNivel portal = Zone("Portal " + n, facing * new Vector3(0, 0, 40), 5).AddComponent<cambioNivel>();
            // nivel runs from 1 to 9, the indices of Alfa to Iota in manager's nombresDisplay.
            portal.inter = KeyCode.E; portal.nivel = n; portal.tdn = true;
            portal.TDNS = new[] { Obj("TDN " + n, null) };
            // Each portal's TDN marker lies on the same bearing, 10 units nearer the sun, and is
            // turned the same way.
            portal.TDNS[0].transform.position = facing * new Vector3(0, 0, 30);
            portal.TDNS[0].transform.rotation = facing;
        }
        Points("Nada", new Vector3(80, 0, 80), new Vector3(-80, 0, 80));
        Points("run", new Vector3(0, 0, -120));
    }

    static GameObject Asteroid()
    {
        GameObject o = Obj("Asteroide", null);
        Asteroide a = o.AddComponent<Asteroide>();
        // Asteroide sets the dropped loot's valor from its own mat, so the 0 given to Loot here is
        // replaced on every drop.
        a.vida = 20;
        a.loot = Engine.Prefab(Loot(0));
        o.AddComponent<BoxCollider>().radius = 1.5f;
        o.AddComponent<borrame>();
        return o;
    }

    static GameObject Cluster(int k, GameObject roca)
    {
        GameObject o = Obj("Cluster " + k, null);
        multAst m = o.AddComponent<multAst>();
        m.asteroides = new[] { roca };
        m.asts = new Asteroide[k];
        m.pos = Enumerable.Range(0, k).Select(i => Obj("pos " + i, o.transform).transform).ToArray();
        // Places k positions 3 apart and centred on the cluster: k = 3 gives x -3, 0, 3, and k = 1
        // gives 0.
        for (int i = 0; i < k; i++) m.pos[i].position = new Vector3(3 * i - 1.5f * (k - 1), 0, 0);
        return Engine.Prefab(o);
    }

    static GameObject Loot(int valor)
    {
        GameObject o = Obj("Loot", null);
        Loot l = o.AddComponent<Loot>();
        l.valor = valor; l.cantidad = 3; l.material = true;
        l.materiales = materiales.Select((n, i) => Mat(n, tonos[i % tonos.Length])).ToArray();
        GameObject parte = Obj("Loot parte", o.transform);
        parte.AddComponent<MeshRenderer>();
        parte.AddComponent<Outline>();
        l.partes = new[] { parte };
        // With drag 1, Engine.Physics shrinks the velocity by a factor of 1/(1 + 0.02) each frame,
        // about 2%.
        o.AddComponent<Rigidbody>().drag = 1;
        o.AddComponent<BoxCollider>().radius = 1;
        return o;
    }

    static GameObject Bullet()
    {
        GameObject o = Obj("Bala", null);
        o.AddComponent<Rigidbody>();
        BoxCollider c = o.AddComponent<BoxCollider>();
        // A trigger, because Engine.Physics sends OnTriggerEnter, and so reaches Bala, only when
        // one of the two colliders is a trigger.
        c.isTrigger = true;
        o.AddComponent<Bala>();
        o.AddComponent<Delete>().tiempo = 3;
        return Engine.Prefab(o);
    }

    static GameObject Enemy()
    {
        GameObject o = Obj("Enemigo", null);
        Enemigo e = o.AddComponent<Enemigo>();
        e.agent = o.AddComponent<NavMeshAgent>();
        o.AddComponent<Rigidbody>();
        o.AddComponent<BoxCollider>().radius = 1.5f;
        o.AddComponent<AudioSource>();
        e.canon = o.transform;
        // Each Enemy call builds its own bullet prefab.
        e.bullet = Bullet();
        e.loot = new[] { Engine.Prefab(Loot(7)), Engine.Prefab(Loot(8)) };
        e.disparos = Clips("laser enemigo");
        // Makes two hidden pieces under the enemy, named for example Ala 1 and Ala 2.
        Func<string, GameObject[]> pieces = name => Enumerable.Range(1, 2).Select(i =>
        {
            GameObject p = Obj(name + " " + i, o.transform);
            p.SetActive(false);
            p.AddComponent<MeshRenderer>();
            return p;
        }).ToArray();
        e.piezasVid = pieces("Vidrio"); e.piezasAla = pieces("Ala"); e.piezasThr = pieces("Propulsor"); e.piezasDet = pieces("Detalle");
        e.piezasCanon = pieces("Canon");
        foreach (GameObject p in e.piezasCanon)
        {
            Pieza pieza = p.AddComponent<Pieza>();
            pieza.nave = e; pieza.disparo = 1.5f;
        }
        // These are the same arrays as the piece fields, not copies.
        e.vidrio = e.piezasVid; e.cuerpo = e.piezasAla; e.thrust = e.piezasThr; e.detail = e.piezasDet;
        e.vidrios = new[] { Mat("vidrio azul", new Color(0, 0, 1)), Mat("vidrio verde", new Color(0, 1, 0)) };
        e.cuerpos = new[] { Mat("cuerpo rojo", new Color(1, 0, 0)), Mat("cuerpo negro", new Color(0, 0, 0)) };
        // The thrusters reuse the glass materials and the details reuse the body ones, sharing the
        // arrays.
        e.thrusts = e.vidrios; e.details = e.cuerpos;
        // Filling here means the enemy template already holds its UI and object references.
        Fill(o);
        return o;
    }

    static GameObject Obj(string name, Transform parent, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent;
        return o;
    }

    static GameObject Zone(string name, Vector3 position, float radius)
    {
        GameObject o = Obj(name, null);
        o.transform.position = position;
        BoxCollider c = o.AddComponent<BoxCollider>();
        // Any collider whose centre comes closer than this radius plus its own radius forms a pair
        // that gets the enter and exit messages.
        c.isTrigger = true; c.radius = radius;
        return o;
    }

    static Transform[] Points(string name, params Vector3[] places)
    {
        return places.Select(p =>
        {
            // Each point is named and tagged with the same word.
            GameObject o = Obj(name, null, name);
            o.transform.position = p;
            return o.transform;
        }).ToArray();
    }

    static Material Mat(string name, Color color) { return new Material { name = name, color = color }; }

    /// <summary>
    /// Placeholder clips that carry only a name.
    /// </summary>
    static AudioClip[] Clips(params string[] names) { return names.Select(n => new AudioClip { name = n }).ToArray(); }

    static string[] Names(GameObject[] parts) { return parts.Select(p => p.name).ToArray(); }

    /// <summary>
    /// Gives each unset UI or object reference of the scripts under root a new object of its own, named
    /// "Component.field" and kept under the script's object; arrays get one for each empty place.
    /// An object left as a plain GameObject is a panel or an effect, and starts hidden.
    /// </summary>
    static void Fill(GameObject root)
    {
        // The components are listed once, before anything is added, so the UI components that Made
        // creates are not filled in turn. Passing true includes inactive objects.
        foreach (MonoBehaviour c in root.GetComponentsInChildren<MonoBehaviour>(true))
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // An array field is judged by its element type.
                Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                // Only GameObject and types in UnityEngine.UI, such as Text, are filled; fields of
                // script or other engine types stay null.
                if (type != typeof(GameObject) && type.Namespace != "UnityEngine.UI") continue;
                string name = c.GetType().Name + "." + f.Name;
                // An array field that is itself null is left alone; only null places in an
                // existing array are filled.
                if (f.FieldType.IsArray && f.GetValue(c) is Array places)
                {
                    // Places that already hold something keep it. An empty place gets an object
                    // named by field and index, for example Bases.Upgs0.
                    for (int i = 0; i < places.Length; i++) places.SetValue(places.GetValue(i) ?? Made(name + i, c, type, f.Name), i);
                }
                else if (!f.FieldType.IsArray && f.GetValue(c) == null) f.SetValue(c, Made(name, c, type, f.Name));
            }
        }
    }

    static object Made(string name, Component owner, Type type, string field)
    {
        GameObject o = Obj(name, owner.transform);
        // Fields with these names get an Animation component.
        if (field is "fade" or "fadeNave" or "death" or "play" or "opt" or "ex" or "cre") o.AddComponent<Animation>();
        // Fields whose names start with humoObj or sparksObj get a ParticleSystem.
        if (field.StartsWith("humoObj") || field.StartsWith("sparksObj")) o.AddComponent<ParticleSystem>();
        o.SetActive(type != typeof(GameObject));
        if (type == typeof(GameObject)) return o;
        // The type is known only at run time, so AddComponent<T> is called through reflection. The
        // new component, a Text for example, is what the field receives.
        return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(o, null);
    }
}
