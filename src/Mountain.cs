/*
 * Draws a back-layer mountain that picks one of five sprites with equal odds and sizes its bounds
 * to that sprite. It is flipped horizontally half the time. Each update moves it by a quarter of
 * the scene's scroll velocity.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	class Mountain : BackgroundObject {
        public const string SPRITE_A = "Graphics/mountaina";
        public const string SPRITE_B = "Graphics/mountainb";
        public const string SPRITE_C = "Graphics/mountainc";
        public const string SPRITE_D = "Graphics/mountaind";
        public const string SPRITE_E = "Graphics/mountaine";
		public const float SCROLL_SPEED_SCALE = .25f;

        public Mountain(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.BACK) {
            ScrollWithScene = true;
            // Next(5) returns 0..4; the default branch covers 4.
            int spriteSelector = Game.Random.Next(5);
            switch (spriteSelector) {
                case 0:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_A);
                    break;
                case 1:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_B);
                    break;
                case 2:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_C);
                    break;
                case 3:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_D);
                    break;
                default:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_E);
                    break;
            }
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);
            FlipHorizontally = (Game.Random.Next(2) == 1);
		}

		public override void Update(ControlState state) {
			// base.Update is not called, so this is the only movement in this method. A scroll of
			// (-1, 0) moves the mountain 0.25 px left per update.
			MoveBy(Scene.ScrollingVelocity * SCROLL_SPEED_SCALE);
		}
	}
}
