/*
 * Vehicle whose sprite, ox and seat offsets come from the current wagon type's rafting view, read
 * when the raft is created.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    class Raft : Vehicle
    {
        public Raft(ActionScene scene, Vector2 position) :
            base(scene, position, scene.EmigrantParty.WagonType.RaftingView)
        {
        }
    }
}
