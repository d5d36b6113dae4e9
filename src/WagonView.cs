/*
 * Holds what is needed to draw a wagon: the wagon and ox textures and the positions for the
 * emigrant and the ox. It has no logic of its own; every member is a plain get and set over a
 * private field.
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
    public class WagonView
    {
        private Texture2D sprite;
        private Texture2D oxSprite;
        /// <summary>
        /// Stored as given and never checked or changed by this class.
        /// </summary>
        private Vector2 emigrantPosition;
        private Vector2 oxPosition;

        public Texture2D Sprite
        {
            get { return sprite; }
            set { sprite = value; }
        }

        public Texture2D OxSprite
        {
            get { return oxSprite; }
            set { oxSprite = value; }
        }

        public Vector2 EmigrantPosition
        {
            get { return emigrantPosition; }
            set { emigrantPosition = value; }
        }

        public Vector2 OxPosition
        {
            get { return oxPosition; }
            set { oxPosition = value; }
        }
    }
}
