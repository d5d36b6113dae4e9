/*
 * Runs a short on-foot plains stretch for one party member, with no enemy or powerup components
 * added here. Once the frame count runs out, CheckForWin adds days and moves on to the coyote
 * scene behind a message. GameOver ends the game when all are dead, and otherwise restarts this
 * same scene with another living member.
 */
using System;
using System.Linq;

namespace WagonAdventure {
    public class WalkingIntroPlainsScene : OnFootScene {
        public const string TRANSITION_MESSAGE = "Coyotes hounded him.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.";
        public const string MEMBER_LOST_MESSAGE = "* did not return to the wagon, so @ left for the trading post.";
        public const int TIME = 3;
        public const int MAX_DAYS = 3;
        private int counter;

        public WalkingIntroPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
            : base(game, emigrantParty, partyMember) {
            Backdrop = new PlainsBackdrop(this);
            PlayerCharacter.MoveCenterTo(new Microsoft.Xna.Framework.Vector2((2 * PlayArea.Min.X + 1 * PlayArea.Max.X) / 3, (PlayArea.Min.Y + PlayArea.Max.Y) / 2));
            ScrollingVelocity = new Microsoft.Xna.Framework.Vector2(-.25f, 0f);
            counter = Game.TICKS_PER_SECOND * TIME;
        }

        public override void GameOver() {
            if (EmigrantParty.AllDead) {
                string gameOverMessage = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, gameOverMessage, new GameOverScreen(Game));
            } else {
                // A draw of 0 from Next(MAX_DAYS) still adds one day; "@" is replaced by the new
                // walker's name only after both FormatMessage passes.
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
                string m = "Day " + EmigrantParty.Day + "\n ";
                m += EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                m = PartyMember.FormatMessage(m);
                PartyMember member = EmigrantParty.RandomAliveMember();
                m = m.Replace("@", member.Name);
                // The party goes back to the wagon type's weapon, replacing whatever weapon it
                // held.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, m, new WalkingIntroPlainsScene(Game, EmigrantParty, member));
            }
        }

        public override void CheckForWin() {
            // Math.Max holds the count at zero, so every later call sets the switch again.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0) {
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
                string transitionMessage = "Day " + EmigrantParty.Day + "\n ";
                transitionMessage += EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                transitionMessage = PartyMember.FormatMessage(transitionMessage);
                SwitchTo = new MessageScreen(Game, transitionMessage, new CoyotesWalkingPlainsScene(Game, EmigrantParty, PartyMember));
            }
        }
    }
}
