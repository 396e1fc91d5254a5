/*
 * Runs the game without a display from commands on standard input. Main creates a Session, which
 * boots the engine on a data path, registers the scenes built in code and loads the first one,
 * then prints a text snapshot of the screen. Each non-blank line is echoed and passed to Execute,
 * which turns it into frames to run or into a button press made through reflection. A snapshot
 * from Screen follows every accepted line, while rejected lines print only their message, and Quit
 * runs once input ends.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// Does the engine's part: loads the scenes, runs the frame loop on the commands read, and
    /// prints what the screen would show after each.
    /// </summary>
    public sealed class Session
    {
        public Session(string dataPath)
        {
            // Booting comes first and registering the scene builders second, so both are done
            // before LoadFirstScene runs.
            Engine.Boot(dataPath);
            Scenes.Register();
            Engine.LoadFirstScene();
        }

        public void Wait(float seconds)
        {
            // Seconds become frames at 60 per second, rounded to the nearest: wait 1.5 runs 90
            // frames, wait 0.01 runs round(0.6) = 1, and wait 0.005 gives round(0.3) = 0, so no
            // frame runs at all.
            for (int frames = (int)Math.Round(seconds * 60); frames > 0; frames--)
            {
                Engine.Frame();
            }
        }

        /// <summary>
        /// A tap is a single frame with true passed to Engine.Frame, where Wait and Click pass
        /// nothing.
        /// </summary>
        public void Tap() => Engine.Frame(true);

        /// <summary>Presses the button on the screen wired to Type.method, then runs one frame.</summary>
        public bool Click(string target, string text = "")
        {
            // Buttons are matched on Label, which is the target's type name, a dot and the method,
            // e.g. ButtonMain.startGame; when several share a label, the first one found is
            // pressed.
            Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.Label == target);
            if (button == null)
            {
                Console.WriteLine("no button for " + target + " on the screen");
                return false;
            }
            // The method is looked up by name on the target's runtime type. One that takes a
            // single parameter receives the click's text, which is empty when none was typed; any
            // other is invoked with no arguments.
            MethodInfo method = button.target.GetType().GetMethod(button.method);
            try
            {
                method.Invoke(button.target, method.GetParameters().Length == 1 ? new object[] { text } : null);
            }
            catch (TargetInvocationException e)
            {
                // Reflection wraps whatever the handler throws, so the inner exception goes to the
                // engine's log, and the click still runs its frame and reports success.
                Engine.LogException(e.InnerException);
            }
            Engine.Frame();
            return true;
        }

        /// <summary>Runs one input line; false when it can't be read or its button is not on the screen.</summary>
        public bool Execute(string line)
        {
            // At most three words are split off, so in click Type.method some text the third word
            // keeps its inner spaces, and runs of spaces between words are dropped.
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            // wait takes exactly one non-negative number in invariant format: wait 2 is read, but
            // wait -1 or wait 1,5 fall through to the can't-read branch.
            if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0)
            {
                Wait(seconds);
            }
            else if (words.Length == 1 && words[0] == "tap")
            {
                Tap();
            }
            else if (words.Length >= 2 && words[0] == "click" && words[1].Contains('.'))
            {
                // Only the dot in the second word is checked here; whether any button carries that
                // label is left to Click.
                return Click(words[1], words.Length == 3 ? words[2] : "");
            }
            else
            {
                Console.WriteLine("can't read: " + line);
                return false;
            }
            return true;
        }

        public void Quit() => Engine.Quit();

        public static string Screen()
        {
            var lines = new System.Collections.Generic.List<string>
            {
                string.Format(CultureInfo.InvariantCulture, "[{0} t={1:0.00}s]", SceneManager.GetActiveScene().name, Time.time)
            };
            // UI Text is listed only when enabled and non-empty, with newlines turned into spaces;
            // TextMesh text is added unfiltered.
            var texts = UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.text != "")
                .Select(t => t.name + ": " + t.text.Replace("\n", " "))
                .Concat(UnityEngine.Object.FindObjectsOfType<TextMesh>().Select(t => t.name + ": " + t.text));
            lines.Add("texts: " + string.Join(" | ", texts));
            var images = UnityEngine.Object.FindObjectsOfType<Image>().Where(i => i.enabled)
                .Select(i => i.name + " " + i.color + (i.sprite != null ? " " + i.sprite.name : ""));
            lines.Add("images: " + string.Join(" | ", images));
            GameObject canvas = GameObject.FindGameObjectsWithTag("Untagged").FirstOrDefault(o => o.name == "Canvas");
            if (canvas != null)
            {
                // A panel is a direct child of the Canvas that is active in the hierarchy and has
                // at least one child that is itself active. With Scenes' objects at load only
                // MainMenu passes, because the others start inactive or have no children.
                var panels = Enumerable.Range(0, canvas.transform.childCount).Select(i => canvas.transform.GetChild(i).gameObject)
                    .Where(o => o.activeInHierarchy && Enumerable.Range(0, o.transform.childCount).Any(i => o.transform.GetChild(i).gameObject.activeSelf))
                    .Select(o => o.name);
                lines.Add("panels: " + string.Join(", ", panels));
                // Distinct drops repeated labels such as ButtonMain.showLeaderboard, which both
                // the main menu and the end screen carry.
                lines.Add("buttons: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Button>().Select(b => b.Label).Distinct()));
            }
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player != null)
            {
                lines.Add("player: " + Describe(player));
            }
            Camera camera = Camera.main;
            if (camera != null)
            {
                // The view's world rectangle comes from the screen's corners. A collider counts as
                // in view when, on each axis, its centre is nearer the view's centre than half the
                // view size plus half its box size. For example, with a view from x 0 to 13 and a
                // 1-wide box at x 13.4, |13.4 - 6.5| = 6.9 < (13 + 1) / 2 = 7, so the box is
                // listed.
                Vector3 low = camera.ScreenToWorldPoint(new Vector3(0, 0, 0)), high = camera.ScreenToWorldPoint(new Vector3(camera.pixelWidth, camera.pixelHeight, 0));
                var seen = UnityEngine.Object.FindObjectsOfType<Collider2D>().Where(c => c.gameObject != player && c.enabled
                    && Math.Abs(c.transform.position.x - (low.x + high.x) / 2) < (high.x - low.x + c.size.x) / 2
                    && Math.Abs(c.transform.position.y - (low.y + high.y) / 2) < (high.y - low.y + c.size.y) / 2);
                lines.Add("in view:" + string.Concat(seen.Select(c => "\n  " + Describe(c.gameObject))));
            }
            string[] sounds = Engine.TakeSounds();
            if (sounds.Length > 0)
            {
                lines.Add("sounds" + (AudioListener.volume == 0 ? " (muted): " : ": ") + string.Join(", ", sounds));
            }
            return string.Join("\n", lines);
        }

        /// <summary>
        /// Names the object as parent/name, then adds its tag unless Untagged, its world position,
        /// its renderer's material colour and, for a sprite renderer with a sprite, the sprite's
        /// name.
        /// </summary>
        static string Describe(GameObject obj)
        {
            Transform parent = obj.transform.parent;
            string name = (parent != null ? parent.gameObject.name + "/" : "") + obj.name;
            var renderer = obj.GetComponent<Renderer>();
            return name + (obj.tag != "Untagged" ? " [" + obj.tag + "]" : "") + " " + obj.transform.position
                + (renderer != null ? " " + renderer.material.color : "") + (renderer is SpriteRenderer { sprite: not null } sprite ? " " + sprite.sprite.name : "");
        }
    }

    public static class Program
    {
        /// <summary>Reads commands from standard input: wait S, tap, click Type.method [text].</summary>
        public static void Main(string[] args)
        {
            var session = new Session(args.Length > 0 ? args[0] : ".save");
            Console.WriteLine(Session.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "")
                {
                    continue;
                }
                Console.WriteLine("> " + line.Trim());
                // A snapshot is printed only after lines that Execute accepts.
                if (session.Execute(line))
                {
                    Console.WriteLine(Session.Screen());
                }
            }
            session.Quit();
        }
    }
}
