/*
 * Runs a night on-foot plains stretch for one party member while coyotes and powerups spawn and
 * the scene scrolls right. CheckForWin waits until the frame count has run out and the enemies are
 * gone, then adds days and picks one of two next scenes at random. GameOver either ends the game
 * when the whole party is dead or hands the walk to another living member.
 */
using System;
using System.Linq;

namespace WagonAdventure {
    public class MoreBackwardsCoyotesWalkingPlainsScene : OnFootScene {
        public const string TRANSITION_MESSAGE_A = "The great plains are over 500 000 square miles...";
        public const string TRANSITION_MESSAGE_B = "Finally * reached the wagon.  After repairing the wagon they traveled onward.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.  The coyotes ate every part of *'s body.";
        public const string MEMBER_LOST_MESSAGE = "* did not return to the wagon, so @ left for the trading post.";
        public const int TIME = 15;
        public const double COYOTE_P = 0.05;
        public const int MAX_DAYS = 5;
        private int counter;

        public MoreBackwardsCoyotesWalkingPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
            : base(game, emigrantParty, partyMember) {
            Backdrop = new NightPlainsBackdrop(this);
            // Places the player two thirds of the way across; PlayArea X from 0 to 300 gives 0/3 +
            // 600/3 = 200, and the positive scroll below runs opposite to the leftward scroll of
            // the other plains scenes shown.
            PlayerCharacter.MoveCenterTo(new Microsoft.Xna.Framework.Vector2(1 * PlayArea.Min.X /3 + 2 * PlayArea.Max.X /3, (PlayArea.Min.Y + PlayArea.Max.Y) / 2));
            ScrollingVelocity = new Microsoft.Xna.Framework.Vector2(.25f, 0f);
            Components.Add(new Coyotes(this, COYOTE_P));
            Components.Add(new Powerups(this, 3));
            counter = Game.TICKS_PER_SECOND * TIME;
        }

        public override void GameOver() {
            if (EmigrantParty.AllDead) {
                string gameOverMessage = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, gameOverMessage, new GameOverScreen(Game));

            } else {
                // A draw of 0 from Next(MAX_DAYS) still adds one day; "@" is swapped for the
                // chosen member's name only after both FormatMessage passes have run.
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
                string m = "Day " + EmigrantParty.Day + "\n ";
                m += EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                m = PartyMember.FormatMessage(m);
                PartyMember member = EmigrantParty.RandomAliveMember();
                m = m.Replace("@", member.Name);
                // Resets the party's weapon to the one the wagon type provides before the next
                // member starts walking.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, m, new WalkingIntroPlainsScene(Game, EmigrantParty, member));
            }            
        }

        public override void CheckForWin() {
            counter = Math.Max(counter - 1, 0);
            // Both conditions must hold, so the timer alone ends nothing while any coyote remains.
            if (counter == 0 && EnemyCharacters.Count == 0) {
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
                string transitionMessage = "Day " + EmigrantParty.Day + "\n ";
                if (Game.Random.Next(2) == 1) {
                    transitionMessage += EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                    transitionMessage = PartyMember.FormatMessage(transitionMessage);
                    SwitchTo = new MessageScreen(Game, transitionMessage, new EvenMoreBackwardsCoyotesWalkingPlainsScene(Game, EmigrantParty, PartyMember));
                } else {
                    transitionMessage += EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                    transitionMessage = PartyMember.FormatMessage(transitionMessage);
                    SwitchTo = new MessageScreen(Game, transitionMessage, new GoodDayPlainsScene(Game, EmigrantParty));
                }
            }
        }
    }
}
