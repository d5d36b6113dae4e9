/*
 * Base for characters: a MovingObject whose projectile-hit hook does nothing unless a subclass
 * overrides it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace WagonAdventure
{
    public class Character : MovingObject
    {
        public Character(ActionScene scene, Texture2D sprite, Vector2 position) : base(scene, sprite, position)
        {
            
        }
        public virtual void CollideWithProjectile(Projectile p)
        {

        }
    }
}
