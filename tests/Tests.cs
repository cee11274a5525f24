/*
 * Plays the example with different arguments, or drives the two scripts by hand, and checks the
 * console text and the final visibility that each run prints.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Console, Time and Input are static and shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests {
    /// <summary>
    /// Console output is captured while play runs and restored even if it throws; carriage returns
    /// are removed so the expected strings can use \n alone.
    /// </summary>
    private static string Run(Action play) {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try {
            play();
        }
        finally {
            Console.SetOut(console);
        }
        return output.ToString().Replace("\r", "");
    }

    private static string Play(params string[] args) => Run(() => Example.Main(args));

    /// <summary>
    /// The cases expect 20 s printed in seconds and, with TiempoLimite=120, 90 s printed as 1.50
    /// minutos.
    /// </summary>
    [Theory]
    [InlineData("20 Segundos!!!", "goal=20")]
    [InlineData("1.50 minutos", "goal=90", "TiempoLimite=120")]
    public void VictoryPrintsTheTimeAndStopsTheDefeats(string tiempo, params string[] args) {
        var output = Play(args);
        Assert.Contains("PantallaDeVictoria: visible\nDerrota: hidden\nImagenScreemer: hidden\nScreemerViejo: hidden\n", output);
        Assert.EndsWith("Tiempo: " + tiempo + "\n", output);
        Assert.DoesNotContain("terminado", output);
    }

    [Fact]
    public void TheKeyQuitsAtAnyTime() {
        // Escape is held from 5 s, which is expected to quit at once and leave the victory point
        // visible.
        var output = Play("key=escape@5");
        Assert.StartsWith("Juego terminado a los \n5 segundos. (Desde Script de Victoria)\n", output);
        Assert.Contains("PuntoDeVictoria: visible", output);
    }

    [Fact]
    public void ScreemerShowsAtTheLimitThenQuits() {
        // A goal at 38 s comes after the defeat at 35 s has hidden PuntoDeVictoria, so SendMessage
        // drops the trigger and no victory is printed.
        var output = Play("goal=38");
        Assert.Contains("Derrota a los:35 segundos. \n\nDerrota: Punto de victoria OFF \n\nDerrota: Screemer ON \n", output);
        Assert.Contains("Derrota: Screemer OFF a los \n41 segundos.\nDerrota: Juego terminado a los \n41 segundos.\n", output);
        Assert.Contains("PuntoDeVictoria: hidden\nPantallaDeVictoria: hidden\nDerrota: visible\nImagenScreemer: hidden\n", output);
        Assert.DoesNotContain("Victoria a los", output);
    }

    [Fact]
    public void OldScreemerShowsItsChildThenQuits() {
        // With ContarHasta=10 the older script's child is expected to show at 10 s and the game to
        // quit at 16 s, with the child hidden at the end.
        var output = Play("TiempoLimite=200", "ContarHasta=10");
        Assert.StartsWith("Imagen con sonido activada a los \n10 segundos.\nJuego terminado a los \n16 segundos.\n", output);
        Assert.Contains("ScreemerViejo: visible\nImagenConSonido: hidden\n", output);
    }

    [Fact]
    public void EmptyArraysStillRunTheFlow() {
        // The scripts get empty arrays and are stepped by hand at 10, 35 and 41 s; each trigger
        // and Update still runs, and each empty target list is reported as INEXISTENTE.
        var punto = new GameObject("PuntoDeVictoria");
        var victoria = punto.AddComponent<ActivaPantallaVictoria>();
        victoria.ActivarEstosObjetosDeVictoria = new GameObject[0];
        victoria.DetenerEstosObjetosDeDerrota = new GameObject[0];
        victoria.ImprimirTiempoEn = punto.AddComponent<Text>();
        var derrota = new GameObject("Derrota");
        var screemer = derrota.AddComponent<ActivaScreemer>();
        screemer.Screemer = new GameObject[0];
        screemer.ObjetosDeVictoriaQueSeInhabilitaran = new GameObject[0];
        var quits = 0;
        Action onQuit = () => quits++;
        Application.quitting += onQuit;
        var output = Run(() => {
            punto.SendMessage("Start");
            derrota.SendMessage("Start");
            foreach (var time in new[] { 10f, 35f, 41f }) {
                Time.timeSinceLevelLoad = time;
                punto.SendMessage("OnTriggerEnter", new Collider());
                derrota.SendMessage("Update");
            }
        });
        Application.quitting -= onQuit;
        Assert.Equal("10 Segundos!!!", victoria.ImprimirTiempoEn.text);
        Assert.Contains("Victoria: Screemer INEXISTENTE \n\nVictoria: Pantalla de victoria INEXISTENTE", output);
        Assert.Contains("Derrota: Punto de victoria INEXISTENTE \n\nDerrota: Screemer INEXISTENTE", output);
        // There are three steps, but quitting is expected to be raised only once.
        Assert.Equal(1, quits);
    }
}
