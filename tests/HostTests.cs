/*
 * Drives Host with the same text commands that Main reads from standard input, then checks the
 * scenes through Host.objects, Host.level, GUI.drawn and the captured console output. Host's state
 * and the engine's state are static and carry over from one test to the next, so every test calls
 * Host.Load itself before its commands. The two mail tests need an address to send to: one starts
 * the separately built server on a free port, and the other points taf_mail at a port where
 * nothing listens.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HostTests
{
    /// <summary>
    /// Redirects Console to a new StringWriter before the commands run, so the returned text holds
    /// only what these commands printed.
    /// </summary>
    private static string Run(params string[] commands)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        foreach (var command in commands)
        {
            Host.Command(command);
        }

        return output.ToString();
    }

    /// <summary>
    /// Port 0 lets the system pick an unused loopback port. The listener is stopped right away so
    /// that the server process can bind to that port.
    /// </summary>
    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private static GameObject Find(string name) => Host.objects.First(o => o.name == name);

    /// <summary>
    /// Uses the same formula as Host.Enter but without the final % 20, which gives the same result
    /// for the angles these tests reach. For example, angle 100 gives 260 / 18, which is sector 14.
    /// </summary>
    private static int Sector(float angle) => (int)((360 - (angle % 360)) % 360 / 18);

    [Fact]
    public void MenuButtonsLoadTheOracleAndTheOtherAppsPageAndQuit()
    {
        Host.Load(0);
        Run("click 540 700");
        Assert.Equal(1, Host.level);
        Host.Load(0);
        Run("click 540 1200");
        Assert.Equal(3, Host.level);
        Host.Load(0);
        Run("click 540 1600");
        // The click at y 1600 sets Application.quit. It is reset afterwards because the flag is
        // static and would otherwise stop Main's loop in a later run.
        Assert.True(Application.quit);
        Application.quit = false;
    }

    [Fact]
    public void SpaceSpinsTheWheelToAStopOnASymbolAndATouchThenSpinsAnew()
    {
        Host.Load(1);
        Run("space", "frames 10");
        Assert.False(Find("fire").active);
        // At 1/60 s a frame, 1100 frames is about 18 seconds, which is long enough for the spin to
        // end. Ten more frames with the angle unchanged then show that the wheel has stopped.
        Run("frames 1100");
        float angle = Find("rad").transform.eulerAngles.z;
        Assert.True(angle > 0);
        // The scheibe has turned by the same amount as the wheel, in the opposite direction.
        Assert.Equal(-angle, Find("scheibe").transform.eulerAngles.z);
        Run("frames 10");
        Assert.Equal(angle, Find("rad").transform.eulerAngles.z);
        Assert.True(Find("fire").active);
        Assert.Equal(Sector(angle).ToString(), click_rotate.symbol);
        Assert.Equal("symb_" + click_rotate.symbol, Find("symbol_cube").GetComponent<Renderer>().material.mainTexture.name);
        // A trigger hit from sector 2's object changes the cube's texture to that symbol. The two
        // extra frames let the scripts act on the hit.
        Run("hit 2 kontakt", "frames 2");
        Assert.Equal("symb_2", Find("symbol_cube").GetComponent<Renderer>().material.mainTexture.name);

        // The tap reloads scene 1, so the new wheel starts at angle 0.
        Assert.Contains("LoadLevel 1", Run("tap", "frames 1"));
        Assert.Equal("99", click_rotate.symbol);
        Assert.Equal(0, Find("rad").transform.eulerAngles.z);
        Run("click 1000 50");
        Assert.Equal(0, Host.level);
    }

    [Fact]
    public void TheBoxShowsTheAnswerOfScheibesSectorUnderThePointer()
    {
        Host.Load(1);
        Run("space", "frames 1100");
        // Host.Enter sends even sectors to JA and odd sectors to NEIN, because it uses sector % 2
        // over the two answers.
        string answer = Sector(Find("scheibe").transform.eulerAngles.z) % 2 == 0 ? "JA" : "NEIN";
        Assert.Equal(answer, GUI.drawn.Single(c => c.style == "entscheid").text);
    }

    [Fact]
    public void TheOtherAppsPageOpensTheStoreAndGoesBack()
    {
        Host.Load(3);
        // Run's output contains the address because OpenURL prints it through Debug.Log.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.drasario.planora", Run("click 540 700"));
        Run("click 540 1600");
        Assert.Equal(0, Host.level);
    }

    [Fact]
    public void SpinnersSlowToAStopAndRollTurnsALittle()
    {
        Host.Load(4);
        Run("space", "frames 1100");
        var spinner = Find("a");
        var disc = Find("scheine_dreh");
        Assert.True(spinner.transform.eulerAngles.y < 0 && spinner.GetComponent<a>().h <= 0);
        Assert.True(disc.transform.eulerAngles.z < 0 && disc.GetComponent<scheine_dreh>().h <= 0);
        Assert.True(Find("roll").transform.eulerAngles.z is > 0 and <= 1f / 60);
    }

    [Fact]
    public void OnlyAZahlHittingKontaktJoinsTheRowAndRemovesBoth()
    {
        Host.Load(4);
        Run("hit kontakt roll");
        Assert.Equal(String.Empty, Find("reihe").GetComponent<GUIText>().text);
        // Scene 4 has a, scheine_dreh, roll, kontakt, reihe and the three numbers, which is 8
        // objects. The count still being 8 shows that a hit by roll destroyed nothing.
        Assert.Equal(8, Host.objects.Count);
        Run("hit kontakt 2");
        Assert.Equal("-2", Find("reihe").GetComponent<GUIText>().text);
        // Both objects are marked destroyed during the frame and are removed by Frame after OnGUI.
        Assert.DoesNotContain(Host.objects, o => o.name == "kontakt" || o.name == "2");
    }

    [Fact]
    public void SendenSendsTheRecommendationToTheServerAndReturnsToTheMenu()
    {
        int port = FreePort();
        var start = new ProcessStartInfo("dotnet", $"{AppContext.BaseDirectory}taf_server.dll {port}") { RedirectStandardOutput = true };
        using var server = Process.Start(start);
        try
        {
            // Reading the first line blocks until the server has started listening, so the test
            // does not send before the server is ready.
            Assert.Equal("listening on port " + port, server.StandardOutput.ReadLine());
            taf_mail.taf_url = $"http://127.0.0.1:{port}/fo/taf_ioo.php?";
            Host.Load(2);
            Run("type 10 200 Anna Lena", "type 10 400 anna@example.org", "click 540 1100");
            // The expected line holds the address twice, as name_an and as mail_to, and the name
            // typed at y 200 as name_von.
            Assert.Equal("recommendation: name_an=anna@example.org name_von=Anna Lena mail_to=anna@example.org", server.StandardOutput.ReadLine());
            Assert.Equal(0, Host.level);
        }
        finally
        {
            // The server loops forever, so it is killed in finally, including when an assertion
            // fails.
            server.Kill();
        }
    }

    [Fact]
    public void SendenWithAnEmptyAddressSendsNothingAndAFailedSendStaysOnTheForm()
    {
        taf_mail.taf_url = $"http://127.0.0.1:{FreePort()}/fo/taf_ioo.php?";
        Host.Load(2);
        // Empty output means that with no address typed, nothing was sent and nothing was printed.
        Assert.Equal(String.Empty, Run("click 540 1100"));
        Assert.Contains("There was an error to send a mail: ", Run("type 10 400 anna@example.org", "click 540 1100"));
        // The send to the unused port fails, and the scene stays at level 2.
        Assert.Equal(2, Host.level);
        Run("click 540 1200");
        Assert.Equal(0, Host.level);
    }
}
