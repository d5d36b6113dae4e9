/*
 * Forest wagon scene in which bandits attack in waves. The constructor sets a forest backdrop,
 * places the player, adds a powerup component and the bandit component with NUM_WAVES waves, and
 * scrolls the scene 1.5 units left per tick. The player wins once the waves run out and no pistol
 * bandits remain, which leads to RecoveryForestScene. GameOver shows the message and then
 * GameOverScreen.
 */
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure {
	public class AimingBanditAttackForestScene : WagonScene {
		public const string GAME_OVER_MESSAGE =
			"The party's journey ended there.  The bandits picked through " +
			"their supplies and left the bodies to rot.";
		public const int NUM_WAVES = 6;
		
		private PistolBanditsOnHorses bandits;
		
		public AimingBanditAttackForestScene(Game game, EmigrantParty emigrantParty)
			: base(game, emigrantParty) {

			Backdrop = new ForestBackdrop(this);
			// Weighted average of the two edges: one third of the way across from the left, and
			// halfway down.
			PlayerCharacter.MoveCenterTo(
				new Vector2(
					(PlayArea.Min.X * 2f / 3f + PlayArea.Max.X * 1f / 3f),
					(PlayArea.Min.Y * 1f / 2f + PlayArea.Max.Y * 1f / 2f)
				)
			);
			
			Components.Add(new Powerups(this, 3));
			
			ScrollingVelocity = new Vector2(-1.5f, 0f);
			
			bandits = new PistolBanditsOnHorses(this, NUM_WAVES, true);
			Components.Add(bandits);
		}
		
		public override void GameOver() {
			SwitchTo =
				new MessageScreen(
					Game,
					GAME_OVER_MESSAGE,
					new GameOverScreen(Game)
				);
		}
		
		public override void CheckForWin() {
			// Both conditions are needed, because WavesLeft reaching 0 alone would end the scene
			// while riders from the last wave are still on screen.
			if (EnemyCharacters.Count(c => { return (c is PistolBanditOnHorse); }) == 0 && bandits.WavesLeft == 0) {
				SwitchTo = new RecoveryForestScene(Game, EmigrantParty);
			}
		}
	} /* class AimingBanditAttackForestScene */
}
