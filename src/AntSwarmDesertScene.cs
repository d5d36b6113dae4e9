/*
 * Runs the desert on-foot fight in which one party member faces two ant swarms, then picks the
 * next scene. The constructor puts the walker at the play-area centre and registers both swarms as
 * components. CheckForWin waits until the scene's enemy list and both swarms are empty, then flips
 * a coin between the ant-queen fight and a return to the wagon. GameOver ends the game only when
 * the whole party is dead; otherwise the member is left behind and the journey goes on.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class AntSwarmDesertScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE_A = "Then the ant queen arrived.";
        public const string TRANSITION_MESSAGE_B = "* ran back to the wagon.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.  *'s body was carried away by the ants.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";
        public const int ANT_PERIOD = 25;
        public const int NUM_ANTS = 25;

        private AntSwarm antSwarmA;
        private AntSwarm antSwarmB;

        public AntSwarmDesertScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
            : base(game, emigrantParty, partyMember)
        {
            Backdrop = new DesertBackdrop(this);
            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            // The two swarms differ only in the boolean flag; each is built with NUM_ANTS ants and
            // period ANT_PERIOD.
            antSwarmA = new AntSwarm(this, NUM_ANTS, ANT_PERIOD, true);
            Components.Add(antSwarmA);
            antSwarmB = new AntSwarm(this, NUM_ANTS, ANT_PERIOD, false);
            Components.Add(antSwarmB);
        }

        public override void GameOver()
        {
            // AllDead is tested first, because losing this member can still leave others alive to
            // carry on.
            if (EmigrantParty.AllDead)
            {
                string message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                string message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // The party's weapon goes back to the wagon type's weapon before the journey
                // continues.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message, new PostOnFootDesertTransitionScene(Game, EmigrantParty));
            }
        }
        public override void CheckForWin()
        {
            // All three counts must be zero: the enemies already in the scene and the EnemiesLeft
            // count of each swarm.
            if (EnemyCharacters.Count == 0 && antSwarmA.EnemiesLeft == 0 && antSwarmB.EnemiesLeft == 0)
            {
                // Next(2) returns 0 or 1, so each branch has a one-in-two chance.
                if (Game.Random.Next(2) == 1)
                {
                    string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                    message = PartyMember.FormatMessage(message);
                    SwitchTo = new MessageScreen(Game, message, new AntQueenDesertScene(Game, EmigrantParty, PartyMember));
                }
                else
                {
                    string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                    message = PartyMember.FormatMessage(message);
                    SwitchTo = new MessageScreen(Game, message, new PostOnFootDesertTransitionScene(Game, EmigrantParty));
                }
            }
        }
    }
}
