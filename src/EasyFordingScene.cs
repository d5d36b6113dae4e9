/*
 * A river ford with two columns of boulders. The wagon starts at the left edge, centred
 * vertically. Reaching the right edge shows the boulder message and moves on to the squeeze ford
 * scene, passing false. A game over goes to the game over screen.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// A faster ford scene where there aren't as many boulders
    /// </summary>
    public class EasyFordingScene : RaftingScene
    {
        // Constants - Strings

        public const string GAME_OVER_MESSAGE = "The party's journey ended there with the wreckage of the wagon drifting down the river.";

        public const string TRANSITION_MESSAGE = "There were a lot of boulders in the river.";

        public EasyFordingScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            Backdrop = new FordingBackdrop(this, false, false);

            // MoveTo sets the top-left corner, so subtracting half the wagon's height centres it
            // vertically.
            PlayerCharacter.MoveTo(new Vector2(PlayArea.Min.X,
                                               PlayArea.Center.Y - PlayerCharacter.Bounds.Height / 2.0f));

            // The two boulder components differ only in their second argument (0 and 30) and their
            // x positions. Those positions are 1.5 wagon widths left and right of the play area's
            // centre.
            Components.Add(new FordingRiverBoulders(this,
                                                    60,
                                                    0,
                                                    1.0f,
                                                    PlayArea.Center.X - 1.5f * PlayerCharacter.Bounds.Width));

            Components.Add(new FordingRiverBoulders(this,
                                                    60,
                                                    30,
                                                    1.0f,
                                                    PlayArea.Center.X + 1.5f * PlayerCharacter.Bounds.Width));
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game,
                                         EasyFordingScene.GAME_OVER_MESSAGE,
                                         new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Exact equality: the wagon's right edge must land exactly on the play area's right
            // edge.
            if (PlayerCharacter.Bounds.Max.X == PlayArea.Max.X)
            {
                string message = EmigrantParty.FormatMessage(EasyFordingScene.TRANSITION_MESSAGE);

                SwitchTo = new MessageScreen(Game,
                                             message,
                                             new SqueezeFordingScene(Game, EmigrantParty, false));
            }
        }
    }
}
