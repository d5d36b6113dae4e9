/*
 * Rafting stages. RaftingScene gives every scene built on it a raft as the player character.
 * SharkAttackRaftingScene sets a river backdrop, adds shark, boulder and powerup components, and
 * scrolls left. Its CheckForWin counts down TIME seconds worth of ticks, then advances the party's
 * day and switches to a message leading into the bandit raft attack. GameOver shows the game-over
 * message.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
    public abstract class RaftingScene : ActionScene
    {
        public RaftingScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            // The raft is created at the origin; subclass constructor bodies run after this one
            // and move it into place.
            PlayerCharacter = new Raft(this, Vector2.Zero);
        }
    }

    public class SharkAttackRaftingScene : RaftingScene
    {
        public const string GAME_OVER_MESSAGE = "Their journey ended there with the sharks circling the" +
                                                 " bloody wreckage of their wagon.";
        public const string TRANSITION_MESSAGE = "They noticed something on the horizon.  It" +
                                               " was a bandit on a raft.  It seems the bandits" +
                                                " had followed them and set up an ambush.";
        public const double SHARK_P = 0.02;
        public const double BOULDER_P = 0.03;
        public const int TIME = 20;
        public const int MAX_DAYS = 3;
        private int counter;
        
       
        public SharkAttackRaftingScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new RaftingBackdrop(this);
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2 / 3 + PlayArea.Max.X * 1 / 3, PlayArea.Min.Y * 1 / 2 + PlayArea.Max.Y * 1 / 2));
            Components.Add(new Sharks(this, SHARK_P));
            Components.Add(new RaftingBoulders(this, BOULDER_P));
            Components.Add(new Powerups(this, 3));
            ScrollingVelocity = new Vector2(-1, 0);
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // The counter stays at zero, so the day advances again on every call after time runs
            // out.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                // Next(MAX_DAYS) gives 0 to 2, so 1 to 3 days pass.
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
                string message = "Day " + EmigrantParty.Day + "\n ";
                message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new BanditAttackRaftingScene(Game, EmigrantParty));
            }
        }
    }
}
