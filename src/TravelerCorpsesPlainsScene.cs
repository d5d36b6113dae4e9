/*
 * An on-foot plains scene in the rain where a stopped, peaceful member stands below three traveler
 * corpses for TIME seconds. When the time is up, one to MAX_DAYS days pass. A message with the new
 * day leads the same member into the ghost-haunted coyote walk back. If the member dies, the game
 * ends when the whole party is dead. Otherwise the same day penalty and random replacement member
 * apply, and the walk restarts from the plains intro.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class TravelerCorpsesPlainsScene: OnFootScene
    {
        public const String TRANSITION_MESSAGE = "* was haunted by the ghosts of the dead travelers.";
        public const String GAME_OVER_MESSAGE = "Their journey ended there.";
        public const String MEMBER_LOST_MESSAGE = "* did not return to the wagon, so @ left for the trading post.";

        /// <summary>
        /// Seconds the scene lasts. No enemy check is made before it ends.
        /// </summary>
        public const int TIME = 3;
        /// <summary>
        /// Upper bound for the days added, both at the end of the scene and on a member's death.
        /// Each time adds 1 to 3.
        /// </summary>
        public const int MAX_DAYS = 3;

        /// <summary>
        /// Chance passed to the rain storm, half of the value used in the busier plains stages.
        /// </summary>
        public const double RAIN_P = 0.5;

        private int counter;

        public TravelerCorpsesPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember): base(game, emigrantParty, partyMember)
        {
            Backdrop = new PlainsBackdrop(this, true);

            // Replaces the player character built by the base class with a stopped emigrant,
            // before any positioning is done.
            PlayerCharacter = new StoppedEmigrantOnFoot(this, Vector2.Zero, PartyMember);

            // make player peaceful
            ((EmigrantOnFoot)PlayerCharacter).Peaceful = true;

            // Places the player at the horizontal centre, two thirds of the way down the play
            // area.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Center.X, PlayArea.Min.Y * 1/3.0f + PlayArea.Max.Y * 2/3.0f));

            // The corpses get the indices 0, 1 and 2, a random flag each, and false.
            TravelerCorpse corpse1 = new TravelerCorpse(this, Vector2.Zero, 0, game.Random.Next(2) == 0, false);
            // The corpses sit around a line a third of the way down. This one is two corpse widths
            // left of centre and raised by its own height.
            corpse1.MoveCenterTo(new Vector2(PlayArea.Center.X - corpse1.Bounds.Width * 2.0f, PlayArea.Min.Y * 2/3.0f + PlayArea.Max.Y * 1/3.0f - corpse1.Bounds.Height));
            BackgroundObjects.Add(corpse1);

            TravelerCorpse corpse2 = new TravelerCorpse(this, Vector2.Zero, 1, game.Random.Next(2) == 0, false);
            // Two corpse widths right of centre, on the one-third line. The offsets use corpse1's
            // size for every corpse, so the layout assumes the corpses are the same size.
            corpse2.MoveCenterTo(new Vector2(PlayArea.Center.X + corpse1.Bounds.Width * 2.0f, PlayArea.Min.Y * 2/3.0f + PlayArea.Max.Y * 1/3.0f));
            BackgroundObjects.Add(corpse2);

            TravelerCorpse corpse3 = new TravelerCorpse(this, Vector2.Zero, 2, game.Random.Next(2) == 0, false);
            // One width left of centre and two heights below the one-third line, which places it
            // between the other two and lower down.
            corpse3.MoveCenterTo(new Vector2(PlayArea.Center.X - corpse1.Bounds.Width, PlayArea.Min.Y * 2/3.0f + PlayArea.Max.Y * 1/3.0f + corpse1.Bounds.Height * 2.0f));
            BackgroundObjects.Add(corpse3);

            Components.Add(new RainStorm(this, RAIN_P));

            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                String message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
                String message = "Day " + EmigrantParty.Day + "\n ";
                message += EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                PartyMember nextMember = EmigrantParty.RandomAliveMember();
                message = message.Replace("@", nextMember.Name);

                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                SwitchTo = new MessageScreen(Game, message, new WalkingIntroPlainsScene(Game, EmigrantParty, nextMember));
            }
        }

        public override void CheckForWin()
        {
            // Counts down once per call and clamps at zero. The day increment below runs each time
            // the branch is entered.
            counter = Math.Max(counter - 1, 0);

            if (counter == 0)
            {

                // For example, Next(3) returning 2 adds 3 days. The message then opens with the
                // new day number on its own line.
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
                String message = "Day " + EmigrantParty.Day + "\n ";

                message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);

                SwitchTo = new MessageScreen(Game, message, new GhostsBackwardsCoyotesWalkingPlainsScene(Game, EmigrantParty, PartyMember));
            }
        }
    }
}
