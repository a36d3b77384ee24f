using UnityEngine;
using Xunit;
using static Juego;

// One test for each job of ../shared/JOBS.md, through the game's own scripts as example/ joins them.
public class Trabajos
{
    [Fact]
    public void Job01_Splash_loads_the_menu_after_its_time()
    {
        Scenes.Start();
        Do("wait 2.9");
        Assert.Equal("splash", Engine.scene);
        Do("wait 0.2");
        Assert.Equal("Menu", Engine.scene);
        Assert.True(ElManager.visto);
    }

    [Fact]
    public void Job04_Flight_thrusts_turns_and_is_followed_by_the_camera()
    {
        Jugando();
        Do("hold W 1");
        Assert.InRange(ElJugador.transform.position.z, 5f, 30f);
        Assert.True(ElJugador.GetComponent<Rigidbody>().velocity.magnitude <= ElJugador.maxSpeed + 0.01f);
        Do("hold D 0.5");
        Assert.InRange(ElJugador.transform.eulerAngles.y, 30f, 150f);
        Assert.Equal(0f, ElJugador.transform.position.y);
        Do("wait 1");
        Assert.True(Vector3.Distance(Obj("Camara B").transform.position, ElJugador.transform.position) < 5);
    }
}
