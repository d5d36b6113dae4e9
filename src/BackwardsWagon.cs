/*
 * Player wagon that moves opposite to the input and draws itself mirrored. The wagon, ox, lead
 * emigrant and weapon are each drawn flipped horizontally, and their left-based offsets are
 * reflected across the wagon's width. The ox sprite and the offsets come from the party's wagon
 * view once, in the constructor. The party and its weapon are read on every draw.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
	public class BackwardsWagon : PlayerCharacter
	{
		private SittingEmigrantRenderer emigrantRenderer;

		private Texture2D oxSprite;
		private Vector2 emigrantPosition;
		private Vector2 oxPosition;

		public BackwardsWagon(ActionScene scene, Vector2 position)
			: base(scene, scene.EmigrantParty.WagonType.View.Sprite, position)
		{
			emigrantRenderer = new SittingEmigrantRenderer(Game.Content);

			oxSprite = scene.EmigrantParty.WagonType.View.OxSprite;
			oxPosition = scene.EmigrantParty.WagonType.View.OxPosition;
			emigrantPosition = scene.EmigrantParty.WagonType.View.EmigrantPosition;
		}

		public override void Update(ControlState state)
		{
			Vector2 direction = state.MoveDirection;
			// Negating the wagon-type speed reverses the input, so pushing right moves the wagon
			// left.
			Velocity = direction * -Scene.EmigrantParty.WagonType.Speed;
			base.Update(state);
		}

		public override void Draw(SpriteBatch spriteBatch)
		{
			// While invincible, the tint alternates between red and white every 5 frames. For
			// example, a countdown of 12 gives 12/5 = 2, which is even, so the tint is red.
			bool flashing = InvincibleCountDown > 0 &&
				(InvincibleCountDown / 5) % 2 == 0;
			Color modulateColorWith = flashing ? Color.Red : Color.White;

			spriteBatch.Draw(
				Sprite, Bounds.Min, null, modulateColorWith, 0,
				Vector2.Zero, new Vector2(1, 1), SpriteEffects.FlipHorizontally, 0);

			// A left-based offset is mirrored by subtracting it from the width and then
			// subtracting the sprite's own width. For example, width 40, ox X 30 and ox sprite
			// width 8 give an X offset of 2.
			Vector2 oxOffset = new Vector2(Bounds.Width - oxPosition.X, oxPosition.Y);
			oxOffset -= new Vector2(oxSprite.Width, 0);

			spriteBatch.Draw(
				oxSprite, Bounds.Min + oxOffset, null, modulateColorWith, 0,
				Vector2.Zero, new Vector2(1, 1), SpriteEffects.FlipHorizontally, 0);

			// Only the first party member is drawn, and none is drawn when the party is empty.
			if (Scene.EmigrantParty.PartyMembers.Count != 0)
			{
				Vector2 emigrantOffset = new Vector2(
					Bounds.Width - emigrantPosition.X, emigrantPosition.Y);
				emigrantOffset -= new Vector2(3, 0);
				emigrantRenderer.Draw(spriteBatch, Bounds.Min + emigrantOffset,
					Scene.EmigrantParty.PartyMembers[0].FaceNumber,
					modulateColorWith, true);
			}

			// The grip point in unflipped wagon space is shifted so the weapon's handle lands on
			// it, then mirrored in the same way as the ox.
			Vector2 weaponOffset =
				emigrantPosition + SittingEmigrantRenderer.GUN_POSITION;
			weaponOffset -= Scene.EmigrantParty.Weapon.SideView.HandlePosition;
			weaponOffset = new Vector2(Bounds.Width - weaponOffset.X, weaponOffset.Y);
			weaponOffset -= new Vector2(Scene.EmigrantParty.Weapon.SideView.Sprite.Width, 0);
			weaponOffset += Bounds.Min;

			spriteBatch.Draw(
				Scene.EmigrantParty.Weapon.SideView.Sprite,
				weaponOffset, null, modulateColorWith, 0,
				Vector2.Zero, new Vector2(1, 1), SpriteEffects.FlipHorizontally, 0);
		}
	}
}
