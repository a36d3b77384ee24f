/*
 * Each test starts the game afresh through Juego, places the ship with Lleva, and writes fields
 * straight into components to reach a boundary. The change is then driven with the same command
 * lines a user types, and fields and UI texts are read back. A field write is usually followed by
 * a short wait so a frame passes first. The tests share the static Engine, and the assembly
 * attribute in Juego runs them one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Juego;

// The rules, branches and error paths that the jobs rest on.
public class Reglas
{
    /// <summary>
    /// Prefix for calling Bases methods on Camara B. The quotes keep the spaced name as one word,
    /// and the trailing space lets a method name be appended.
    /// </summary>
    const string B = "click \"Camara B\" Bases ";

    [Fact]
    public void Splash_skip_key_works_only_once_seen()
    {
        Scenes.Start();
        // Return on the first splash frames does not skip. With vist set to 1, the skip object
        // shows within 0.04 s and Return then loads Menu.
        Do("press Return");
        Assert.Equal("splash", Engine.scene);
        Scenes.Start();
        ElManager.vist = 1;
        Do("wait 0.04");
        Assert.True(Get<splash>("Splash").skip.activeSelf);
        Do("press Return");
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void Builder_lists_wrap_around_at_both_ends()
    {
        Constructor();
        Nave2 nave = Get<Nave2>("Nave");
        // Index 0 wraps back to 2 and forward to 0 again, and only the selected piece stays
        // active.
        nave.vid = 0; nave.categoria = 0;
        Do("click Nave Nave2 LastPieza");
        Assert.Equal(2, nave.vid);
        Do("click Nave Nave2 NextPieza");
        Assert.Equal(0, nave.vid);
        Assert.True(nave.piezasVid[0].activeSelf && !nave.piezasVid[2].activeSelf);
        // Sectors run from 1 to 9, so stepping back from 1 gives 9. The selected sector is also
        // copied into ElManager.home.
        nave.sectAct = 1;
        Do("click Nave Nave2 LastSect");
        Assert.Equal((9, 9), (nave.sectAct, ElManager.home));
        Do("click Nave Nave2 NextSect");
        Assert.Equal(1, nave.sectAct);
        // Stepping back from category 0 lands on Detalle. Colours wrap from 0 to 8 and skins from
        // 0 to 3 the same way.
        Do("click Nave Nave2 LastCategoria");
        Assert.Equal("Detalle", nave.cat.text);
        nave.skin = 0; nave.cuerpC = 0;
        Do("click Nave Nave2 LastColor");
        Assert.Equal(8, nave.cuerpC);
        Do("click Nave Nave2 LastSkin");
        Assert.Equal(3, nave.skin);
    }

    [Fact]
    public void Buying_needs_money_and_room_and_selling_is_capped_by_stock()
    {
        Jugando();
        Lleva(new Vector3(0, 0, 25));
        Inventario inv = ElJugador.GetComponent<Inventario>();
        Do("press E", B + "buyMe");
        int precio = LasBases.precio[0];
        // Money for exactly one unit caps the amount, so the second cantMore is refused.
        ElJugador.dinero = precio;
        Do(B + "cantMore", B + "cantMore");
        Assert.Equal(1, LasBases.cantidad);
        ElJugador.dinero = 100000;
        // Holding 48 in a 50-unit store leaves room for 2, so the third cantMore is refused even
        // with plenty of money. Going below 0 then wraps to that room, 2.
        inv.cantidad[1] = 48;
        Do("wait 0.04", B + "cantMore", B + "cantMore", B + "cantMore");
        Assert.Equal(2, LasBases.cantidad);
        LasBases.cantidad = 0;
        Do(B + "cantLess");
        Assert.Equal(2, LasBases.cantidad);
        ElJugador.dinero = 0;
        Do(B + "buy");
        Assert.Equal(0, inv.cantidad[0]);
        // In selling mode on material 1 the limit is the 48 held: cantLess wraps to 48 and
        // cantMore cannot pass it. Selling them from 0 credits pays 48 × precioV[1].
        Do(B + "buyMe", B + "sellMe", B + "nextMat", B + "cantLess");
        Assert.Equal(48, LasBases.cantidad);
        Do(B + "cantMore");
        Assert.Equal(48, LasBases.cantidad);
        Do(B + "sell");
        Assert.Equal((0, 48 * LasBases.precioV[1]), (inv.cantidad[1], ElJugador.dinero));
    }

    [Fact]
    public void Base_prices_come_from_the_materials_and_charisma()
    {
        Jugando();
        BasesMain main = Get<BasesMain>("Base");
        Assert.Equal(ElJugador.GetComponent<Inventario>().precio, main.precio2);
        // With carisma 50, an opened base shows buy prices 15 higher and sale prices 12 higher,
        // and the label repeats the buy price with Cr.
        ElJugador.carisma = 50;
        int compra = main.precioC[0], venta = main.precioV[0];
        Lleva(new Vector3(0, 0, 25));
        Do("press E");
        Assert.Equal((compra + 15, venta + 12), (LasBases.precio[0], LasBases.precioV[0]));
        Assert.Equal(LasBases.precio[0] + " Cr", LasBases.precios[0].text);
        Do("press E");
        // The raise lives only in the Bases copy, and BasesMain keeps the unraised prices. Leaving
        // and coming back raises them once again, not twice.
        Assert.Equal((compra, venta), (main.precioC[0], main.precioV[0]));
        Do("press E");
        Lleva(new Vector3(0, 0, 0));
        Lleva(new Vector3(0, 0, 25));
        Do("press E");
        Assert.Equal((compra + 15, venta + 12), (LasBases.precio[0], LasBases.precioV[0]));
    }

    [Fact]
    public void A_mission_is_claimed_only_when_ready()
    {
        Jugando();
        Lleva(new Vector3(0, 0, 25));
        // Reclama without a quest changes nothing: money stays at the starting 500.
        Do("press E", B + "Reclama");
        Assert.Equal((500, 0f), (ElJugador.dinero, ElManager.qCom));
        // This sets up a quest on material 2 for 3 units, rewarding 4 of material 5. Claiming at
        // once gives nothing.
        LasBases.accionN = 1; LasBases.objetoN = 2; LasBases.cantidadAccion = 3; LasBases.rewardN = 5; LasBases.cantidadReward = 4;
        Do(B + "getMe", B + "Reclama");
        Assert.Equal((true, 0), (LasBases.onQuest, ElJugador.GetComponent<Inventario>().cantidad[5]));
        Assert.Equal("Recolecta 0/3 Niquel", LasBases.questP.text);
        // With 3 held and avance at 3, the claim takes the 3, gives the 4, pays 10 to 100 credits
        // on top of 500, and counts once in qAcc and qCom.
        ElJugador.GetComponent<Inventario>().cantidad[2] = 3;
        LasBases.avance = 3;
        Do("wait 0.04", B + "Reclama");
        Assert.Equal((false, 0, 4), (LasBases.onQuest, ElJugador.GetComponent<Inventario>().cantidad[2], ElJugador.GetComponent<Inventario>().cantidad[5]));
        Assert.InRange(ElJugador.dinero, 510, 600);
        Assert.Equal((1f, 1f), (ElManager.qAcc, ElManager.qCom));
        Assert.Equal("No hay ninguna misión activa", LasBases.questP.text);
        // With accionN 0 the label reads Destruye and the enemy's death advances it. The reward
        // fields still hold 5 and 4, so the second claim takes material 5 from 4 to 8.
        LasBases.accionN = 0; LasBases.objetoN = 12; LasBases.cantidadAccion = 1;
        Do(B + "getMe");
        Get<BasesMain>("Base").accion = 1;
        Do("press E");
        Get<Enemigo>("Enemigo").vida = 0;
        Do("wait 0.04");
        Assert.Equal("Destruye 1/1 enemigos", LasBases.questP.text);
        Do(B + "Reclama");
        Assert.Equal((8, 2f), (ElJugador.GetComponent<Inventario>().cantidad[5], ElManager.qCom));
    }

    [Fact]
    public void An_upgrade_is_paid_in_materials_or_refused()
    {
        Jugando();
        Lleva(new Vector3(0, 0, 25));
        Do("press E");
        // With none of material 3 the upgrade is refused and the first cost label turns red. After
        // 6 are stocked and a frame passes, tope rises by 5 and 5 units are taken, leaving 1.
        LasBases.upgA = new[] { 5, 3, 1, 3 };
        float tope = ElJugador.GetComponent<Inventario>().tope;
        Do(B + "upgrA");
        Assert.Equal(tope, ElJugador.GetComponent<Inventario>().tope);
        Assert.Equal(Color.red, LasBases.Prcs[0].color);
        ElJugador.GetComponent<Inventario>().cantidad[3] = 6;
        Do("wait 0.04", B + "upgrA");
        Assert.Equal(tope + 5, ElJugador.GetComponent<Inventario>().tope);
        Assert.Equal(1, ElJugador.GetComponent<Inventario>().cantidad[3]);
    }

    [Fact]
    public void Loot_is_clipped_to_the_room_left_and_stops_when_full()
    {
        Jugando();
        Lleva(new Vector3(200, 0, 0));
        Inventario inv = ElJugador.GetComponent<Inventario>();
        // 49 units in the 50-unit store leave room for one, so the first loot adds only 1. The
        // next loot sets stop and stays in the scene uncollected.
        inv.cantidad[0] = 49;
        GameObject prefab = Roca.GetComponent<Asteroide>().loot;
        Object.Instantiate(prefab, new Vector3(200, 0, 3), Quaternion.identity);
        Do("wait 2");
        Assert.Equal((50, 50f, 1f), (inv.cantidad[0], inv.tots, ElManager.rec));
        Loot loot = Object.Instantiate(prefab, new Vector3(200, 0, 3), Quaternion.identity).GetComponent<Loot>();
        Do("wait 2");
        Assert.True(loot.stop);
        Assert.Contains(loot.gameObject, Engine.objects);
        Assert.Equal(50, inv.cantidad[0]);
    }

    [Fact]
    public void Skill_points_are_refused_at_zero_and_at_a_limit()
    {
        Jugando();
        Character ficha = Get<Character>("Camara B");
        // movimiento stops at 3, so of four clicks only three spend points: 5 − 3 = 2 remain.
        Do("click \"Camara B\" Character moreMov", "click \"Camara B\" Character moreMov", "click \"Camara B\" Character moreMov", "click \"Camara B\" Character moreMov");
        Assert.Equal((3, 2), (ficha.movimiento, ElJugador.puntos));
        Assert.Equal(21.5f, ElJugador.maxSpeed);
        ElJugador.puntos = 0;
        Do("click \"Camara B\" Character moreDMG");
        Assert.Equal((0, 0), (ficha.dano, ElJugador.puntos));
    }

    [Fact]
    public void Death_prices_follow_level_money_and_tries_left()
    {
        Jugando();
        // At nivel 2 precioLvl reads 1000 Cr, above the 600 held, so only allTog is usable. With
        // 50 held precioAll shows 100 Cr, not 50, and both allTog and doMePls turn off.
        ElJugador.nivel = 2; ElJugador.dinero = 600; ElJugador.vida = 0;
        Do("wait 0.04");
        Assert.Equal("1000 Cr", ElJugador.precioLvl.text);
        Assert.False(ElJugador.lvlTog.interactable);
        Assert.True(ElJugador.allTog.interactable);
        ElJugador.dinero = 50; ElJugador.vida = 0;
        Do("wait 0.04");
        Assert.Equal("100 Cr [3]", ElJugador.precioAll.text);
        Assert.False(ElJugador.allTog.interactable);
        Assert.False(ElJugador.doMePls.interactable);
        // With left at 0, an all choice that is switched on is turned back off within one frame.
        ElJugador.left = 0; ElJugador.all = true;
        Do("wait 0.04");
        Assert.False(ElJugador.allTog.isOn);
    }

    [Fact]
    public void A_new_ship_keeps_the_money_and_buys_back_extra_skill_points()
    {
        Jugando();
        Do("click \"Camara B\" Character moreHP", "click \"Camara B\" Character moreCar");
        ElJugador.nivel = 2; ElJugador.dinero = 1000; ElJugador.vida = 0;
        // With SPTog on, returnSPCount 1 and halfSP, extraSP becomes 2 and precioSP 500, half of
        // the 1000 held. The next ship therefore starts with 5 + 2 = 7 points and 1000 − 500 = 500
        // credits.
        Do("wait 0.04", "set Jugador.SPTog true", "set Jugador.returnSPCount 1", "click Jugador Jugador halfSP true");
        Assert.Equal((2, 500), (ElManager.extraSP, ElManager.precioSP));
        Do("click Jugador Jugador newShip");
        Enemigo enemigo = Get<Enemigo>("Enemigo");
        // An enemy is sent at the ship while newShip runs. The scene still becomes jugador within
        // a second, with Camara A shown.
        enemigo.transform.position = ElJugador.transform.position + new Vector3(0, 0, 6);
        enemigo.agent.SetDestination(ElJugador.transform.position);
        Do("wait 1");
        Assert.Equal("jugador", Engine.scene);
        Assert.True(Obj("Camara A").activeSelf);
        Do("click Nave Nave2 jugar", "wait 2");
        Assert.Equal((7, 500, 1f), (ElJugador.puntos, ElJugador.dinero, ElManager.deds));
        Assert.Equal((Get<Nave2>("Nave").hpTot, 0f), (ElJugador.vidaMax, ElJugador.carisma));
        Assert.False(ElJugador.ded.activeSelf);
        Lleva(new Vector3(200, 0, 0));
        Do("press Space");
        Assert.Contains(Engine.objects, o => o.name == "Bala(Clone)");
    }

    [Fact]
    public void Sun_prices_purchase_and_a_failed_raid()
    {
        Jugando();
        int sector = ElManager.sectorActual;
        // With home 0 the current sector is foreign. At 10 of 100 solarium no price is offered,
        // the chance reads -16 % and buying is off.
        ElManager.home = 0;
        ElManager.solarium[sector] = 10; ElManager.solariumTop[sector] = 100;
        Lleva(new Vector3(0, 0, 50));
        Do("press E");
        Assert.Equal(("N/A", "-16 %"), (LasBases.priceSun.text, LasBases.probSun.text));
        Assert.False(LasBases.comprameSol.interactable);
        Do("press E");
        // At 90 of 100 the price lies between 5000 and 10000, beyond the 500 held, so BuySun only
        // shows the message.
        ElManager.solarium[sector] = 90;
        Do("press E");
        Assert.InRange(LasBases.baseSol.precio, 5000, 10000);
        Do(B + "BuySun");
        Assert.Equal("No tienes suficientes créditos!", LasBases.mensajeText.text);
        // With 10000 credits the purchase adds one unit to the 1 held and takes exactly the price.
        ElJugador.dinero = 10000; ElJugador.carisma = 3; ElJugador.solarium = 1;
        Do("press E", B + "BuySun");
        Assert.Equal((2, 10000 - (int)LasBases.baseSol.precio), (ElJugador.solarium, ElJugador.dinero));
        Do("press E");
        // probaSun -1 forces a failed raid. The solarium carried is lost, carisma drops from 3 to
        // 2 and the death screen shows.
        LasBases.probaSun = -1;
        Do(B + "raidSol");
        Assert.Equal((0, 2f), (ElJugador.solarium, ElJugador.carisma));
        Assert.True(ElJugador.ded.activeSelf);
    }

    [Fact]
    public void Enemy_base_chance_falls_with_the_sector_difficulty()
    {
        Jugando();
        int sector = ElManager.sectorActual;
        // At difficulty 6 the enemiga panel stays hidden; from 7 it shows. Going from 6 to 7
        // lowers the chance by 2 points.
        ElJugador.tenacidad = 15;
        Lleva(new Vector3(0, 0, 75));
        Do("press E");
        Assert.Equal("12 %", LasBases.chance.text);
        ElManager.dificultades[sector] = 6;
        Do("press E");
        Assert.Equal("10 %", LasBases.chance.text);
        Assert.False(LasBases.enemiga.activeSelf);
        ElManager.dificultades[sector] = 7;
        Do("press E");
        Assert.Equal("8 %", LasBases.chance.text);
        Assert.True(LasBases.enemiga.activeSelf);
    }

    [Fact]
    public void Enemy_strength_follows_the_sector_difficulty()
    {
        Jugando();
        GameObject prefab = Get<baseEnemiga>("Base enemiga").enemigo;
        int sector = ElManager.sectorActual;
        Lleva(new Vector3(300, 0, 325));
        // Each row gives the difficulty, the vidaMax range as multiples of the ship's dano, and
        // the divisors of the ship's vidaMax that bound one hit. At difficulty 1, health is 5 to
        // 10 times dano and a hit lies between vidaMax/15 and vidaMax/11.
        foreach (var (dificultad, desde, hasta, golpeDesde, golpeHasta) in new[] { (1, 5, 10, 15f, 11f), (6, 7, 12, 12f, 10f), (8, 10, 15, 10f, 7f) })
        {
            ElManager.dificultades[sector] = dificultad;
            Enemigo e = Object.Instantiate(prefab, new Vector3(300, 0, 300), Quaternion.identity).GetComponent<Enemigo>();
            Do("wait 0.04");
            Assert.InRange(e.vidaMax, ElJugador.dano * desde, ElJugador.dano * hasta);
            // A set counts a bullet seen over many frames only once. Only enemy bullets are kept,
            // and 1000 frames bound the loop if fewer than three appear.
            var golpes = new System.Collections.Generic.HashSet<Bala>();
            for (int f = 0; f < 1000 && golpes.Count < 3; f++)
            {
                Engine.Frame();
                golpes.UnionWith(Engine.objects.Select(o => o.GetComponent<Bala>()).Where(b => b != null && !b.player));
            }
            Assert.Single(golpes.Select(b => b.dano).Distinct());
            Assert.InRange(golpes.First().dano, (int)(ElJugador.vidaMax / golpeDesde), (int)(ElJugador.vidaMax / golpeHasta));
            Object.Destroy(e.gameObject);
            // Each row removes its enemy and restores health, so the next row starts alike.
            ElJugador.vida = ElJugador.vidaMax;
        }
    }

    [Fact]
    public void Asteroid_fields_follow_the_wealth_band_and_its_caps()
    {
        // Wealth 3 places no clusters. With wealth 10, lower caps of -1, upper caps of 100 and
        // both prefabs set to cluster 1, every placement is a Cluster 1(Clone), 7 in all.
        foreach (var (riqueza, placed) in new[] { (3, false), (10, true) })
        {
            Constructor();
            ElManager.riqueza[Get<Nave2>("Nave").sectAct] = riqueza;
            Do("click Nave Nave2 jugar", "wait 1");
            while (Engine.scene != "sectores") Engine.Frame();
            randomGenV2 gen = Get<randomGenV2>("Generador");
            gen.topesB = Enumerable.Repeat(-1, 7).ToArray();
            gen.topesA = Enumerable.Repeat(100, 7).ToArray();
            gen.objetos = new[] { gen.objetos[1], gen.objetos[1] };
            Do("wait 0.1");
            Assert.Equal(placed ? 7 : 0, Engine.objects.Count(o => o.name == "Cluster 1(Clone)"));
        }
    }

    [Fact]
    public void Sector_wealth_sets_the_material_cap()
    {
        Scenes.Start();
        Do("wait 0.04");
        for (int i = 1; i < 10; i++)
        {
            int r = ElManager.riqueza[i], cap = ElManager.maxMat[i];
            // The bands are: wealth under 4 gives a cap of 70–99, under 8 gives 90–129, otherwise
            // 120–169. So wealth 5 must give 90 to 129. Sector 0 is left out.
            Assert.InRange(cap, r < 4 ? 70 : r < 8 ? 90 : 120, r < 4 ? 99 : r < 8 ? 129 : 169);
        }
    }

    [Fact]
    public void Pause_resumes_closing_its_panels_and_works_again_after_the_menu()
    {
        Jugando();
        pasuMenu pausa = Get<pasuMenu>("Pausa");
        // Opt then Exs swaps the options panel for ex. Escape then closes ex and the pause panel
        // together, and the starNest choice made while paused holds.
        Do("press Escape", "click Pausa pasuMenu Opt", "click Pausa pasuMenu Exs");
        Assert.True(pausa.ex.activeSelf && !pausa.opt.activeSelf);
        Do("click Pausa pasuMenu starNest false", "press Escape");
        Assert.False(pausa.ex.activeSelf || pausa.pause.activeSelf);
        Assert.Equal("negro", RenderSettings.skybox.name);
        // After going back to the menu and starting a new game, Escape still stops time.
        Do("press Escape", "click Player manager gobacko", "wait 1.1", "click Menu mainMenu NG", "wait 1", "click Nave Nave2 jugar", "wait 2", "press Escape");
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void A_bullet_never_hits_its_own_side()
    {
        Jugando();
        Lleva(new Vector3(200, 0, 0));
        Enemigo enemigo = Get<Enemigo>("Enemigo");
        enemigo.transform.position = new Vector3(300, 0, 300);
        // Each bullet is spawned on its own shooter, so neither side loses health and both bullets
        // survive the frame. An enemy bullet spawned on the ship takes exactly its 10 and is
        // destroyed.
        Do("wait 0.04");
        int vidaEnemigo = enemigo.vida;
        float vida = ElJugador.vida;
        Bala mia = Object.Instantiate(ElJugador.bala, ElJugador.transform.position, Quaternion.identity).GetComponent<Bala>();
        mia.player = true; mia.dano = 10;
        GameObject prefab = enemigo.bullet;
        Bala suya = Object.Instantiate(prefab, enemigo.transform.position, Quaternion.identity).GetComponent<Bala>();
        suya.dano = 10;
        Do("wait 0.04");
        Assert.Equal((vida, vidaEnemigo), (ElJugador.vida, enemigo.vida));
        Assert.Contains(mia.gameObject, Engine.objects);
        Assert.Contains(suya.gameObject, Engine.objects);
        Bala otra = Object.Instantiate(prefab, ElJugador.transform.position, Quaternion.identity).GetComponent<Bala>();
        otra.dano = 10;
        Do("wait 0.04");
        Assert.Equal(vida - 10, ElJugador.vida);
        Assert.DoesNotContain(otra.gameObject, Engine.objects);
    }

    [Fact]
    public void No_travel_from_inside_a_base_and_portal_texts_follow_the_bands()
    {
        Jugando();
        Lleva(new Vector3(0, 0, 100));
        Assert.Equal(("Riqueza: Alta", "Dificultad: Alta"), (ElManager.textoRiq.text, ElManager.textoDif.text));
        // With enBase true, E does not travel and the scene is still sectores a second later.
        LasBases.enBase = true;
        Do("press E", "wait 1");
        Assert.Equal("sectores", Engine.scene);
        LasBases.enBase = false;
        Do("press E", "wait 1.5");
        // In the scene behind the portal, each cambioNivel shows its wealth band (under 4 Baja,
        // under 8 Media, else Alta), and difficulty always reads Baja.
        foreach (cambioNivel portal in Engine.objects.Select(o => o.GetComponent<cambioNivel>()).Where(c => c != null))
        {
            Lleva(portal.transform.position);
            string banda = portal.riqueza < 4 ? "Baja" : portal.riqueza < 8 ? "Media" : "Alta";
            Assert.Equal("Riqueza: " + banda, ElManager.textoRiq.text);
            Assert.Equal("Dificultad: Baja", ElManager.textoDif.text);
        }
    }
}
