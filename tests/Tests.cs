/*
 * Each test calls Example.Build with a scene name, drives frames with taps and waits, then
 * compares the printed lines with an expected transcript.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, since the engine's state is static. Each test asserts the transcript that the scene printed.
public class Tests {
    StringWriter output = new StringWriter();
    /// <summary>
    /// Saved ints and screen size would otherwise carry over from an earlier test into the next
    /// one.
    /// </summary>
    public Tests() { Console.SetOut(output); PlayerPrefs.DeleteAll(); Screen.width = 800; Screen.height = 480; }
    /// <summary>
    /// A tap is a half-second frame with no key, and only the first button drawn under it in that
    /// frame's OnGUI pass reports the click.
    /// </summary>
    static void Tap(float x, float y) => Player.Frame(0.5f, KeyCode.None, new Vector3(x, y, 0));
    static void Wait(float seconds, KeyCode key = KeyCode.None) => Player.Frame(seconds, key, null);
    /// <summary>
    /// Trim drops the final newline, and each remaining newline becomes a bar, so a whole
    /// transcript compares as one string.
    /// </summary>
    string Printed() => output.ToString().Trim().Replace("\n", "|");

    [Fact]
    public void OptInSwitchesTheAdOnAndSkipsTheMenuFromThenOn() {
        Example.Build("menu");
        Tap(300, 100);
        Tap(450, 400);
        Assert.Equal(25, PlayerPrefs.GetInt("estadoP"));
        Wait(1.6f);
        Example.Build("menu");
        Wait(0.1f);
        Assert.Equal("Screen: [acepto] [skip]|propaLeadbolt active True|LoadLevel camara|LoadLevel camara", Printed());
    }

    [Fact]
    public void MenuLeavesBySkipEscapeOrAfter25Seconds() {
        Example.Build("menu");
        Tap(150, 400);
        Example.Build("menu");
        Wait(0.1f, KeyCode.Escape);
        Example.Build("menu");
        // The expected transcript shows the screen line on this 25-second frame and the LoadLevel
        // only on the following short frame.
        Wait(25);
        Wait(0.01f);
        Assert.Equal("LoadLevel camara|LoadLevel publicidad2013|Screen: [acepto] [skip]|LoadLevel camara", Printed());
        Assert.Equal(0, PlayerPrefs.GetInt("estadoP"));
    }

    [Fact]
    public void ScopeZoomsFiresAndSplashesFade() {
        Example.Build("camara");
        Tap(670, 400);
        Tap(90, 400);
        for (int i = 0; i < 4; i++) Tap(670, 400);
        Wait(0.5f);
        Tap(90, 400);
        SONIDOcamara.haymuerte = true;
        Wait(0.5f);
        Wait(0.5f, KeyCode.Escape);
        Assert.Equal("WebCamTexture Play|Screen: miraLejos [boton]|fieldOfView 20|Screen: miraLejos [boton] mira [botonHab] [gatillo]|Screen: mira [botonHab] [gatillo]"
            + "|PlayOneShot disparo|Instantiate sangre|PlayOneShot disparo|Instantiate sangre1|PlayOneShot disparo|Instantiate sangre2|PlayOneShot disparo|Instantiate sangre"
            + "|Destroy sangree|fieldOfView 60|PlayOneShot muerte|Destroy sangree1|Screen: miraLejos [boton]|LoadLevel publicidad2013|Quit|Destroy sangree2", Printed());
    }

    [Fact]
    public void ExitScreenShowsLogoAndQuitAfterDelay() {
        Example.Build("salida");
        Wait(1.5f);
        Tap(300, 340);
        Wait(0.01f);
        Tap(300, 340);
        Example.Build("salida");
        Wait(0.5f, KeyCode.Escape);
        // At 1600 by 960 the tap goes to 400,600 instead of 300,340, and the final Quit shows it
        // still lands on the button.
        Screen.width = 1600;
        Screen.height = 960;
        Example.Build("salida");
        Wait(3);
        Tap(400, 600);
        Assert.Equal("Screen: logoEmpresa [Quit]|Quit|Quit|Screen: logoEmpresa [Quit]|Quit", Printed());
    }
}
