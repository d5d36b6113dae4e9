/*
 * Runs a short camp-fire rest between journey stages and lets subclasses choose the backdrop and
 * the next scene. On construction it rolls GOOD_DAY_P: on a miss it calls SwitchScenes at once,
 * and on a hit it advances the day and shows a meal or camp-fire message before this scene. Each
 * frame, Update counts down and heals the party with a sound at every PERIOD mark. CheckForWin
 * calls SwitchScenes once the count runs out. The wagon, fire and up to three resting figures are
 * built in both cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public abstract class GoodDayScene : ActionScene
    {
        public const double GOOD_DAY_P = 0.20;
        /// <summary>
        /// Used when exactly one member is alive; it holds only meal lines and none of the group or
        /// * lines.
        /// </summary>
        public static readonly string[] GOOD_DAY_SINGULAR_MESSAGES = new string[]
        {
            "They ate a really yummy meal of biscuits and squirrel gravy.",
            "They ate a really good meal of grits and deer sausage.",
            "They ate a tasty meal of buffalo chili.",
            "They ate a filling meal of rabbit stew.",
            "They ate a nice meal of snake.",
            "They ate a good meal of bear burgers.",
            "They ate an excellent meal of elk sandwiches.",
            "They ate a great meal of marmot sliders.",
            "They ate a very good meal of pigeon pie.",
            "They ate a good meal of squirrel kebob."
        };
        /// <summary>
        /// Used when more than one member is alive; some lines contain * and go through a random
        /// living member's FormatMessage.
        /// </summary>
        public static readonly string[] GOOD_DAY_PLURAL_MESSAGES = new string[]
        {
            "They ate a really yummy meal of biscuits and squirrel gravy.",
            "They ate a really good meal of grits and deer sausage.",
            "They ate a tasty meal of buffalo chili.",
            "They ate a filling meal of rabbit stew.",
            "They ate a nice meal of snake.",
            "They ate a good meal of bear burgers.",
            "They ate an excellent meal of elk sandwiches.",
            "They ate a great meal of marmot sliders.",
            "They ate a very good meal of pigeon pie.",
            "They ate a good meal of squirrel kebab.",
            "They sat around the camp fire and told dirty jokes.",
            "They sat around the camp fire and told embarassing stories from their childhood.",
            "They sat around the camp fire and told scary stories.",
            "They sat around the camp fire and read Bible passages.",
            "They sat around the camp fire and just relaxed and enjoyed the nice weather for a change.",
            "They sat around the camp fire and talked about their feelings.",
            "They celebrated *'s birthday.",
            "* sang a song by the camp fire and it cheered everyone up.",
            "They sat around the camp fire and played cards.",
            "They sat around the camp fire and played truth or dare."
        };
        public const string GAME_OVER_MESSAGE = "The party's journey ended there.";
        public const string SOUND = "Sounds/powerup";
        /// <summary>
        /// Length of the scene in seconds; it is multiplied by Game.TICKS_PER_SECOND to get
        /// frames.
        /// </summary>
        public const int TIME = 4;
        /// <summary>
        /// Frames between heals. With TIME 4 the count starts at 4 * Game.TICKS_PER_SECOND and heals
        /// each time it passes a multiple of 60.
        /// </summary>
        public const int PERIOD = 60;
        public const int MAX_DAYS = 10;
        /// <summary>
        /// Frames left in the scene; Update lowers it, and CheckForWin acts once it is zero or
        /// less.
        /// </summary>
        private int counter;
        private SoundEffect sound;

        public GoodDayScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            // CreateBackdrop and SwitchScenes are virtual calls made from this constructor, so a
            // subclass override runs before the subclass's own constructor body and cannot rely on
            // that body's setup.
            Backdrop = CreateBackdrop();
            sound = Game.LoadSound(SOUND);
            counter = TIME * Game.TICKS_PER_SECOND;

            // NextDouble returns a value in [0,1), so the good day happens with chance 0.20; the
            // other 0.80 goes straight to SwitchScenes.
            if (Game.Random.NextDouble() > GOOD_DAY_P)
            {
                SwitchScenes();
            }
            else
            {
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
                string message = "Day " + EmigrantParty.Day + "\n ";
                // Count(m => !m.Dead) > 1 selects the plural list, so a lone survivor only ever
                // gets meal lines.
                message += EmigrantParty.PartyMembers.Count(m => !m.Dead) > 1 ? GOOD_DAY_PLURAL_MESSAGES[Game.Random.Next(GOOD_DAY_PLURAL_MESSAGES.Length)] : GOOD_DAY_SINGULAR_MESSAGES[Game.Random.Next(GOOD_DAY_SINGULAR_MESSAGES.Length)];
                message = EmigrantParty.FormatMessage(message);
                // The text is formatted by the party first and then by a random living member.
                message = EmigrantParty.RandomAliveMember().FormatMessage(message);
                // The message screen is given this scene as its next, so the message appears first
                // and then the camp scene follows.
                SwitchTo = new MessageScreen(Game, message, this);
            }

            PlayerCharacter = new DriverlessWagon(this, Vector2.Zero);
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Center.X, PlayArea.Min.Y + 2 + PlayerCharacter.Bounds.Height / 2));

            CampFire campFire = new CampFire(this, Vector2.Zero);
            campFire.MoveCenterTo(PlayArea.Center);
            PlayerBullets.Add(campFire);

            List<PartyMember> aliveMembers = EmigrantParty.PartyMembers.Where(a => !a.Dead).ToList();

            // At least one living member is needed; index 0 throws on an empty list.
            RelaxingEmigrant emigrantA = new RelaxingEmigrant(this, Vector2.Zero, aliveMembers[0].FaceNumber, true);
            emigrantA.MoveCenterTo(new Vector2(PlayArea.Center.X - emigrantA.Bounds.Width * 4, PlayArea.Center.Y - emigrantA.Bounds.Height));
            BackgroundObjects.Add(emigrantA);

            if (aliveMembers.Count > 1)
            {
                RelaxingEmigrant emigrantB = new RelaxingEmigrant(this, Vector2.Zero, aliveMembers[1].FaceNumber, false);
                emigrantB.MoveCenterTo(new Vector2(PlayArea.Center.X + emigrantA.Bounds.Width * 4, PlayArea.Center.Y));
                BackgroundObjects.Add(emigrantB);
            }

            if (aliveMembers.Count > 2)
            {
                RelaxingEmigrant emigrantC = new RelaxingEmigrant(this, Vector2.Zero, aliveMembers[2].FaceNumber, true);
                emigrantC.MoveCenterTo(new Vector2(PlayArea.Center.X - emigrantA.Bounds.Width * 3, PlayArea.Center.Y + emigrantA.Bounds.Height * 2));
                BackgroundObjects.Add(emigrantC);
            }
        }

        public override void CheckForWin()
        {
            if (counter <= 0)
                SwitchScenes();
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void Update(ControlState state)
        {
            // The counter drops before the test. With a start of 240, heals fall at 180, 120 and
            // 60, and the counter > 0 check skips 0, giving three heals.
            counter--;
            if (counter % PERIOD == 0 && counter > 0)
            {
                EmigrantParty.Heal();
                Game.PlaySound(sound);
            }

            base.Update(state);
        }

        /// <summary>
        /// Supplies the scene's backdrop; the constructor calls it once.
        /// </summary>
        public abstract Backdrop CreateBackdrop();
        /// <summary>
        /// Chooses the next scene by setting SwitchTo. It is called from the constructor on a
        /// skipped day and from CheckForWin when the count runs out.
        /// </summary>
        public abstract void SwitchScenes();
    }
}
