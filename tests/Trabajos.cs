/*
 * Each test plays one feature end to end. It starts the game through Juego, issues command lines,
 * then checks fields, UI texts, animation and sound names, and scene changes. Fields are written
 * directly only to set up a state such as health or stock, and a short wait follows so the frame
 * updates apply it. The points (0, 0, 25), (0, 0, 50), (0, 0, 75) and (0, 0, 100) are where the
 * trading base, the sun base, the enemy base and the portal are reached.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Juego;

// One test for each job of the game, through the game's own scripts as example/ joins them.
public class Trabajos
{
    [Fact]
    public void Splash_loads_the_menu_after_its_time()
    {
        Scenes.Start();
        // The menu loads between 2.9 and 3.1 s, which is why other tests wait 3.2. Reaching it
        // sets ElManager.visto.
        Do("wait 2.9");
        Assert.Equal("splash", Engine.scene);
        Do("wait 0.2");
        Assert.Equal("Menu", Engine.scene);
        Assert.True(ElManager.visto);
    }

    [Fact]
    public void Main_menu_panels_options_new_game_and_bye()
    {
        Scenes.Start();
        // Escape on the menu does not pause, so timeScale stays 1.
        Do("wait 3.2", "press Escape");
        Assert.Equal(1f, Time.timeScale);
        // set Menu true sets the Toggle on the Menu object. Opciones then plays optIn, and Creds
        // plays optOut before credIn.
        Do("click Menu mainMenu Opcion", "set Menu true", "click Menu mainMenu Opciones");
        Assert.Equal("optIn", Get<Animation>("mainMenu.opt").lastPlayed);
        Do("click Menu mainMenu Creds");
        Assert.Equal("optOut", Get<Animation>("mainMenu.opt").lastPlayed);
        Assert.Equal("credIn", Get<Animation>("mainMenu.cre").lastPlayed);
        // The resolution list has two entries, and index 0 sets the width to 1280.
        Assert.Equal(new[] { "1280 x 720", "1920 x 1080" }, Get<Dropdown>("mainMenu.res").options);
        Do("click Menu mainMenu resolution 0", "click Menu mainMenu calidad 2", "click Menu mainMenu pantComp false",
            "click Menu mainMenu starNest false", "set mainMenu.mus 0.5", "set mainMenu.gen 0.3");
        Assert.Equal(1280, Screen.currentResolution.width);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.False(Screen.fullScreen);
        Assert.Equal("negro", RenderSettings.skybox.name);
        // The mus slider's 0.5 lands in ElManager.volumen, and the gen slider's 0.3 in
        // AudioListener.volume.
        Assert.Equal(0.5f, ElManager.volumen);
        Assert.Equal(0.3f, AudioListener.volume);
        Do("click Menu mainMenu NG");
        // NG starts fullFade, and the jugador scene follows within a second.
        Assert.Equal("fullFade", Get<Animation>("mainMenu.fade").lastPlayed);
        Do("wait 1");
        Assert.Equal("jugador", Engine.scene);
        Assert.True(Obj("Jugador").activeInHierarchy);
        Do("click Nave Nave2 jugar", "wait 2");
        // The music volume chosen on the menu carries over to the pause menu's slider during play.
        Assert.Equal(0.5f, Get<pasuMenu>("Pausa").mus.value);
        Scenes.Start();
        // Bye sets Engine.quit, which ends the loop in Program.Main.
        Do("wait 3.2", "click Menu mainMenu Bye");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Ship_builder_shows_parts_and_starts_play_with_their_stats()
    {
        Constructor();
        Nave2 nave = Get<Nave2>("Nave");
        // NextSect takes its label from nombresDisplay and makes the chosen sector home.
        Do("click Nave Nave2 NextSect");
        Assert.Equal(ElManager.nombresDisplay[nave.sectAct], nave.sectSelect.text);
        Assert.Equal(nave.sectAct, ElManager.home);
        // Category 1 is Alas. Its label, its hp text and the piece shown all follow the selected
        // ala index.
        Do("click Nave Nave2 NextCategoria", "click Nave Nave2 NextPieza");
        Assert.Equal("Alas", nave.cat.text);
        Assert.Equal(nave.alas[nave.ala], nave.piez.text);
        Assert.Equal(nave.piezasAla[nave.ala].GetComponent<Pieza>().hp.ToString(), nave.lif.text);
        Assert.True(nave.piezasAla[nave.ala].activeSelf);
        Do("click Nave Nave2 NextSkin", "click Nave Nave2 NextColor");
        Assert.Equal(nave.colores[nave.vidC].color, nave.categorias[1].color);
        Assert.Equal(nave.colores[nave.vidC].color, nave.colors.color);
        // azar is random, so it runs eight times. Each time, the three category swatches must
        // match colores at cuerpC, vidC and thrustC.
        for (int i = 0; i < 8; i++)
        {
            Do("click Nave Nave2 azar");
            Assert.Equal((nave.colores[nave.cuerpC].color, nave.colores[nave.vidC].color, nave.colores[nave.thrustC].color),
                (nave.categorias[0].color, nave.categorias[1].color, nave.categorias[2].color));
        }
        // The slider value 0.25 turns the ship a quarter turn, to 90 degrees within 1.
        Do("set Nave2.giro 0.25");
        Assert.Equal(90f, ElJugador.transform.eulerAngles.y, 1);
        Pieza[] partes = new[] { nave.piezasVid[nave.vid], nave.piezasAla[nave.ala], nave.piezasCanon[nave.canon], nave.piezasThr[nave.thr], nave.piezasDet[nave.det] }
            .Select(p => p.GetComponent<Pieza>()).ToArray();
        Assert.Equal(partes.Sum(p => p.hp), nave.hpTot);
        // jugar copies the totals into Jugador, with velGiro at twice trnTot. A new pilot starts
        // at Inicio with 5 points, 500 credits, level 0 and expMax 100.
        Do("click Nave Nave2 jugar", "wait 2");
        Assert.Equal("sectores", Engine.scene);
        Assert.Equal(nave.hpTot, ElJugador.vidaMax);
        Assert.Equal(nave.hpTot, ElJugador.vida);
        Assert.Equal(nave.dmgTot, ElJugador.dano);
        Assert.Equal(nave.velTot, ElJugador.acel);
        Assert.Equal(nave.trnTot * 2, ElJugador.velGiro);
        Assert.Equal(nave.rofTot, ElJugador.espera, 3);
        Assert.Equal((5, 500, 0f, 100f), (ElJugador.puntos, ElJugador.dinero, ElJugador.nivel, ElJugador.expMax));
        Assert.Equal(nave.sectAct, ElManager.sectorActual);
        Assert.Equal(Obj("Inicio").transform.position, ElJugador.transform.position);
    }

    [Fact]
    public void Flight_thrusts_turns_and_is_followed_by_the_camera()
    {
        Jugando();
        // Input.Hold is used instead of hold so the key stays down across both waits. After 2 s of
        // thrust, speed sits between 1 below and 0.5 above maxSpeed.
        Input.Hold(KeyCode.W);
        Engine.Run(1);
        Assert.True(ElJugador.avan.activeSelf);
        Assert.Equal("motor", ElJugador.GetComponent<AudioSource>().lastPlayed);
        Do("wait 1");
        Assert.InRange(ElJugador.GetComponent<Rigidbody>().velocity.magnitude, ElJugador.maxSpeed - 1, ElJugador.maxSpeed + 0.5f);
        Input.Release(KeyCode.W);
        // With W released, half a second of D turns the yaw to 30–150 degrees, keeps y at 0 and
        // turns the thrust effect off.
        Do("hold D 0.5");
        Assert.False(ElJugador.avan.activeSelf);
        Assert.InRange(ElJugador.transform.eulerAngles.y, 30f, 150f);
        Assert.Equal(0f, ElJugador.transform.position.y);
        Do("wait 1");
        Assert.True(Vector3.Distance(Obj("Camara B").transform.position, ElJugador.transform.position) < 5);
    }

    [Fact]
    public void Shooting_damages_what_the_bullet_hits()
    {
        Jugando();
        Lleva(new Vector3(200, 0, 0));
        Enemigo enemigo = Get<Enemigo>("Enemigo");
        // The enemy sits 20 units ahead on z. The bullet carries the ship's dano, hits within 0.6
        // s, is destroyed and sets disp and acu to 1.
        enemigo.transform.position = new Vector3(200, 0, 20);
        int vida = enemigo.vida;
        Do("press Space");
        Bala bala = Get<Bala>("Bala(Clone)");
        Assert.True(bala.player);
        Assert.Equal(ElJugador.dano, bala.dano);
        Do("wait 0.6");
        Assert.Equal(vida - ElJugador.dano, enemigo.vida);
        Assert.DoesNotContain(bala.gameObject, Engine.objects);
        Assert.Equal((1f, 1f), (ElManager.disp, ElManager.acu));
    }

    [Fact]
    public void HUD_shows_health_experience_money_storage_and_damage()
    {
        Jugando();
        // 35 % health fills HP to 0.35, and 25 of expMax 100 fills XP to 0.25. At that health
        // smoke A and sparks B show, but not smoke B. 40 of 50 stored shows spAlm, and 50 shows
        // spNone.
        ElJugador.vida = ElJugador.vidaMax * 0.35f;
        ElJugador.exp = 25;
        ElJugador.GetComponent<Inventario>().cantidad[0] = 40;
        Do("wait 0.1");
        Assert.Equal(0.35f, ElJugador.HP.fillAmount, 3);
        Assert.Equal(0.25f, ElJugador.XP.fillAmount, 3);
        Assert.Equal("Cr 500", ElJugador.money.text);
        Assert.Equal("0", ElJugador.lvl.text);
        Assert.True(ElJugador.spAlm.activeSelf);
        Assert.True(ElJugador.humoObjA.activeSelf && ElJugador.sparksObjB.activeSelf && !ElJugador.humoObjB.activeSelf);
        ElJugador.GetComponent<Inventario>().cantidad[0] = 50;
        ElJugador.vida = ElJugador.vidaMax;
        Do("wait 0.1");
        Assert.True(ElJugador.spNone.activeSelf && !ElJugador.spAlm.activeSelf);
        Assert.False(ElJugador.humoObjA.activeSelf);
    }

    [Fact]
    public void Levels_rise_when_experience_is_full()
    {
        Jugando();
        float vidaMax = ElJugador.vidaMax;
        // exp 100 equals expMax 100, so the ship reaches level 1. expMax doubles to 200, vidaMax
        // and health rise by 100, points go to 6 and exp resets to 0.
        ElJugador.exp = 100;
        Do("wait 0.04");
        Assert.Equal((1f, 200f, vidaMax + 100, vidaMax + 100, 6), (ElJugador.nivel, ElJugador.expMax, ElJugador.vidaMax, ElJugador.vida, ElJugador.puntos));
        Assert.Equal(0f, ElJugador.exp);
        Assert.Equal("1", ElJugador.lvl.text);
    }

    [Fact]
    public void Death_screen_and_repair_paying_all_money()
    {
        Jugando();
        // 499 credits is one short of the 500 level-0 price, so only paying all money is offered.
        // The [3] matches left, which drops to 2 after the repair.
        ElJugador.dinero = 499;
        ElJugador.vida = 0;
        Do("wait 0.04");
        Assert.True(ElJugador.ded.activeSelf);
        Assert.False(ElJugador.lvlTog.interactable);
        Assert.False(ElJugador.canMove);
        Assert.Equal("muerte", ElJugador.death.GetComponent<Animation>().lastPlayed);
        Assert.Equal("500 Cr", ElJugador.precioLvl.text);
        Assert.Equal("499 Cr [3]", ElJugador.precioAll.text);
        Assert.Contains("Muertes: 1", ElJugador.retire.text);
        Do("click Jugador Jugador allMoney true");
        Assert.True(ElJugador.doMePls.interactable);
        // repairDead takes all 499 credits and restores full health and control, and within 6 s
        // the game is back in sectores.
        Do("click Jugador Jugador repairDead", "wait 6");
        Assert.Equal("sectores", Engine.scene);
        Assert.Equal((0, 2, true), (ElJugador.dinero, ElJugador.left, ElJugador.canMove));
        Assert.Equal(ElJugador.vidaMax, ElJugador.vida);
        Assert.False(ElJugador.ded.activeSelf);
        Assert.Equal(1f, ElManager.cantFixes);
        // With exactly 500, the level-price toggle becomes usable.
        ElJugador.dinero = 500;
        ElJugador.vida = 0;
        Do("wait 0.04");
        Assert.True(ElJugador.lvlTog.interactable);
    }

    [Fact]
    public void Skill_points_are_spent_shown_and_given_back()
    {
        Jugando();
        Character ficha = Get<Character>("Camara B");
        float vidaMax = ElJugador.vidaMax, tope = ElJugador.GetComponent<Inventario>().tope;
        // Five clicks spend the five starting points: vidaMax +10, tope +5, tenacidad 2, carisma
        // 1, and one on moreDMG.
        Do("click \"Camara B\" Character moreHP", "click \"Camara B\" Character moreInv", "click \"Camara B\" Character moreTen",
            "click \"Camara B\" Character moreCar", "click \"Camara B\" Character moreDMG");
        Assert.Equal((0, vidaMax + 10, tope + 5, 2f, 1f), (ElJugador.puntos, ElJugador.vidaMax, ElJugador.GetComponent<Inventario>().tope, ElJugador.tenacidad, ElJugador.carisma));
        Assert.Equal("1", ficha.HP.text);
        Assert.Equal("Vida: " + ElJugador.vida + "/" + ElJugador.vidaMax, ficha.life.text);
        Do("press C");
        Assert.True(ficha.personaje.activeSelf);
        // redo returns every point and undoes each stat change.
        Do("click \"Camara B\" Character redo");
        Assert.Equal((5, vidaMax, tope, 0f), (ElJugador.puntos, ElJugador.vidaMax, ElJugador.GetComponent<Inventario>().tope, ElJugador.tenacidad));
    }

    [Fact]
    public void Inventory_totals_and_burning_from_the_panel()
    {
        Jugando();
        Inventario inv = ElJugador.GetComponent<Inventario>();
        // 6 + 4 = 10 units in a 50-unit store gives tots 10 and a load of 10/50 = 0.2.
        inv.cantidad[1] = 6; inv.cantidad[11] = 4;
        Do("wait 0.04");
        Assert.Equal(10f, inv.tots);
        Assert.Equal(0.2f, inv.load.fillAmount, 3);
        Assert.True(inv.can);
        Assert.Equal("6", inv.cant[1].text);
        Do("press I");
        Assert.True(Get<Info>("Camara B").inv.activeSelf);
        string I = "click \"Camara B\" Info ";
        // Info keeps its own material index. lastMat from 0 wraps to the last one, Antimateria,
        // and nextMat back to 0 shows 0/0 because none is held.
        Do(I + "lastMat", I + "cantMore", I + "cantMore", I + "cantMore", I + "nextMat");
        Assert.Equal("0/0", Get<Info>("Camara B").quantity.text);
        // Burning on material 0, with none held, leaves it at 0.
        Do(I + "nextMat", I + "cantMore", I + "cantMore", I + "cantMore", I + "lastMat", I + "burnMe", I + "quemame");
        Assert.Equal(0, inv.cantidad[0]);
        Do(I + "lastMat", I + "cantMore", I + "cantMore", I + "cantMore");
        Assert.Equal("Antimateria", Get<Info>("Camara B").objeto.text);
        Assert.Equal("3/4", Get<Info>("Camara B").quantity.text);
        // The two burn rounds remove 3 of the 4 Antimateria in total, leaving 1, and the burn
        // panel ends closed.
        Do(I + "burnMe", I + "quemame", I + "burnMe", I + "quemame");
        Assert.Equal(1, inv.cantidad[11]);
        Assert.False(Get<Info>("Camara B").burn.activeSelf);
    }

    [Fact]
    public void Player_menus_open_one_tab_at_a_time()
    {
        Jugando();
        PlayerMenus menus = Get<PlayerMenus>("Camara B");
        Do("press Tab");
        Assert.True(menus.todo.activeSelf && menus.inv.activeSelf);
        Assert.False(ElManager.UI.activeSelf);
        Do("click \"Camara B\" PlayerMenus Skills");
        Assert.True(menus.skills.activeSelf && !menus.inv.activeSelf && !menus.s.interactable && menus.i.interactable);
        Do("click \"Camara B\" PlayerMenus Quests");
        Assert.True(menus.stats.activeSelf && !menus.skills.activeSelf);
        Do("click \"Camara B\" PlayerMenus Salir");
        Assert.False(menus.todo.activeSelf);
        Assert.True(ElManager.UI.activeSelf);
    }

    [Fact]
    public void Pause_stops_time_and_goes_back_to_the_menu()
    {
        Jugando();
        pasuMenu pausa = Get<pasuMenu>("Pausa");
        Do("press Escape");
        // A pause sets timeScale to 0, so a second of W moves the ship not at all, while options
        // still take effect.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(pausa.pause.activeSelf);
        Vector3 donde = ElJugador.transform.position;
        Do("hold W 1");
        Assert.Equal(donde, ElJugador.transform.position);
        Do("click Pausa pasuMenu Opt", "click Pausa pasuMenu resolution 0", "set pasuMenu.gen 0.4");
        Assert.True(pausa.opt.activeSelf);
        Assert.Equal(1280, Screen.currentResolution.width);
        Assert.Equal(0.4f, AudioListener.volume);
        // Escape closes both the options and pause panels and sets time running again.
        Do("press Escape");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(pausa.pause.activeSelf || pausa.opt.activeSelf);
        // gobacko returns to Menu with time running and Jugador inactive. salte then quits.
        Do("press Escape", "click Player manager gobacko", "wait 1.1");
        Assert.Equal("Menu", Engine.scene);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Obj("Jugador").activeSelf);
        Do("click Pausa pasuMenu salte");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Sectors_get_their_figures_and_the_player_is_saved_and_loaded()
    {
        Jugando();
        manager m = ElManager;
        // Sector 0 has fixed figures. Sectors 1–9 get wealth 3 to 9, and solarium at least 10 and
        // at least 10 below its top.
        Assert.Equal((20, 10, 150), (m.dificultades[0], m.riqueza[0], m.maxMat[0]));
        for (int i = 1; i < 10; i++)
        {
            Assert.InRange(m.riqueza[i], 3, 9);
            Assert.InRange(m.solarium[i], 10, m.solariumTop[i] - 10);
        }
        Assert.Equal("starnest", RenderSettings.skybox.name);
        // Loading right after the start gives 500 credits and full health. After guarda, the
        // changed dinero, nivel and vidaMax load back as 500, 0 and manager.vidaMax.
        Do("click Player manager carga");
        Assert.Equal((500, ElJugador.vidaMax), (ElJugador.dinero, ElJugador.vida));
        Do("click Player manager guarda");
        ElJugador.dinero = 7; ElJugador.nivel = 4; ElJugador.vidaMax = 1;
        Do("click Player manager carga");
        Assert.Equal((500, 0f, m.vidaMax), (ElJugador.dinero, ElJugador.nivel, ElJugador.vidaMax));
    }

    [Fact]
    public void Travel_through_a_portal_and_back_to_a_sector()
    {
        Jugando();
        int home = ElManager.home;
        Lleva(new Vector3(0, 0, 100));
        Assert.True(Obj("Viaja").activeSelf);
        Assert.Equal("Presiona E para viajar a Tierra de nadie", ElManager.textoNivelDisplay.text);
        // E at the portal moves to tierradenadie, sector 0. last keeps the home sector, the ship
        // lands on TDN plus the home number, and that portal is flagged home.
        Do("press E", "wait 1.5");
        Assert.Equal("tierradenadie", Engine.scene);
        Assert.Equal((0, home), (ElManager.sectorActual, ElManager.last));
        Assert.Equal(Obj("TDN " + home).transform.position, ElJugador.transform.position);
        Assert.True(Get<cambioNivel>("Portal " + home).home);
        // The next sector after home, wrapping 9 to 1: home 4 gives 5, and home 9 gives 1.
        int otro = home % 9 + 1;
        Lleva(Obj("Portal " + otro).transform.position);
        Do("press E", "wait 1.5");
        Assert.Equal("sectores", Engine.scene);
        Assert.Equal(otro, ElManager.sectorActual);
        Assert.Equal(Obj("Inicio").transform.position, ElJugador.transform.position);
    }

    [Fact]
    public void Compass_points_home_in_sector_zero_only()
    {
        Jugando();
        // The arrow is hidden in a sector and shown in sector 0, where it points within 1 degree
        // of the home portal.
        Assert.False(ElManager.flecha.flecha.activeSelf);
        Lleva(new Vector3(0, 0, 100));
        Do("press E", "wait 1.5");
        Assert.True(ElManager.flecha.flecha.activeSelf);
        Vector3 haciaCasa = Obj("Portal " + ElManager.home).transform.position - ElManager.flecha.transform.position;
        Assert.True(Vector3.Angle(haciaCasa, ElManager.flecha.transform.forward) < 1);
    }

    [Fact]
    public void Asteroid_fields_are_placed_and_break_into_loot()
    {
        Constructor();
        // Wealth 10 is set before jugar so fields are placed. Each live asteroid has its cluster's
        // mat, and one at 0 health is destroyed, leaving Loot whose valor is that mat.
        ElManager.riqueza[Get<Nave2>("Nave").sectAct] = 10;
        Do("click Nave Nave2 jugar", "wait 2");
        Asteroide[] rocas = Engine.objects.Select(o => o.GetComponent<Asteroide>()).Where(a => a != null).ToArray();
        Assert.NotEmpty(rocas);
        foreach (multAst cumulo in Engine.objects.Select(o => o.GetComponent<multAst>()).Where(c => c != null))
        {
            Assert.All(cumulo.asts.Where(a => Engine.objects.Contains(a.gameObject)), a => Assert.Equal(cumulo.mat, a.mat));
        }
        rocas[0].vida = 0;
        Do("wait 0.04");
        Assert.DoesNotContain(rocas[0].gameObject, Engine.objects);
        Assert.Equal(rocas[0].mat, Get<Loot>("Loot(Clone)").valor);
    }

    [Fact]
    public void Loot_drifts_to_the_player_and_fills_the_inventory()
    {
        Jugando();
        Lleva(new Vector3(200, 0, 0));
        GameObject prefab = Roca.GetComponent<Asteroide>().loot;
        // Loot 7 units ahead drifts in within 2.5 s. With valor 4, it adds 3 to material 4, some
        // experience and 3 to rec.
        Loot loot = Object.Instantiate(prefab, new Vector3(200, 0, 7), Quaternion.identity).GetComponent<Loot>();
        loot.valor = 4;
        Do("wait 2.5");
        Assert.DoesNotContain(loot.gameObject, Engine.objects);
        Assert.Equal(3, ElJugador.GetComponent<Inventario>().cantidad[4]);
        Assert.True(ElJugador.exp > 0);
        Assert.Equal(3f, ElManager.rec);
    }

    [Fact]
    public void Enemies_patrol_chase_shoot_flee_and_die_into_loot()
    {
        Jugando();
        Enemigo enemigo = Get<Enemigo>("Enemigo");
        // At first the enemy has time 1.5 and one piezasVid shown, and it heads for a point tagged
        // Nada. With the ship 25 units away it heads for the ship instead and damages it within 4
        // s.
        Assert.Equal(1.5f, enemigo.time);
        Assert.Equal(1, enemigo.piezasVid.Count(p => p.activeSelf));
        Assert.Contains(enemigo.agent.destination, Engine.objects.Where(o => o.tag == "Nada").Select(o => o.transform.position));
        Lleva(new Vector3(200, 0, 0));
        enemigo.transform.position = new Vector3(200, 0, 25);
        Do("wait 0.1");
        Assert.Equal(ElJugador.transform.position, enemigo.agent.destination);
        float vida = ElJugador.vida;
        Do("wait 4");
        Assert.True(ElJugador.vida < vida);
        // At 35 % health the enemy shows smoke A and sparks B as the ship does. At 1 health it
        // heads for a point tagged run.
        enemigo.vida = enemigo.vidaMax * 35 / 100;
        Do("wait 0.04");
        Assert.True(enemigo.humoObjA.activeSelf && enemigo.sparksObjB.activeSelf && !enemigo.humoObjB.activeSelf);
        enemigo.vida = 1;
        Do("wait 0.1");
        Assert.Contains(enemigo.agent.destination, Engine.objects.Where(o => o.tag == "run").Select(o => o.transform.position));
        float exp = ElJugador.exp;
        // At 0 health the enemy is destroyed, drops loot and counts in enem. Its experience may
        // complete a level, which resets exp, hence the either-or.
        enemigo.vida = 0;
        Do("wait 0.04");
        Assert.DoesNotContain(enemigo.gameObject, Engine.objects);
        Assert.Contains(Engine.objects, o => o.name == "Loot(Clone)");
        Assert.Equal(1f, ElManager.enem);
        Assert.True(ElJugador.exp > exp || ElJugador.nivel > 0);
    }

    [Fact]
    public void Trading_base_buys_sells_repairs_and_gives_missions()
    {
        Jugando();
        Lleva(new Vector3(0, 0, 25));
        Do("press E");
        Assert.True(ElManager.bases.activeSelf);
        Inventario inv = ElJugador.GetComponent<Inventario>();
        int precio = LasBases.precio[0];
        // buyMe and sellMe restart the amount. Two cantMore clicks buy 2, and one cantMore after
        // sellMe sells 1.
        Do("click \"Camara B\" Bases buyMe", "click \"Camara B\" Bases cantMore", "click \"Camara B\" Bases cantMore", "click \"Camara B\" Bases buy");
        Assert.Equal((2, 500 - 2 * precio), (inv.cantidad[0], ElJugador.dinero));
        Do("click \"Camara B\" Bases buyMe", "click \"Camara B\" Bases sellMe", "click \"Camara B\" Bases cantMore", "click \"Camara B\" Bases sell");
        Assert.Equal((1, 500 - 2 * precio + LasBases.precioV[0]), (inv.cantidad[0], ElJugador.dinero));
        Do("click \"Camara B\" Bases getMe");
        Assert.True(LasBases.onQuest);
        // A started quest's label begins with its action name and 0/.
        Assert.StartsWith(LasBases.accion[LasBases.accionN] + " 0/", LasBases.questP.text);
        ElJugador.vida = ElJugador.vidaMax / 2;
        // With a repair price of 10 at half health, the ship is full again 9 s after the click and
        // 10 credits poorer. monGas sums purchases and the repair, 2 × precio + 10, without the
        // sale.
        LasBases.precioFix = 10;
        int dinero = ElJugador.dinero;
        Do("click \"Camara B\" Bases fixMe", "wait 9");
        Assert.Equal((dinero - 10, ElJugador.vidaMax), (ElJugador.dinero, ElJugador.vida));
        Assert.Equal(2 * precio + 10, ElManager.monGas);
    }

    [Fact]
    public void Sun_deposits_at_home_and_raids_elsewhere()
    {
        Jugando();
        int sector = ElManager.sectorActual;
        // At the home sun base, depositing the 1 unit carried adds it to the sector and pays 1000
        // to 5000 on top of 500.
        ElJugador.solarium = 1;
        Lleva(new Vector3(0, 0, 50));
        Do("press E");
        Assert.True(LasBases.solBase.activeSelf);
        Assert.Equal("Solarium: \n" + ElManager.solarium[sector] + "/" + ElManager.solariumTop[sector], LasBases.solariumBase.text);
        int solarium = ElManager.solarium[sector];
        Do("click \"Camara B\" Bases depositSol", "click \"Camara B\" Bases depositar");
        Assert.InRange(ElJugador.dinero, 1500, 5500);
        Assert.Equal((0, solarium + 1), (ElJugador.solarium, ElManager.solarium[sector]));
        // With home 0 the sol panel shows instead. probaSun 100 makes the raid take one unit back,
        // leaving the sector where it started.
        ElManager.home = 0;
        Do("press E");
        Assert.True(LasBases.sol.activeSelf);
        LasBases.probaSun = 100;
        Do("click \"Camara B\" Bases raidSol");
        Assert.Equal((1, solarium), (ElJugador.solarium, ElManager.solarium[sector]));
        Assert.StartsWith("Has conseguido una unidad de Solarium", LasBases.mensajeText.text);
    }

    [Fact]
    public void Enemy_base_raid_succeeds_or_brings_an_enemy_out()
    {
        Jugando();
        Lleva(new Vector3(0, 0, 75));
        Do("press E");
        Assert.True(LasBases.enemiga.activeSelf);
        // With the starting tenacidad the chance reads 0 %. prob 100 shows welp and pays 1000 to
        // 5000 credits, while prob -1 costs health and spawns Enemigo(Clone). exitEnemiga closes
        // both panels and baseE.
        Assert.Equal("0 %", LasBases.chance.text);
        LasBases.prob = 100;
        Do("click \"Camara B\" Bases raidEnemigo");
        Assert.True(LasBases.welp.activeSelf);
        Assert.InRange(ElJugador.dinero, 1500, 5500);
        LasBases.prob = -1;
        float vida = ElJugador.vida;
        Do("click \"Camara B\" Bases raidEnemigo");
        Assert.True(ElJugador.vida < vida);
        Assert.Contains(Engine.objects, o => o.name == "Enemigo(Clone)");
        Do("click \"Camara B\" Bases exitEnemiga");
        Assert.False(LasBases.enemiga.activeSelf || LasBases.welp.activeSelf || LasBases.baseE.open);
    }

    [Fact]
    public void Music_plays_menu_tracks_then_background_tracks_one_after_another()
    {
        Scenes.Start();
        musica musica = Get<musica>("Player");
        AudioSource fuente = Get<AudioSource>("Player");
        // Each track is set to 1 s, so tracks end quickly. A menu track plays by 3.2 s and another
        // after 1.1 s, a background track plays in the game, and back on the menu a new menu track
        // starts within a second.
        musica.menuTimes = new[] { 1, 1 }; musica.backgroundTimes = new[] { 1, 1 };
        Do("wait 3.2");
        Assert.Contains(fuente.lastPlayed, new[] { "menu1", "menu2" });
        fuente.lastPlayed = null;
        Do("wait 1.1");
        Assert.Contains(fuente.lastPlayed, new[] { "menu1", "menu2" });
        Do("click Menu mainMenu NG", "wait 1", "click Nave Nave2 jugar", "wait 1.1");
        Assert.Contains(fuente.lastPlayed, new[] { "fondo1", "fondo2" });
        Do("wait 0.5", "press Escape", "click Player manager gobacko", "wait 1.1");
        fuente.lastPlayed = null;
        for (int i = 0; i < 50 && fuente.lastPlayed == null; i++) Do("wait 0.02");
        Assert.Contains(fuente.lastPlayed, new[] { "menu1", "menu2" });
        fuente.lastPlayed = null;
        // No new track starts within 0.96 s, which is shorter than the 1 s length.
        Do("wait 0.96");
        Assert.Null(fuente.lastPlayed);
    }

    [Fact]
    public void Clean_up_in_spawn_zones_and_after_a_time()
    {
        Jugando();
        // An asteroid dropped on Inicio is removed within 0.04 s. A fired bullet still exists
        // after 2.8 s and is gone by 3.1 s.
        GameObject roca = Object.Instantiate(Roca, Obj("Inicio").transform.position, Quaternion.identity);
        Do("wait 0.04");
        Assert.DoesNotContain(roca, Engine.objects);
        Lleva(new Vector3(200, 0, 0));
        Do("press Space", "wait 2.8");
        Assert.Contains(Engine.objects, o => o.name == "Bala(Clone)");
        Do("wait 0.3");
        Assert.DoesNotContain(Engine.objects, o => o.name == "Bala(Clone)");
    }
}
