/*
 * Base scene background sized to the game's display area; its Draw is empty, so subclasses paint
 * the background themselves.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Backdrop : ActionSceneObject
    {
        public Backdrop(ActionScene scene) : base(scene, scene.Game.SingleWhitePixel, scene.Game.DisplayArea)
        {
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
        }
    }
}
