// The host's scenes: the content of each scene by name, as the scene files would hold it.
// Art is a blank placeholder: empty textures, sprites and materials, one second of silence a clip.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Art objects made during the current scene build, stored by name so that repeated requests
    /// for one name share one object. Art and Clip both store here.
    /// </summary>
    private static readonly Dictionary<string, UnityEngine.Object> art = new Dictionary<string, UnityEngine.Object>();

    /// <summary>
    /// Called by the scene loader once the new scene is set as the one being built, so every object
    /// made here belongs to that scene. A name not listed below builds nothing and leaves the scene
    /// empty.
    /// </summary>
    public static void Build(string name)
    {
        // Emptied on each build, so no art object is shared between two scene loads.
        art.Clear();
        switch (name)
        {
            case "intro": Intro(); break;
            // Both names build the same language chooser.
            case "float": case "lic": Language(); break;
            case "menu": Menu(); break;
            case "Out": Out(); break;
            case "general": General(); break;
        }
    }

    // ---- helpers ----

    private static GameObject Obj(string name, Transform parent, params Type[] components)
    {
        // The object starts as a root of the scene being built; SetParent then moves it from the
        // roots into the parent's children.
        GameObject go = new GameObject(name, components);
        if (parent != null)
            go.transform.SetParent(parent);
        return go;
    }

    private static GameObject Ui(string name, Transform parent, params Type[] components)
    {
        // RectTransform goes first so the object gets it as its transform; the rest are copied
        // after it, so (Text) becomes (RectTransform, Text).
        Type[] all = new Type[components.Length + 1];
        all[0] = typeof(RectTransform);
        components.CopyTo(all, 1);
        return Obj(name, parent, all);
    }

    /// <summary>
    /// Deactivates the object and hands it back so it can wrap a creation call. Children of an
    /// inactive object are skipped by GameObject.Find and by the frame loop.
    /// </summary>
    private static GameObject Off(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    private static Text Txt(string name, Transform parent, string text = "")
    {
        Text t = Ui(name, parent, typeof(Text)).GetComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// With no textName the button gets no child, and GetComponentInChild on it would throw.
    /// </summary>
    private static Button Btn(string name, Transform parent, string textName = null, string text = "")
    {
        Button b = Ui(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
        if (textName != null)
            Txt(textName, b.transform, text);
        return b;
    }

    private static Image Img(string name, Transform parent, float alpha = 1f)
    {
        Image i = Ui(name, parent, typeof(Image)).GetComponent<Image>();
        // The colour is always white and only alpha varies: 0 makes the image fully transparent.
        i.color = new Color(1, 1, 1, alpha);
        return i;
    }

    private static Toggle Tgl(string name, Transform parent, string textName, string text)
    {
        Toggle t = Ui(name, parent, typeof(Toggle)).GetComponent<Toggle>();
        Txt(textName, t.transform, text);
        return t;
    }

    /// <summary>
    /// Returns the cached object of that name, or creates one named after it. If the name is
    /// already cached as another type, the cast throws InvalidCastException.
    /// </summary>
    private static T Art<T>(string name) where T : UnityEngine.Object, new()
    {
        if (!art.TryGetValue(name, out UnityEngine.Object found))
            art[name] = found = new T { name = name };
        return (T)found;
    }

    /// <summary>
    /// Uses the same cache as Art, so one name yields one clip per build. The clip lasts 44100 /
    /// 44100 = 1 second, which is how long an AudioSource playing it reports isPlaying.
    /// </summary>
    private static AudioClip Clip(string name)
    {
        if (!art.TryGetValue(name, out UnityEngine.Object found))
            art[name] = found = AudioClip.Create(name, 44100, 1, 44100, false);
        return (AudioClip)found;
    }

    /// <summary>
    /// Adds a new AudioSource on every call, even if the object already has one; the clip is set
    /// only when a name is given.
    /// </summary>
    private static AudioSource Audio(GameObject go, string clip = null)
    {
        AudioSource a = go.AddComponent<AudioSource>();
        if (clip != null)
            a.clip = Clip(clip);
        return a;
    }

    // ---- intro, language choice, Out ----

    private static void Intro()
    {
        GameObject canvas = Ui("intro", null, typeof(Canvas));
        Img("background", canvas.transform);
        // The logo starts fully transparent.
        Img("logo", canvas.transform, 0f);
        canvas.AddComponent<intro>();
    }

    private static void Language()
    {
        GameObject canvas = Ui("translation", null, typeof(Canvas));
        // The fields are filled right after AddComponent, which is in time because Start runs only
        // on the first frame after the build.
        translation t = canvas.AddComponent<translation>();
        t.eng = Btn("eng", canvas.transform, "eng_text", "English");
        t.rus = Btn("rus", canvas.transform, "rus_text", "Русский");
        t.ok = Btn("ok", canvas.transform, "ok_text", "OK");
    }

    private static void Out()
    {
        GameObject canvas = Ui("out_menu", null, typeof(Canvas));
        out_menu o = canvas.AddComponent<out_menu>();
        o.unloadingText = Txt("unloadingText", canvas.transform, "выгрузка...");
        canvas.AddComponent<out_translation>();
    }

    // ---- main menu ----

    private static void Menu()
    {
        // The menu canvas carries its own AudioSource, and its clip is the build's shared
        // menu_click clip.
        GameObject canvas = Ui("menu", null, typeof(Canvas), typeof(AudioSource));
        canvas.GetComponent<AudioSource>().clip = Clip("menu_click");
        Transform c = canvas.transform;
        menu m = canvas.AddComponent<menu>();

        Img("menu_background", c);
        Img("title", c);

        // Transparent parent of the quality slider, the ok/cancel pair and the new-game
        // confirmation. All three start inactive, so at first only this empty image is live.
        Image settingsBg = Img("settings_background", c, 0f);
        Transform sb = settingsBg.transform;
        Slider quality = Off(Ui("quality", sb, typeof(Slider))).GetComponent<Slider>();
        // With the default minValue of 0 the slider spans 0 to 3: it starts at 0, and setting 5
        // stores 3.
        quality.maxValue = 3;
        Transform q = quality.transform;
        Img("slider_background", q);
        Img("slider_fill", q);
        Img("slider_handle", q);
        m.qual1 = Txt("qual1", q, "Быстрая");
        m.qual2 = Txt("qual2", q, "Средняя");
        m.qual3 = Txt("qual3", q, "Хорошая");
        m.qual4 = Txt("qual4", q, "Максимальная");
        m.qualText = Txt("qualText", q, "Качество графики");
        m.checkbox = Tgl("checkbox", q, "checkboxText", "Упрощенное освещение (требуется перезапуск)");
        // The toggle's label Text is its only child, so GetComponentInChild returns it.
        m.checkboxText = m.checkbox.GetComponentInChild();
        m.glassCheck = Tgl("glassCheck", q, "reflCheckText", "Зеркала (только станция)");
        m.reflCheckText = m.glassCheck.GetComponentInChild();
        GameObject okCancel = Off(Ui("ok_cancel", sb));
        // A button made with a textName has its label as child 0, which is what
        // GetComponentInChild reads.
        m.okButtonText = Btn("ok", okCancel.transform, "okButtonText", "ок").GetComponentInChild();
        m.cancelBtnText = Btn("cancel", okCancel.transform, "cancelBtnText", "отмена").GetComponentInChild();
        GameObject confirm = Off(Ui("new_game_confirmation", sb));
        m.wantToStartTxt = Txt("wantToStartTxt", confirm.transform, "Вы уверены, что хотите начать новую игру?");

        Transform panel = Ui("menu_panel", c).transform;
        m.newGameButtonTxt = Btn("new_game", panel, "newGameButtonTxt", "Новая игра").GetComponentInChild();
        Button cont = Btn("continue", panel, "contButtonTxt", "Продолжить");
        cont.interactable = false;
        m.contButtonTxt = cont.GetComponentInChild();
        m.settingsButtonTxt = Btn("settings", panel, "settingsButtonTxt", "Настройки").GetComponentInChild();
        m.aboutButtonTxt = Btn("about", panel, "aboutButtonTxt", "Об игре").GetComponentInChild();
        m.exitButtonTxt = Btn("quit", panel, "exitButtonTxt", "Выход").GetComponentInChild();

        m.chgLang = Btn("chgLang", c, "changeLangBtn", "Сменить язык");
        m.changeLangBtn = m.chgLang.GetComponentInChild();

        Image loading = Img("loading_screen", c, 0f);
        // The loading screen is both transparent and inactive; its bar and progress text are
        // inactive in the hierarchy along with it.
        Off(loading.gameObject);
        // The bar's rect then reports a width of 800 and a height of 11.85.
        Img("progress_bar", loading.transform).GetComponent<RectTransform>().sizeDelta = new Vector2(800, 11.85f);
        m.progressTextTranslate = Txt("progressTextTranslate", loading.transform, "Подготовка...");

        // Off returns the GameObject, so aboutBg holds the object rather than the Image. It starts
        // inactive, and its text and close button with it.
        m.aboutBg = Off(Img("aboutBg", c).gameObject);
        m.aboutTxt = Txt("aboutTxt", m.aboutBg.transform, "Симулятор метро.");
        m.exitFromAbout = Btn("exitFromAbout", m.aboutBg.transform, "closeAboutButtonTxt", "закрыть");
        m.closeAboutButtonTxt = m.exitFromAbout.GetComponentInChild();
    }
}

public static class HostExtensions
{
    // The Text on the first child of a control.
    public static Text GetComponentInChild(this Component c)
    {
        // Reads child 0 only: throws when the object has no children, and returns null when the
        // first child has no Text.
        return c.transform.GetChild(0).GetComponent<Text>();
    }
}
