using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WagonAdventure.Tests
{
    /// <summary>
    /// The one running game of the test run, built as Program.Main builds it and driven tick by
    /// tick through its own Update and Draw, with the keyboard held as the test says.
    /// </summary>
    public static class Play
    {
        private const BindingFlags HIDDEN = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        private static readonly TimeSpan TICK = new TimeSpan(10000000 / Game.TICKS_PER_SECOND);
        private static readonly MethodInfo update = typeof(Microsoft.Xna.Framework.Game).GetMethod("Update", HIDDEN);
        private static readonly MethodInfo draw = typeof(Microsoft.Xna.Framework.Game).GetMethod("Draw", HIDDEN);
        private static readonly FieldInfo keyboard = typeof(Keyboard).GetField("_keys", HIDDEN);
        private static readonly FieldInfo currentScene = typeof(Game).GetField("currentScene", HIDDEN);
        private static readonly FieldInfo shouldExit = typeof(Microsoft.Xna.Framework.Game).GetField("_shouldExit", HIDDEN);
        private static Game game;

        /// <summary>
        /// Where the storage stand-in keeps save.xml for this run.
        /// </summary>
        public static readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "wagon-tests-" + Environment.ProcessId);

        public static Game Game
        {
            get
            {
                if (game == null)
                {
                    Environment.SetEnvironmentVariable("XDG_DATA_HOME", SaveFolder);
                    Directory.SetCurrentDirectory(AppContext.BaseDirectory);
                    SaveState state = new SaveState();
                    state.Sanitize();
                    game = new Game(state);
                    game.RunOneFrame();
                    // Told apart from the window of a game that a test starts as a program.
                    game.Window.Title = "WagonAdventure.Tests";
                }
                return game;
            }
        }

        /// <summary>
        /// The scene the game runs (inside shuffle mode, the scene shuffle mode runs).
        /// </summary>
        public static Scene Scene
        {
            get { return Game.CurrentScene; }
        }

        /// <summary>
        /// The game's own current scene, shuffle mode itself included.
        /// </summary>
        public static Scene Top
        {
            get { return (Scene)currentScene.GetValue(Game); }
        }

        /// <summary>
        /// Whether the game has been told to exit (it does at its next frame, which the tests
        /// never run).
        /// </summary>
        public static bool Exiting
        {
            get { return (bool)shouldExit.GetValue(Game); }
            set { shouldExit.SetValue(Game, value); }
        }

        /// <summary>
        /// Switches the game to the scene as a scene's SwitchTo does, and runs one tick.
        /// </summary>
        public static void Show(Scene scene)
        {
            Top.SwitchTo = scene;
            Step();
        }

        /// <summary>
        /// One tick of the game with these keys held, then one frame drawn.
        /// </summary>
        public static void Step(params Keys[] held)
        {
            List<Keys> keys = (List<Keys>)keyboard.GetValue(null);
            keys.Clear();
            keys.AddRange(held);
            GameTime time = new GameTime(TimeSpan.Zero, TICK);
            update.Invoke(Game, new object[] { time });
            draw.Invoke(Game, new object[] { time });
        }

        /// <summary>
        /// Presses and lets go of the keys.
        /// </summary>
        public static void Press(params Keys[] keys)
        {
            Step(keys);
            Step();
        }

        /// <summary>
        /// Steps with the keys held until the condition holds; false if it never did.
        /// </summary>
        public static bool Until(Func<Scene, bool> done, int maxTicks, params Keys[] held)
        {
            for (int i = 0; i < maxTicks; i++)
            {
                if (done(Scene))
                    return true;
                Step(held);
            }
            return done(Scene);
        }

        /// <summary>
        /// Steps with no input until the game shows a scene of type T, and returns it.
        /// </summary>
        public static T Reach<T>(int maxTicks = 600) where T : Scene
        {
            Assert.True(Until(s => s is T, maxTicks), "never reached " + typeof(T).Name + ", stuck at " + Scene.GetType().Name);
            return (T)Scene;
        }

        /// <summary>
        /// Moves a vertical menu's cursor down that many times and presses Enter.
        /// </summary>
        public static void Choose(int downs)
        {
            for (int i = 0; i < downs; i++)
                Press(Keys.Down);
            Press(Keys.Enter);
        }
    }
}
