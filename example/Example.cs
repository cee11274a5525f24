// Does the engine's part: builds the scene the scripts are made for, wired as in the Inspector,
// plays it frame by frame on the stand-in in stubs/, then prints what shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Example {
    public static void Main(string[] args) {
        // The scene objects are built as the scripts expect them; the three set inactive get no
        // Start or Update until a script activates them, and ImagenConSonido, a child of
        // ScreemerViejo, also counts as hidden while its parent is.
        var jugador = new GameObject("Jugador");
        var collider = jugador.AddComponent<Collider>();
        var puntoDeVictoria = new GameObject("PuntoDeVictoria");
        var victoria = puntoDeVictoria.AddComponent<ActivaPantallaVictoria>();
        var pantallaDeVictoria = new GameObject("PantallaDeVictoria");
        var tiempo = pantallaDeVictoria.AddComponent<Text>();
        pantallaDeVictoria.SetActive(false);
        var derrota = new GameObject("Derrota");
        var screemer = derrota.AddComponent<ActivaScreemer>();
        var imagenScreemer = new GameObject("ImagenScreemer");
        imagenScreemer.SetActive(false);
        var screemerViejo = new GameObject("ScreemerViejo");
        var viejo = screemerViejo.AddComponent<Old_script_Screemer>();
        var imagenConSonido = new GameObject("ImagenConSonido");
        imagenConSonido.transform.SetParent(screemerViejo.transform);
        imagenConSonido.SetActive(false);
        // The order of this array is the order in which every object gets Start and Update each
        // frame and is printed at the end.
        var escena = new[] { jugador, puntoDeVictoria, pantallaDeVictoria, derrota, imagenScreemer, screemerViejo, imagenConSonido };

        victoria.ActivarEstosObjetosDeVictoria = new[] { pantallaDeVictoria };
        victoria.ImprimirTiempoEn = tiempo;
        victoria.DetenerEstosObjetosDeDerrota = new[] { derrota, screemerViejo };
        screemer.Screemer = new[] { imagenScreemer };
        screemer.ObjetosDeVictoriaQueSeInhabilitaran = new[] { puntoDeVictoria };

        // goal=S, key=NAME@S, or Field=value on whichever script has that public field.
        float? goal = null;
        var keys = new List<(string name, float at)>();
        foreach (var arg in args) {
            // Splitting at the first '=' only keeps any later '=' in the value; for key=escape@5
            // the key name is escape and it goes down at 5 s.
            var pair = arg.Split('=', 2);
            if (pair[0] == "goal") {
                goal = float.Parse(pair[1], CultureInfo.InvariantCulture);
            }
            else if (pair[0] == "key") {
                var key = pair[1].Split('@');
                keys.Add((key[0], float.Parse(key[1], CultureInfo.InvariantCulture)));
            }
            else {
                // Each script with a public field of this name gets the value, converted to the
                // field's type with invariant culture; a name that no script has is ignored.
                foreach (var script in new MonoBehaviour[] { victoria, screemer, viejo }) {
                    var field = script.GetType().GetField(pair[0]);
                    field?.SetValue(script, Convert.ChangeType(pair[1], field.FieldType, CultureInfo.InvariantCulture));
                }
            }
        }

        var quit = false;
        // Application.Quit only raises the event, so this flag stops the loop after the current
        // frame's Updates have all been sent.
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        // Time and Input are static, so they are reset for runs that follow one another in one
        // process.
        Time.timeSinceLevelLoad = 0;
        Input.heldKeys.Clear();
        foreach (var objeto in escena) {
            objeto.SendMessage("Start");
        }
        // 60 frames a second, for 300 s of game time at the most.
        for (var frame = 1; !quit && frame <= 300 * 60; frame++) {
            Time.timeSinceLevelLoad = frame / 60f;
            // A null goal compares false, so the trigger fires once, on the first frame at or past
            // it and before that frame's Updates; if PuntoDeVictoria is hidden by then,
            // SendMessage drops it.
            if (Time.timeSinceLevelLoad >= goal) {
                goal = null;
                puntoDeVictoria.SendMessage("OnTriggerEnter", collider);
            }
            foreach (var key in keys) {
                // A key stays held from its time on; adding it to the set again changes nothing.
                if (Time.timeSinceLevelLoad >= key.at) {
                    Input.heldKeys.Add(key.name);
                }
            }
            foreach (var objeto in escena) {
                objeto.SendMessage("Update");
            }
        }
        Application.quitting -= onQuit;

        foreach (var objeto in escena) {
            Console.WriteLine(objeto.name + ": " + (objeto.activeInHierarchy ? "visible" : "hidden"));
        }
        Console.WriteLine("Tiempo: " + tiempo.text);
    }
}
