/*
 * A wagon battle against one dragon, with the backdrop scrolling left. The player starts a third
 * of the way across. Any game over goes straight to the game over screen, whatever the party's
 * state. The scene is won only when no enemies are left and no AnimalCorpse pickups remain. It
 * then unlocks the fantasy wagon and continues to the recovery forest scene.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;


namespace WagonAdventure
{
    /// <summary>
    /// Dragon battle in the magical field
    /// </summary>
    public class DragonBattleMagicalFieldScene : WagonScene
    {
        // Constants - Strings

        public const string GAME_OVER_MESSAGE = "The party's journey ended there.  The dragon feasted on their remains.";

        public DragonBattleMagicalFieldScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            Backdrop = new MagicalFieldBackdrop(this);

            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f,
                                                     PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));

            ScrollingVelocity = new Vector2(-2.0f, 0.0f);

            Dragon dragon = new Dragon(this, Vector2.Zero);
            // The dragon is centred on the right edge of the play area, so half of it starts
            // beyond that edge.
            dragon.MoveCenterTo(new Vector2(PlayArea.Max.X,
                                           PlayArea.Center.Y));
            EnemyCharacters.Add(dragon);
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game,
                                         DragonBattleMagicalFieldScene.GAME_OVER_MESSAGE,
                                         new GameOverScreen(Game));
        }

        /// <summary>
        /// Both conditions must hold on the same call. While any AnimalCorpse is still among the
        /// powerups the scene keeps running, even after the dragon has died.
        /// </summary>
        public override void CheckForWin()
        {
            // if dragon is dead
            if (EnemyCharacters.Count == 0)
                if (Powerups.Count(a => a is AnimalCorpse) == 0)
                    SwitchTo = new WagonUnlockScreen(Game,
                                                     new FantasyWagonType(Game),
                                                     new RecoveryForestScene(Game, EmigrantParty));
        }
    }
}
