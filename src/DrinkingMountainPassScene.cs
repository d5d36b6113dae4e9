/*
 * Shows a night camp in the mountain pass where up to three living members sit by a fire, then
 * after TIME seconds sends one random living member off alone. The constructor builds the
 * driverless wagon near the top, the camp fire at the centre, and one drinking figure for each
 * living member, up to three. CheckForWin counts frames down and hands the chosen member to
 * DrunkMountainPassScene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class DrinkingMountainPassScene : ActionScene
    {
        public const string TRANSITION_MESSAGE = "Inebriated, * left the wagon to relieve himself.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.";
        public const int TIME = 3;

        private int counter;

        public DrinkingMountainPassScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            PlayerCharacter = new DriverlessWagon(this, Vector2.Zero);
            Backdrop = new NightMountainPassBackdrop(this);

            // This centres the wagon horizontally with its top edge 2 units below the play area's
            // top. Half its height is added so that its centre sits below Min.Y.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Center.X, PlayArea.Min.Y + 2 + PlayerCharacter.Bounds.Height / 2));

            CampFire campFire = new CampFire(this, Vector2.Zero);
            campFire.MoveCenterTo(PlayArea.Center);
            // The fire is added to PlayerBullets, not to BackgroundObjects.
            PlayerBullets.Add(campFire);

            // At least one member must be alive, or index 0 below throws
            // ArgumentOutOfRangeException.
            List<PartyMember> aliveMembers = EmigrantParty.PartyMembers.Where(a => !a.Dead).ToList();

            DrinkingEmigrant emigrantA = new DrinkingEmigrant(this, Vector2.Zero, aliveMembers[0].FaceNumber, true);
            // The offsets are multiples of the first figure's size, and the later figures reuse
            // that size. The boolean alternates true, false, true across the three figures.
            emigrantA.MoveCenterTo(new Vector2(PlayArea.Center.X - emigrantA.Bounds.Width * 4, PlayArea.Center.Y - emigrantA.Bounds.Height));
            BackgroundObjects.Add(emigrantA);

            if (aliveMembers.Count > 1)
            {
                DrinkingEmigrant emigrantB = new DrinkingEmigrant(this, Vector2.Zero, aliveMembers[1].FaceNumber, false);
                emigrantB.MoveCenterTo(new Vector2(PlayArea.Center.X + emigrantA.Bounds.Width * 4, PlayArea.Center.Y));
                BackgroundObjects.Add(emigrantB);
            }

            if (aliveMembers.Count > 2)
            {
                DrinkingEmigrant emigrantC = new DrinkingEmigrant(this, Vector2.Zero, aliveMembers[2].FaceNumber, true);
                emigrantC.MoveCenterTo(new Vector2(PlayArea.Center.X - emigrantA.Bounds.Width * 3, PlayArea.Center.Y + emigrantA.Bounds.Height * 2));
                BackgroundObjects.Add(emigrantC);
            }

            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            string message = EmigrantParty.FormatMessage(GAME_OVER_MESSAGE);
            SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // The count is clamped at zero, so it never goes negative.
            counter = Math.Max(counter - 1, 0);

            if (counter == 0)
            {
                // The same member formats the message and is passed on as the walker in the next
                // scene.
                PartyMember member = EmigrantParty.RandomAliveMember();
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = member.FormatMessage(message);
                SwitchTo = new MessageScreen(Game, message, new DrunkMountainPassScene(Game, EmigrantParty, member));
            }
        }
    }
}
