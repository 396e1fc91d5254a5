using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Start;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Each test starts the game as a fresh install, through the start's own session: the game's
    /// static fields back to their values at start, a fresh data folder, empty PlayerPrefs.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        static readonly List<(FieldInfo field, object value)> Statics = typeof(global::Player).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.DeclaringType.ContainsGenericParameters)
            .Select(f => (f, f.GetValue(null))).ToList();

        readonly TextWriter output = Console.Out, error = Console.Error;
        readonly StringWriter log = new StringWriter(), errors = new StringWriter();
        protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        protected Session Game;

        protected GameTest()
        {
            Console.SetOut(log);
            Console.SetError(errors);
            Boot();
        }

        void Boot()
        {
            Statics.ForEach(s => s.field.SetValue(null, s.value));
            Game = new Session(DataPath);
            UnityEngine.Random.InitState(7);
        }

        /// <summary>Quits the game and starts it again on the same saved data, as a new program run.</summary>
        protected void Restart()
        {
            Game.Quit();
            Boot();
        }

        public void Dispose()
        {
            Console.SetOut(output);
            Console.SetError(error);
            Directory.Delete(DataPath, true);
        }

        /// <summary>What the game printed so far.</summary>
        protected string Log => log.ToString();

        /// <summary>Runs typed input lines, as the start reads them; none may print an exception.</summary>
        protected void Run(params string[] lines)
        {
            foreach (string line in lines)
            {
                Assert.True(Game.Execute(line), line);
            }
            Assert.Equal("", errors.ToString());
        }

        /// <summary>From a fresh install: the splash, the main menu's play button, the tutorial tap.</summary>
        protected void StartRun() => Run("wait 3", "click ButtonMain.startGame", "click ButtonMain.Clickedtutorial");

        protected static GameObject PlayerObject => GameObject.FindGameObjectWithTag("Player");

        /// <summary>Flies on for the given game time, tapping whenever the player is below the height.</summary>
        protected void Fly(float seconds, float height = 1.5f)
        {
            float end = Time.time + seconds;
            while (Time.time < end && !MasterController.playerDied)
            {
                Run(PlayerObject.transform.position.y < height ? "tap" : "wait 0.05");
            }
        }

        /// <summary>Waits until the player dies, and returns the game time of the death.</summary>
        protected float WaitForDeath()
        {
            while (!MasterController.playerDied)
            {
                Run("wait 0.02");
            }
            return Time.time;
        }

        /// <summary>Moves the player onto the given object, then lets the loop make the contact.</summary>
        protected void Touch(GameObject obj)
        {
            PlayerObject.transform.position = obj.transform.position;
            Run("wait 0.05");
        }

        /// <summary>The active objects of the scene whose name starts so.</summary>
        protected static GameObject[] All(string name) => UnityEngine.Object.FindObjectsOfType<Transform>()
            .Select(t => t.gameObject).Where(o => o.name.StartsWith(name)).ToArray();

        protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

        protected static GameObject Named(string name) => All(name).FirstOrDefault(o => o.name == name);

        protected static Color32 ColorOf(GameObject obj) => obj.GetComponent<Renderer>().material.color;
    }
}
