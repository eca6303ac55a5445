using System.Collections.Concurrent;
using System.Diagnostics;
using Audio.Midi.Shared;
using Crosstales.FB;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.LowLevel;
using UnityEngine.UIElements;

namespace TuneHost;

/// <summary>The engine's part: loads the scene, runs frames and hands on the commands read from the input, one a
/// line, printing the screen after each (see README). After a command it runs frames until the screen has stood
/// still for <see cref="Quiet"/> frames, 2 ms apart when not paced (so work on other threads can land): at most a
/// second of frames, or ten at the start, so a screen that keeps changing (a play session) gets a second a command.</summary>
public class Session(TextWriter output, bool paced)
{
    private const int Quiet = 15;
    private static readonly InputDevice Mouse = new("Mouse"), Keyboard = new("Keyboard"), Midi = new("MIDI");
    private readonly Stopwatch _clock = Stopwatch.StartNew();
    private double _nextFrame;

    public static void Main()
    {
        Application.productName = "Tune";
        Run(Console.In, Console.Out, paced: !Console.IsInputRedirected);
    }

    /// <summary>Runs the app until `quit` or the end of the input. Paced, frames follow Application.targetFrameRate
    /// in real time and go on while no input comes; else they run as fast as they can, each a frame's time long.</summary>
    public static void Run(TextReader input, TextWriter output, bool paced = false)
    {
        var session = new Session(output, paced);
        MainScene.Load();
        session.Settle(Fps * 10);
        session.Print("start");
        var lines = new BlockingCollection<string>();
        if (paced) new Thread(() => { while (input.ReadLine() is { } l) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
        string line;
        while (true)
        {
            if (!paced) line = input.ReadLine();
            else while (!lines.TryTake(out line, 0) && !lines.IsCompleted) session.Frame();
            if (line == null || !session.Handle(line.Trim())) break;
        }
        if (line == null) session.Handle("quit");
    }

    private static int Fps => Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;

    private void Frame()
    {
        if (paced)
        {
            var wait = _nextFrame - _clock.Elapsed.TotalMilliseconds;
            if (wait > 0) Thread.Sleep(TimeSpan.FromMilliseconds(wait));
            _nextFrame = Math.Max(_nextFrame, _clock.Elapsed.TotalMilliseconds - 1000.0 / Fps) + 1000.0 / Fps;
        }
        else Time.captureDeltaTime = 1f / Fps;
        PlayerLoop.RunFrame();
    }

    private void Settle(int max)
    {
        var last = UIHost.Render();
        for (int i = 0, same = 0; i < max && same < Quiet; i++)
        {
            // Frames of a still screen are spaced out, so work on other threads can land before it counts as settled.
            if (same > 0 && !paced) Thread.Sleep(2);
            Frame();
            var now = UIHost.Render();
            if (now == last) same++;
            else (last, same) = (now, 0);
        }
    }

    private void Print(string command)
    {
        output.WriteLine($"> {command}");
        output.Write(UIHost.Render());
        output.Flush();
    }

    /// <summary>Hands on one command; false once the app has quit.</summary>
    public bool Handle(string line)
    {
        if (line.Length == 0 || line.StartsWith('#')) return true;
        var word = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        var rest = word.Length > 1 ? word[1].Trim() : "";
        var args = rest.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        var settle = true;
        try
        {
            switch (word[0])
            {
                case "click": UIHost.Click(rest); InputSystem.QueueEvent(new InputEventPtr(Mouse)); break;
                case "type": UIHost.Type(args[0], args.Length > 1 ? args[1] : ""); InputSystem.QueueEvent(new InputEventPtr(Keyboard)); break;
                case "select": UIHost.Select(args[0], args.Length > 1 ? args[1] : ""); InputSystem.QueueEvent(new InputEventPtr(Mouse)); break;
                case "note":
                    var n = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(int.Parse).ToArray();
                    if (args[0] == "on") MidiINDeviceSTANDALONE.NoteOn(n[0], n.Length > 1 ? n[1] : 64);
                    else if (args[0] == "off") MidiINDeviceSTANDALONE.NoteOff(n[0], n.Length > 1 ? n[1] : 0);
                    else throw new ArgumentException("note on|off PITCH [VELOCITY]");
                    InputSystem.QueueEvent(new InputEventPtr(Midi));
                    break;
                case "link": MainScene.Installer.OnDeepLink(rest); break;
                case "file": FileBrowser.NextPick = Path.GetFullPath(rest); break;
                case "focus": PlayerLoop.SendFocus(rest == "on"); break;
                case "frames":
                    for (var i = int.Parse(rest); i > 0; i--) Frame();
                    settle = false;
                    break;
                case "show": settle = false; break;
                case "quit":
                    Application.Quit();
                    output.WriteLine("> quit");
                    output.Flush();
                    return false;
                default: throw new ArgumentException($"unknown command '{word[0]}'");
            }
        }
        catch (Exception e) when (e is ArgumentException or InvalidOperationException or FormatException or IndexOutOfRangeException)
        {
            output.WriteLine($"! {e.Message}");
        }
        if (settle) Settle(Fps);
        Print(line);
        return true;
    }
}
