using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace WagonAdventure.Tests
{
    public class SceneTests : IDisposable
    {
        private const BindingFlags HIDDEN = BindingFlags.NonPublic | BindingFlags.Instance;
        private const int TICKS = 300;
        private readonly SaveState saved = Play.Game.SaveState;

        /// <summary>
        /// Each scene plays on its own settings, so unlocks it reaches stay out of the other
        /// tests; CRT and blur are off (an option the player has too), as their passes cost
        /// some 15 ms a frame here.
        /// </summary>
        public SceneTests()
        {
            SaveState state = new SaveState();
            state.Sanitize();
            state.CRTEffect = false;
            state.MotionBlur = false;
            Play.Game.SaveState = state;
        }

        public void Dispose()
        {
            Play.Game.SaveState = saved;
        }

        /// <summary>
        /// Every action scene of the game but the two debug scenes the PC build never reaches.
        /// </summary>
        public static IEnumerable<object[]> ActionScenes()
        {
            return typeof(ActionScene).Assembly.GetTypes()
                .Where(t => typeof(ActionScene).IsAssignableFrom(t) && !t.IsAbstract)
                .Where(t => t != typeof(TestOnFootScene) && t != typeof(TestWagonScene))
                .OrderBy(t => t.Name)
                .Select(t => new object[] { t.Name });
        }

        [Theory]
        [MemberData(nameof(ActionScenes))]
        public void EachSceneRunsWithPlayAndFollowsOnWithoutAnErrorScreen(string name)
        {
            Game game = Play.Game;
            // A fixed seed, so each scene plays the same way on every run.
            typeof(Game).GetField("random", HIDDEN).SetValue(game, new Random(1));
            Play.Show(Build(typeof(ActionScene).Assembly.GetType("WagonAdventure." + name), game));

            string last = name;
            for (int tick = 0; ; tick++)
            {
                Scene scene = Play.Scene;
                if (scene is ErrorScreen)
                    Assert.Fail(last + " failed: " + typeof(ErrorScreen).GetField("message", HIDDEN).GetValue(scene));
                last = scene.GetType().Name;

                if (tick == TICKS)
                    break;
                else if (scene is MessageScreen)
                    Play.Show((Scene)typeof(MessageScreen).GetField("next", HIDDEN).GetValue(scene));
                else if (scene is ActionScene)
                    Play.Step(Hold(tick));
                else if (scene is TradeMenuScreen || scene is DecisionScreen)
                    Play.Step(tick % 2 == 0 ? new[] { Keys.Enter } : new Keys[0]);
                else
                    break;  // out of action play: game over, unlock or save screens
            }
        }

        /// <summary>
        /// Walks round a square, aiming ahead, firing on and off.
        /// </summary>
        private static Keys[] Hold(int tick)
        {
            Keys[] move = { Keys.D, Keys.S, Keys.A, Keys.W };
            Keys[] aim = { Keys.Right, Keys.Down, Keys.Left, Keys.Up };
            int side = tick / 30 % 4;
            return tick % 4 < 2 ? new[] { move[side], aim[side], Keys.Space } : new[] { move[side], aim[side] };
        }

        /// <summary>
        /// The scene from its shortest constructor, given what the game gives it: a random party
        /// and its members, the party's weapon, trader prices, a plains backdrop and a next scene.
        /// </summary>
        private static Scene Build(Type type, Game game)
        {
            EmigrantParty party = EmigrantParty.Random(game);
            int member = 0;
            FurTraderPrices prices = new FurTraderPrices
            {
                MeanHealthPrice = 20, HealthPriceNoise = 10, MeanWeaponPrice = 20, WeaponPriceNoise = 10,
                MeanWeaponUpgradePrice = 20, WeaponUpgradeNoise = 10, MeanWagonUpgradePrice = 20, WagonUpgradeNoise = 10,
            };
            Func<Scene> next = () => new GoodDayPlainsScene(game, party);
            Func<PartyMember, Scene> wheel = p => new MessageScreen(game, "The next wheel.", next());

            ConstructorInfo constructor = type.GetConstructors().OrderBy(c => c.GetParameters().Length).First();
            object[] args = constructor.GetParameters().Select(p => p.ParameterType).Select(t =>
                t == typeof(Game) ? game :
                t == typeof(EmigrantParty) ? party :
                t == typeof(PartyMember) ? party.PartyMembers[member++] :
                t == typeof(Weapon) ? party.Weapon :
                t == typeof(FurTraderPrices) ? prices :
                t == typeof(Func<ActionScene, Backdrop>) ? (Func<ActionScene, Backdrop>)(s => new PlainsBackdrop(s)) :
                t == typeof(Func<Scene>) ? next :
                t == typeof(List<Func<PartyMember, Scene>>) ? new List<Func<PartyMember, Scene>> { wheel, wheel } :
                t == typeof(bool) ? false :
                t == typeof(int) ? (object)0 :
                throw new ArgumentException(type.Name + " takes a " + t.Name)).ToArray();
            return (Scene)constructor.Invoke(args);
        }
    }
}
