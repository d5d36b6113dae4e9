/*
 * A wagon scene against a glitch backdrop that pits the player against a single GlitchBoss. The
 * player starts a quarter of the way across and the boss three quarters across, both halfway down.
 * Clearing every enemy leads through a message to GlitchResetScreen, while GameOver shows its own
 * fixed message before the game-over screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class GlitchBossGlitchScene : WagonScene
    {
        public const string GAME_OVER_MESSAGE = "[+%X<)WWJ/]B5] IJ96%37E<]U8! C'& M[B-\">6 &6RJMJAI/ 1";

        public const string TRANSITION_MESSAGE = "Program Reset";

        public GlitchBossGlitchScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new GlitchBackdrop(this);

            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 3.0f / 4.0f + PlayArea.Max.X * 1.0f / 4.0f,
                PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));

            GlitchBoss glitchBoss = new GlitchBoss(this, Vector2.Zero);
            glitchBoss.MoveCenterTo(new Vector2(PlayArea.Min.X * 1.0f / 4.0f + PlayArea.Max.X * 3.0f / 4.0f,
                PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
            EnemyCharacters.Add(glitchBoss);
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {           
            // The constructor adds only the boss, so the scene is won once it is gone from
            // EnemyCharacters.
            if (EnemyCharacters.Count == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GlitchResetScreen(Game, EmigrantParty));
            }
        }
    }
}
