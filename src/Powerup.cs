/*
 * Pickup object that scrolls with the scene. CollideWithPlayer plays its sound and flags it for
 * removal. The static Random factory picks a concrete powerup type by weighted chance.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	public class Powerup : ActionSceneObject {
		public const string DEFAULT_SOUND = "Sounds/powerup";
		
		private SoundEffect sound;
		
		public Powerup(ActionScene scene, Texture2D sprite, Vector2 position, SoundEffect sound)
			: base(scene, sprite, position) {
			
			this.sound = sound;
			ScrollWithScene = true;
		}
		
		/// <summary>
		/// Loads the default sound for each instance through Game.LoadSound.
		/// </summary>
		public Powerup(ActionScene scene, Texture2D sprite, Vector2 position)
			: this(scene, sprite, position, scene.Game.LoadSound(DEFAULT_SOUND)) {}
		
		public SoundEffect Sound {
			get { return sound; }
			set { sound = value; }
		}
		
		/// <summary>
		/// Virtual, so subclasses can add an effect; keep the sound and Remove steps when
		/// overriding.
		/// </summary>
		public virtual void CollideWithPlayer(PlayerCharacter c) {
			Game.PlaySound(sound);
			Remove = true;
		}
		
		/// <summary>
		/// One in three gives health. Otherwise one in 50 gives a special pick out of 9, where the
		/// default case makes Sword the only survivor of the 8 listed cases; each specific special
		/// is 1/675 overall. The rest pick one of 8 normal weapons, about 8.2% each.
		/// </summary>
		public static Powerup Random(ActionScene scene, Vector2 position) {
			if (scene.Game.Random.Next(3) == 0) {
				return new HealthPowerup(scene, position);
			} else {
				Powerup p;
				if (scene.Game.Random.Next(50) == 0) { // special power--ups
					int choice =
						scene.Game.Random.Next(9);
					switch (choice) {
						case 0:
							p = new FalconPowerup(scene, position);
							break;
						case 1:
							p = new LaserCannonPowerup(scene, position);
							break;
						case 2:
							p = new MagicWandPowerup(scene, position);
							break;
						case 3:
							p = new NinjaStarsPowerup(scene, position);
							break;
						case 4:
							p = new RevolverPowerup(scene, position);
							break;
						case 5:
							p = new UziPowerup(scene, position);
							break;
						case 6:
							p = new DinoEggPowerup(scene, position);
							break;
						case 7:
							p = new GlitchPistolPowerup(scene, position);
							break;
						default:
							p = new SwordPowerup(scene, position);
							break;
					}
				} else { // normal power--ups
					int choice =
						scene.Game.Random.Next(8);
					switch (choice) {
						case 0:
							p = new RocketLauncherPowerup(scene, position);
							break;
						case 1:
							p = new AKPowerup(scene, position);
							break;
						case 2:
							p = new ShotgunPowerup(scene, position);
							break;
						case 3:
							p = new BowPowerup(scene, position);
							break;
						case 4:
							p = new FlamethrowerPowerup(scene, position);
							break;
						case 5:
							p = new BombPowerup(scene, position);
							break;
						case 6:
							p = new RiflePowerup(scene, position);
							break;
						default:
							p = new LaserPowerup(scene, position);
							break;
					}
				}
				return p;
			}
		}
	} /* class Powerup */
}
