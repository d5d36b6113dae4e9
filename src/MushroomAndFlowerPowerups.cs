/*
 * Two pickup types. A Mushroom powerup has its own sprite and sound. A flower weapon powerup
 * carries a new HeldFlower, made for each FlowerPowerup created.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure {
    public class Mushroom : Powerup {

        public const string SOUND = "Sounds/minipowerup";
        public const string SPRITE = "Graphics/mushroom";

        public Mushroom(ActionScene scene, Vector2 position) : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, scene.Game.LoadSound(SOUND)) { }

    }

    public class FlowerPowerup : WeaponPowerup {

        public const string SPRITE = "Graphics/flower";

        public FlowerPowerup(ActionScene scene, Vector2 position) : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, new HeldFlower(scene.Game)) { }

    }
}
