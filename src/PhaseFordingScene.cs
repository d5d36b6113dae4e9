/*
 * A river-fording scene in which the player starts at the left edge of the play area, vertically
 * centred, and must reach the right edge. Four columns of boulder components stand around the
 * horizontal centre. Reaching the edge leads through a message to EndFordingScene, and GameOver
 * shows the wreck message before the game-over screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class PhaseFordingScene : RaftingScene
    {
        public const string GAME_OVER_MESSAGE = "The party's journey ended there with the wreckage of the wagon drifting down the river.";

        public const string TRANSITION_MESSAGE = "Finally they reached the other side of the river.";

        public PhaseFordingScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new FordingBackdrop(this, false, false);            

            // MoveTo sets the top-left corner, so half the player's height is subtracted to centre
            // the player vertically.
            PlayerCharacter.MoveTo(new Vector2(PlayArea.Min.X, PlayArea.Center.Y - PlayerCharacter.Bounds.Height / 2.0f));

            // Each loop adds one component per i from 80 upward, in steps of 20, while i stays
            // below a bound that is also the first argument. This gives 1, 26, 6 and 11
            // components, at centre offsets of -30, -10, +10 and +30.
            for (int i = 80; i < 100; i += 20)
            {
                Components.Add(new FordingRiverBoulders(this, 100, i, 1.0f, PlayArea.Center.X - 30.0f));
            }
            for (int i = 80; i < 600; i += 20)
            {
                Components.Add(new FordingRiverBoulders(this, 600, i, 1.0f, PlayArea.Center.X - 10.0f));
            }
            for (int i = 80; i < 200; i += 20)
            {
                Components.Add(new FordingRiverBoulders(this, 200, i, 1.0f, PlayArea.Center.X + 10.0f));
            }
            for (int i = 80; i < 300; i += 20)
            {
                Components.Add(new FordingRiverBoulders(this, 300, i, 1.0f, PlayArea.Center.X + 30.0f));
            }
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));            
        }

        public override void CheckForWin()
        {
            // Uses exact equality, so the win triggers only when the player's right edge sits
            // exactly on the play area's right edge.
            if (PlayerCharacter.Bounds.Max.X == PlayArea.Max.X) 
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                
                SwitchTo = new MessageScreen(Game, message, new EndFordingScene(Game, EmigrantParty));                
            }
        }
    }
}
