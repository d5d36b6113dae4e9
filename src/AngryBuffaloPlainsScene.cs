/*
 * A left-scrolling plains wagon scene with a powerup component and an AngryBuffaloHerd component.
 * The scene is won only when no enemy characters remain and the herd reports no waves left, which
 * leads to RecoveryPlainsScene. A loss shows the game-over message before the game-over screen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class AngryBuffaloPlainsScene : WagonScene
    {
        public const String GAME_OVER_MESSAGE = "The party's journey ended there with bison quietly grazing around the remains of their wagon.";
        private AngryBuffaloHerd herd;

        public AngryBuffaloPlainsScene(Game game, EmigrantParty emigrantParty)
            : base (game, emigrantParty)
        {
            Backdrop = new PlainsBackdrop(this);
            // Places the player one third of the way across the play area and centred vertically.
            // For example, with Min.X 0 and Max.X 300, X becomes 100.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2 / 3 + PlayArea.Max.X * 1 / 3,
                PlayArea.Min.Y * 1 / 2 + PlayArea.Max.Y * 1 / 2));
            Components.Add(new Powerups(this, 3));
            herd = new AngryBuffaloHerd(this);
            Components.Add(herd);
            ScrollingVelocity = new Vector2(-1, 0);
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Checking the enemy count alone would end the scene in the lull between herd waves.
            if (EnemyCharacters.Count == 0 && herd.WavesLeft == 0)
            {
                SwitchTo = new RecoveryPlainsScene(Game, EmigrantParty);
            }
        }
    }
}
