/*
 * Base for scene objects that only do work in Update: Draw is empty, so subclasses such as enemy
 * spawners never appear on screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class ActionSceneComponent : ActionSceneObject
    {
        
      
        /// <summary>
        /// The white pixel sprite at the origin is never drawn, because Draw does nothing.
        /// </summary>
        public ActionSceneComponent(ActionScene scene) : base(scene, scene.Game.SingleWhitePixel, Vector2.Zero)
        {
            
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            
        }
    }
 }
