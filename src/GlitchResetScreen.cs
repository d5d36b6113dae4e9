/*
 * Splash screen that draws its sprite centred on the display area and plays its sound once, on the
 * first Update. After TIME seconds it switches to a WagonUnlockScreen for GlitchWagonType, which
 * leads on to RecoveryPlainsScene with the same party.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	public class GlitchResetScreen : Scene {
		public static string SPRITE = "Graphics/splash";
		public const string SOUND = "Sounds/splash";

		public const int TIME = 2;
		
		private int countdown;
		
		private Texture2D sprite;
		private SoundEffect sound;
		
		private EmigrantParty party;
		
		public GlitchResetScreen(Game game, EmigrantParty party)
			: base(game) {
			
			this.party = party;
		
			countdown = TIME * Game.TICKS_PER_SECOND;
			
			sprite = Game.Content.Load<Texture2D>(SPRITE);
			sound = Game.LoadSound(SOUND);
		}
		
		public override void Draw(SpriteBatch spriteBatch) {
			spriteBatch.Draw(
				sprite,
				new Vector2(
					(Game.DisplayArea.Center.X - sprite.Width / 2),
					(Game.DisplayArea.Center.Y - sprite.Height / 2)
				),
				Color.White
			);
		}
		
		public override void Update(ControlState state) {
			// Nulled after playing so the sound plays on only one tick.
			if (sound != null) {
				Game.PlaySound(sound);
				sound = null;
			}
		
			countdown = Math.Max(countdown - 1, 0);
			
			if (countdown == 0) {
				// The next screens are created only once the countdown has reached 0, not in the
				// constructor.
				SwitchTo = new WagonUnlockScreen(
					Game,
					new GlitchWagonType(Game),
					new RecoveryPlainsScene(Game, party)
				);
			}
			
			base.Update(state);
		}
	}
}
