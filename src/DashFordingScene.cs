/*
 * A river-crossing rafting stage. The wagon starts at the left edge, vertically centered, and must
 * reach the right edge of the play area through a band of boulder groups laid across the middle.
 * Losing goes to the game-over screen. Reaching the right edge shows a message and then starts the
 * final fording scene.
 */
namespace WagonAdventure
{
    public class DashFordingScene : RaftingScene
    {
        public const string GAME_OVER_MESSAGE = "The party's journey ended there with the wreckage of the wagon drifting down the river.";
        public const string TRANSITION_MESSAGE = "Finally they reached the other side of the river.";
        public DashFordingScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new FordingBackdrop(this, false, false);
            // Subtracting half the wagon's height lines its vertical center up with the play
            // area's center.
            PlayerCharacter.MoveTo(new Microsoft.Xna.Framework.Vector2(PlayArea.Min.X, PlayArea.Center.Y - PlayerCharacter.Bounds.Height / 2));
            // Nine boulder groups are placed 10 units apart, from 40 left of center to 40 right of
            // center. Only the third argument changes between them, stepping down from 70 to 10
            // and then ending at 0, with the first group also using 0.
            Components.Add(new FordingRiverBoulders(this, 80, 0, 1.0f, PlayArea.Center.X - 40));
            Components.Add(new FordingRiverBoulders(this, 80, 70, 1.0f, PlayArea.Center.X - 30));
            Components.Add(new FordingRiverBoulders(this, 80, 60, 1.0f, PlayArea.Center.X - 20));
            Components.Add(new FordingRiverBoulders(this, 80, 50, 1.0f, PlayArea.Center.X - 10));
            Components.Add(new FordingRiverBoulders(this, 80, 40, 1.0f, PlayArea.Center.X));
            Components.Add(new FordingRiverBoulders(this, 80, 30, 1.0f, PlayArea.Center.X + 10));
            Components.Add(new FordingRiverBoulders(this, 80, 20, 1.0f, PlayArea.Center.X + 20));
            Components.Add(new FordingRiverBoulders(this, 80, 10, 1.0f, PlayArea.Center.X + 30));
            Components.Add(new FordingRiverBoulders(this, 80, 0, 1.0f, PlayArea.Center.X + 40));
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }
        public override void CheckForWin()
        {
            // The win test is an exact equality on the wagon's right edge against the play area's
            // right edge.
            if (PlayerCharacter.Bounds.Max.X == PlayArea.Max.X)
            {
                // FormatMessage runs before the message screen is built, so the shown text is
                // specific to the party.
                var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new EndFordingScene(Game, EmigrantParty));
            }
        }
    }
}
