using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// Union Troop Corpse
    /// 
    /// A corpse that scrolls with the scene; blackened when burned.
    /// </summary>
    public class UnionTroopCorpse : TemporaryObject
    {
        // constants
        public const string SPRITE = "Graphics/uniontroopcorpse";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="scene">The scene that we'll be adding to.</param>
        /// <param name="position">The position of the corpse, in the world space.</param>
        /// <param name="faceLeft">Does the object face left?</param>
        /// <param name="fire">Was the troop killed by fire?</param>
        public UnionTroopCorpse(ActionScene scene, Vector2 position, bool faceLeft, bool fire) :
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.MIDDLE)
        {
            // A black tint gives the burned look for troops killed by fire.
            Tint = fire ? Color.Black : Color.White;
            ScrollWithScene = true;
            // The sprite faces left by default, so it is flipped only for right-facing corpses.
            if (!faceLeft)
            {
                FlipHorizontally = true;
            }
        }
    }
}
