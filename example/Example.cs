// Does the Unity player's part on the stand-in engine: builds a scene from the scripts in src, with
// blank placeholder art, then runs frames of 0.1 s from lines of input: tap X Y, escape, wait SECONDS.
using System;
using System.Linq;
using UnityEngine;

public static class Example {
    public static void Main(string[] args) {
        // The scene name comes from the first command-line argument.
        Build(args[0]);
        // One idle frame runs before any input is read.
        Player.Frame(0.1f, KeyCode.None, null);
        for (string line; (line = Console.ReadLine()) != null;) {
            var w = line.Split(' ');
            // A wait runs one frame per tenth of a second, rounding up: "wait 2" gives 20 frames,
            // "wait 0.25" gives 3, since i < 2.5 holds for i = 0, 1 and 2.
            if (w[0] == "wait") for (int i = 0; i < float.Parse(w[1]) * 10; i++) Player.Frame(0.1f, KeyCode.None, null);
            else Player.Frame(0.1f, w[0] == "escape" ? KeyCode.Escape : KeyCode.None, w[0] == "tap" ? new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0) : null);
        }
    }
    // Builds the scene menu, camara or salida.
    public static void Build(string scene) {
        Player.Clear();
        var g = new GameObject(scene);
        if (scene == "menu") {
            var menu = g.AddComponent<MENUprincipalONGUI>();
            // The object is created inactive and added to the scene on its own.
            menu.propaLeadbolt = new GameObject("propaLeadbolt") { active = false };
            menu.LuegoIrA = "camara";
            Player.scene.Add(menu.propaLeadbolt);
        }
        if (scene == "camara") {
            g.AddComponent<Camera>();
            g.AddComponent<AudioSource>();
            g.AddComponent<Renderer>();
            g.AddComponent<BOTONERACAMARA>();
            var sonido = g.AddComponent<SONIDOcamara>();
            sonido.disparo = new AudioClip { name = "disparo" };
            sonido.muerte = new AudioClip { name = "muerte" };
            var escupidor = g.AddComponent<escupidorSangre>();
            escupidor.sangre = Prefab("sangre");
            escupidor.sangre1 = Prefab("sangre1");
            escupidor.sangre2 = Prefab("sangre2");
            g.AddComponent<webcamText>();
        }
        if (scene == "salida") {
            var gui = g.AddComponent<Gui>();
            gui.habilitoLogo = true;
            gui.aparecerEnSegundos = 2;
        }
        // This must come after every AddComponent call, because only components already attached
        // get each public Texture2D field filled with a 100×100 texture named after the field.
        foreach (var c in g.components) foreach (var f in c.GetType().GetFields().Where(f => f.FieldType == typeof(Texture2D))) f.SetValue(c, new Texture2D(100, 100) { name = f.Name });
        Player.scene.Add(g);
    }
    static GameObject Prefab(string name) {
        // Prefabs get a tiempoVidaSangre component but are not added to the scene here.
        var prefab = new GameObject(name);
        prefab.AddComponent<tiempoVidaSangre>();
        return prefab;
    }
}
