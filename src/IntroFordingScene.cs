/*
 * Opens a river crossing in which the wagon starts at the left edge of the play area. Reaching the
 * right edge wins and leads through a boulder message to EasyFordingScene, while losing goes to
 * the game-over screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class IntroFordingScene : RaftingScene
    {
        public const string GAME_OVER_MESSAGE = "The party's journey ended " +
            "there with the wreckage of the wagon drifting down the river.";
        public const string TRANSITION_MESSAGE = "There were boulders in the river.";

        public IntroFordingScene(Game game, EmigrantParty emigrantParty) :
            base(game, emigrantParty)
        {
            Backdrop = new FordingBackdrop(this, true, false);
            // Subtracting half the wagon's height from the centre Y sets its top-left corner so
            // that the wagon sits vertically centred at the left edge.
            PlayerCharacter.MoveTo(new Vector2(PlayArea.Min.X,
                PlayArea.Center.Y - PlayerCharacter.Bounds.Height / 2.0f));
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE,
                new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // The comparison is exact, so the win fires only when the wagon's right edge lines up
            // with PlayArea.Max.X.
            if (PlayerCharacter.Bounds.Max.X == PlayArea.Max.X)
            {
                string message = EmigrantParty.FormatMessage(
                    TRANSITION_MESSAGE);
                SwitchTo = new MessageScreen(Game, message,
                    new EasyFordingScene(Game, EmigrantParty));
            }
        }

    }
}
