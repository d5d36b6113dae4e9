/*
 * Runs a forest wagon stretch in which a unicorn appears and the player chooses whether to follow
 * it or shoot it. The wagon starts as a PeacefulWagon. After MESSAGE_TIME seconds, CheckForWin
 * shows a message and then a DecisionScreen, whose two options lead either to the magical field or
 * back to this same scene with a regular Wagon. If the unicorn is gone and no AnimalCorpse powerup
 * remains, a bandit ambush follows instead.
 */
using System;
using System.Collections.Generic;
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
    public class UnicornSitingForestScene : WagonScene
    {
        public const string FOLLOW_TRANSITION_MESSAGE = "They followed the" +
            " unicorn into a magical field.";
        public const string SHOOT_TRANSITION_MESSAGE = "They didn't have time" +
            " for unicorns.";
        public const string SHOT_TRANSITION_MESSAGE = "A posse of bandits ambushed them.";
        public const string MESSAGE = "The unicorn seemed to be leading them" +
            " somewhere.  On the other hand, they needed all the meat they could" +
            " get.";
        public const string GAME_OVER_MESSAGE = "The party's journey ended" +
            " there, magically.";
        public const int MESSAGE_TIME = 3;

        private int messageCounter;

        public UnicornSitingForestScene(Game game,
            EmigrantParty emigrantParty) :
            base(game, emigrantParty)
        {
            Backdrop = new ForestBackdrop(this);
            // The default player is replaced before positioning, so the opening stretch uses a
            // PeacefulWagon.
            PlayerCharacter = new PeacefulWagon(this, Vector2.Zero);
            PlayerCharacter.MoveCenterTo(new Vector2(
                PlayArea.Min.X * 3.0f / 4.0f + PlayArea.Max.X * 1.0f / 4.0f,
                PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
            ScrollingVelocity = new Vector2(-1.0f, 0.0f);

            // create unicorn
            Unicorn u = new Unicorn(this, Vector2.Zero);
            u.MoveCenterTo(new Vector2(
                PlayArea.Min.X * 1.0f / 4.0f + PlayArea.Max.X * 3.0f / 4.0f,
                PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
            // The unicorn is the scene's only enemy, so an empty EnemyCharacters list means it is
            // no longer in play.
            EnemyCharacters.Add(u);

            messageCounter = MESSAGE_TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE,
                new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // The counter is never clamped, so it passes zero exactly once and the decision is
            // offered only once, even after this scene is resumed.
            messageCounter--;
            if (EnemyCharacters.Count == 0)
            {
                // Shot
                if (Powerups.Count((Powerup a) => a is AnimalCorpse) == 0)
                {
                    string message1 = EmigrantParty.FormatMessage(
                        SHOT_TRANSITION_MESSAGE);
                    SwitchTo = new MessageScreen(Game, message1,
                        new BanditAttackForestScene(Game, EmigrantParty));
                }
            }
            // If both conditions hold on the same call, this later assignment to SwitchTo replaces
            // the ambush.
            if (messageCounter == 0)
            {
                string message = EmigrantParty.FormatMessage(MESSAGE);
                string followMessage = EmigrantParty.FormatMessage(
                    FOLLOW_TRANSITION_MESSAGE);
                // The messages are formatted up front and captured, so neither follow-up scene is
                // built until its function is called.
                Func<Scene> followFunction = () =>
                {
                    return new MessageScreen(Game, followMessage,
                        new IntroMagicalFieldScene(Game, EmigrantParty));
                };
                string shootMessage = EmigrantParty.FormatMessage(
                    SHOOT_TRANSITION_MESSAGE);
                Func<Scene> shootFunction = () =>
                {
                    // Choosing to shoot swaps in a regular Wagon at the same top-left position and
                    // resumes this scene instance rather than creating a new one.
                    PlayerCharacter = new Wagon(this,
                        PlayerCharacter.Bounds.Min);
                    return new MessageScreen(Game, shootMessage, this);
                };
                List<Func<Scene>> scenes = new List<Func<Scene>>();
                scenes.Add(followFunction);
                scenes.Add(shootFunction);
                // The labels are added in the same order as the functions, so "Follow" pairs with
                // followFunction and "Shoot" with shootFunction.
                List<string> labels = new List<string>();
                labels.Add("Follow");
                labels.Add("Shoot");
                DecisionScreen screen = new DecisionScreen(Game, this,
                    labels, scenes);
                SwitchTo = new MessageScreen(Game, message, screen);
            }
        }

    }
}
