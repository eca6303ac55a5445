using System.Reflection;
using Audio.Midi.VirtualKeyboard;
using Pages.Play;
using Pages.Play.Chordle;
using Pages.Play.Engraving;
using Pages.Play.InfiniteScroll;
using Pages.Play.Lessons;
using Pages.Play.Prompts;
using TMPro;
using UnityEngine;
using UnityEngine.UIElements;
using Zenject;

namespace Tune.Tests;

/// <summary>
/// The play page of the scene, under the PlayBehaviour's object: the endless-scroll visualization
/// with its UI on the same object and the music container (its renderer prefabs set as in the
/// editor: two container prefabs that spawn each other), the prompts, the hint keyboard and the
/// lesson runner; each bound for injection.
/// </summary>
public static class PlayPage
{
    public static void Build(GameObject play)
    {
        var viz = Bound<InfiniteScrollViz>("InfiniteScroll", play.transform);
        var ui = viz.gameObject.AddComponent<InfiniteScrollUI>();
        View(ui, "InfiniteScroll");
        viz.GetComponent<ZenjectBinding>().Components = [viz, ui];
        viz.MusicContainer = New("Music", viz.transform).AddComponent<InfiniteScrollContainer>();
        viz.BackgroundRenderer = New("Background", viz.transform).AddComponent<SpriteRenderer>();
        var (a, b) = (Container("MusicRenderer A"), Container("MusicRenderer B"));
        (a.containerPrefab, b.containerPrefab, viz.MusicContainer.containerPrefab) = (b, a, a);

        View(Bound<BeginPlayPrompt>("BeginPlay"), "BeginPlayPrompt").gameObject.SetActive(false);
        var chordle = View(Bound<ChordlePrompt>("Chordle"), "ChordlePrompt");
        Set(chordle, "questionNoteTemplate", ShellScene.View("ChordleQuestionNote"));
        Set(chordle, "answerRowTemplate", ShellScene.View("ChordleAnswerRow"));
        chordle.gameObject.SetActive(false);
        Bound<PlayNotesPrompt>("Hint");
        View(Bound<VirtualKeyboardUI>("Keyboard"), "VirtualKeyboard").gameObject.SetActive(false);
        Bound<LessonBehaviour>("Lesson");
    }

    private static GameObject New(string name, Transform parent = null)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent);
        return go;
    }

    private static T Bound<T>(string name, Transform parent = null) where T : Component
    {
        var component = New(name, parent).AddComponent<T>();
        component.gameObject.AddComponent<ZenjectBinding>().Components = [component];
        return component;
    }

    private static T View<T>(T ui, string view) where T : Component
    {
        ui.GetComponent<UIDocument>().visualTreeAsset = ShellScene.View(view);
        return ui;
    }

    private static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)!.SetValue(target, value);

    private static T Prefab<T>(string name) where T : Component
    {
        var go = New(name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    private static MusicRenderer Container(string name)
    {
        var mr = Prefab<MusicRenderer>(name);
        mr.glyphPrefab = Prefab<GlyphRenderer>("Glyph");
        mr.linePrefab = Prefab<EngravedLineRenderer>("Line");
        mr.timingPrefab = Prefab<LineRenderer>("Timing").gameObject.AddComponent<NoteTimingRenderer>();
        mr.pathPrefab = Prefab<EngravedPathRenderer>("Path");
        mr.textPrefab = Prefab<EngravedTextRenderer>("Text");
        mr.textPrefab.text = mr.textPrefab.gameObject.AddComponent<TMP_Text>();
        mr.extraNotePrefab = Prefab<ExtraNoteRenderer>("ExtraNote");
        mr.fadePrefab = Prefab<FadeRenderer>("Fade");
        Set(mr.fadePrefab, "_blockImage", New("Block", mr.fadePrefab.transform).AddComponent<SpriteRenderer>());
        return mr;
    }
}
