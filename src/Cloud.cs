/*
 * Scrolling background cloud that picks one of three sprites at random and drifts with the scene
 * at a scaled speed.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    class Cloud : BackgroundObject
    {
	public const string SPRITE_A = "Graphics/clouda";
	public const string SPRITE_B = "Graphics/cloudb";
	public const string SPRITE_C = "Graphics/cloudc";

	/// <summary>
	/// Multiplier on the scene's scrolling velocity. A value of 1 matches the scene, 0.5 moves at
	/// half speed and 0 leaves the cloud still.
	/// </summary>
	private float scrollSpeedScale;

	public Cloud(ActionScene scene, Vector2 position) : this(scene, position, 1)
	{
	}

	public Cloud(ActionScene scene, Vector2 position, float scrollSpeedScale) : base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.BACK)
	{
	    this.scrollSpeedScale = scrollSpeedScale;

	    ScrollWithScene = true;

	    switch (Game.Random.Next(3))
	    {
		case 0:
		    Sprite = Game.Content.Load<Texture2D>(SPRITE_A);
		    break;
		case 1:
		    Sprite = Game.Content.Load<Texture2D>(SPRITE_B);
		    break;
		default:
		    Sprite = Game.Content.Load<Texture2D>(SPRITE_C);
		    break;
	    }

	    // The base was built with the single white pixel texture, so the bounds are resized here
	    // to the chosen sprite's size.
	    Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);
	}

	public override void Update(ControlState state)
	{
	    // Moves itself directly instead of calling base.Update.
	    MoveBy(Scene.ScrollingVelocity * scrollSpeedScale);
	}
    }
}
