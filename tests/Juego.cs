// Test helpers: start the game through example/ as a user does, and reach the objects it built.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share the static Engine state, so the assembly runs them one at a time.
/// </summary>
static class Juego
{
    /// <summary>A new game from the start: splash, Menu, New Game, the builder; stops in the builder.</summary>
    public static void Constructor()
    {
        Scenes.Start();
        // 3.2 s passes the splash, which loads the menu between 2.9 s and 3.1 s. The last second
        // lets the fade and the scene load finish.
        Do("wait 3.2", "click Menu mainMenu NG", "wait 1");
    }

    /// <summary>A new game played from the builder into "sectores", with the ship placed at its "Inicio" point.</summary>
    public static void Jugando()
    {
        Constructor();
        Do("click Nave Nave2 jugar", "wait 2");
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Program.Run(line);
    }

    public static T Get<T>(string name) where T : Component
    {
        // Takes the first object of that name, active or not, unlike Find in Program, which
        // prefers an active one.
        return Engine.objects.First(o => o.name == name).GetComponent<T>();
    }

    public static GameObject Obj(string name) { return Engine.objects.First(o => o.name == name); }

    public static Jugador ElJugador { get { return Get<Jugador>("Jugador"); } }
    public static manager ElManager { get { return Get<manager>("Player"); } }
    public static Bases LasBases { get { return Get<Bases>("Camara B"); } }

    /// <summary>The asteroid prefab of the sector's fields.</summary>
    public static GameObject Roca { get { return Get<randomGenV2>("Generador").objetos[1].GetComponent<multAst>().asteroides[0]; } }

    /// <summary>Puts the ship at a place, as flying there would, and lets the physics see it.</summary>
    public static void Lleva(Vector3 place)
    {
        ElJugador.transform.position = place;
        // Zeroing the velocity keeps the ship at the place. The wait lets triggers there fire.
        ElJugador.GetComponent<Rigidbody>().velocity = new Vector3();
        Do("wait 0.1");
    }
}
