/*
 * A plains stage in which the wagon faces an angry buffalo herd that attacks in waves, with
 * powerups available. The scene is won only when no enemies are on screen and the herd has no
 * waves left, and it then continues to the glitch intro. Being destroyed shows the game-over
 * message.
 */
using System;

namespace WagonAdventure
{
    public class GiantAngryBuffaloPlainsScene : WagonScene
    {
        public const string TRANSITION_MESSAGE = "Error: Unhandled Exception\n Null Reference Exception: Object reference not set to an instance of an object.";
        public const string GAME_OVER_MESSAGE = "remains of bison wagon. journey quietly party's there with around the The their ended grazing";
        
        private AngryBuffaloHerd herd;

        public GiantAngryBuffaloPlainsScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new GiantPlainsBackdrop(this);
            PlayerCharacter.MoveCenterTo(new Microsoft.Xna.Framework.Vector2(PlayArea.Min.X * 2/3f + PlayArea.Max.X * 1/3f, PlayArea.Min.Y * 1/2f + PlayArea.Max.Y * 1/2f));
            Components.Add(new Powerups(this, 3));
            // The arguments 7, 0.025 and true go straight to AngryBuffaloHerd. WavesLeft is read
            // from the same instance in CheckForWin.
            herd = new AngryBuffaloHerd(this, 7, 0.025, true);
            Components.Add(herd);
            ScrollingVelocity = new Microsoft.Xna.Framework.Vector2(-1.0f, 0);
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // An empty enemy list alone is not enough, because it can occur between waves.
            if (EnemyCharacters.Count == 0 && herd.WavesLeft == 0)
            {
                var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new IntroGlitchScene(Game, EmigrantParty));
            }
        }
    }
}
