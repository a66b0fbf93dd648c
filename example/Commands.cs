// The host's typed commands: wait, click, press, release, slide and show.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Interprets one text command at a time against the running scene and writes results or errors to
/// the given writer. Run splits the verb from its argument and resolves target objects by name
/// through Find. Click, press, release and slide act on UI components directly. Wait advances
/// frames itself until its time is used up. Show walks every loaded scene's hierarchy depth-first
/// and prints one line per recognized component.
/// </summary>
public static class Commands
{
    /// <summary>
    /// The line is trimmed and then split once at the first space, so "slide sliderObj 0.25" gives
    /// the verb "slide" and the argument "sliderObj 0.25". A blank line yields the empty verb,
    /// which the "" case ignores.
    /// </summary>
    public static void Run(string line, TextWriter output)
    {
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "wait":
                // Invariant culture makes "0.5" mean half a second whatever the machine's locale.
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                {
                    output.WriteLine("usage: wait S");
                    break;
                }
                // Converts seconds into whole frames at the current frame time: 0.5 s at a
                // deltaTime of 0.02 rounds to 25 frames. A negative or very short duration gives
                // zero or fewer frames, and the loop then does nothing. The loop also stops early
                // once a quit is requested.
                int frames = (int)Math.Round(seconds / Time.deltaTime);
                for (int i = 0; i < frames && !Application.quitRequested; i++)
                    SceneManager.RunFrame();
                break;
            case "click":
                GameObject target = Find(arg, output);
                if (target == null)
                    break;
                Button button = target.GetComponent<Button>();
                Toggle toggle = target.GetComponent<Toggle>();
                // A Button wins over a Toggle on the same object. A non-interactable button only
                // reports itself. An object with neither component is left alone without any
                // output.
                if (button != null && button.interactable)
                    button.onClick.Invoke();
                else if (button != null)
                    output.WriteLine(arg + " is not interactable");
                else if (toggle != null)
                    toggle.isOn = !toggle.isOn;
                break;
            case "press":
            case "release":
                GameObject pointed = Find(arg, output);
                if (pointed == null)
                    break;
                // Each component that implements the matching pointer interface gets its own empty
                // PointerEventData, so one press can reach several handlers on the object.
                foreach (Component c in pointed.components)
                {
                    if (words[0] == "press" && c is IPointerDownHandler down)
                        down.OnPointerDown(new PointerEventData(null));
                    if (words[0] == "release" && c is IPointerUpHandler up)
                        up.OnPointerUp(new PointerEventData(null));
                }
                break;
            case "slide":
                string[] nameAndValue = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                // The name is resolved before the argument count is checked, so a missing object
                // is reported instead of the usage message.
                GameObject slid = Find(nameAndValue.Length > 0 ? nameAndValue[0] : "", output);
                if (slid == null)
                    break;
                if (nameAndValue.Length != 2 || !float.TryParse(nameAndValue[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
                    output.WriteLine("usage: slide NAME V");
                else if (slid.GetComponent<Slider>() == null)
                    output.WriteLine(nameAndValue[0] + " has no slider");
                else
                    slid.GetComponent<Slider>().value = value;
                break;
            case "show":
                Show(output);
                break;
            case "":
                break;
            default:
                output.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    private static GameObject Find(string name, TextWriter output)
    {
        GameObject found = GameObject.Find(name);
        if (found == null)
            output.WriteLine("no active object " + name);
        return found;
    }

    private static void Show(TextWriter output)
    {
        // Lists every loaded scene with its root hierarchies, then ends with the ambient light
        // colour on one line.
        foreach (Scene scene in SceneManager.loaded)
        {
            output.WriteLine("scene " + scene.name);
            foreach (GameObject root in scene.roots)
                Show(root, output);
        }
        output.WriteLine("ambient light " + RenderSettings.ambientLight);
    }

    private static void Show(GameObject go, TextWriter output)
    {
        // Returning on an inactive object skips its whole subtree, because children are only
        // visited further down.
        if (!go.activeSelf)
            return;
        // Lines follow the object's component order. Text and Light are listed only when enabled,
        // TextMesh always, Animator only with a non-null state and AudioSource only while playing.
        foreach (Component c in go.components)
        {
            if (c is Text text && text.enabled)
                output.WriteLine("text " + go.name + ": \"" + text.text + "\" " + text.color + (text.fontStyle == FontStyle.Bold ? " bold" : ""));
            if (c is TextMesh mesh)
                output.WriteLine("text " + go.name + ": \"" + mesh.text + "\"");
            if (c is Button button)
                output.WriteLine("button " + go.name + (button.interactable ? "" : " (not interactable)"));
            if (c is Toggle toggle)
                output.WriteLine("toggle " + go.name + (toggle.isOn ? " on" : " off"));
            // Slider and scrollbar values use invariant culture, so the output reads the same on
            // every locale.
            if (c is Slider slider)
                output.WriteLine("slider " + go.name + " " + slider.value.ToString(CultureInfo.InvariantCulture));
            if (c is Scrollbar scrollbar)
                output.WriteLine("scrollbar " + go.name + " " + scrollbar.value.ToString(CultureInfo.InvariantCulture));
            if (c is Light light && light.enabled)
                output.WriteLine("light " + go.name);
            if (c is Animator animator && animator.state != null)
                output.WriteLine("animator " + go.name + " " + animator.state);
            if (c is AudioSource audio && audio.isPlaying)
                output.WriteLine("playing " + go.name + " " + audio.playing.name);
        }
        foreach (Transform child in go.transform.children)
            Show(child.gameObject, output);
    }
}
