/*
 * A good-day scene set in the forest. It supplies a forest backdrop through CreateBackdrop, and
 * SwitchScenes moves the party on to the river crossing transition.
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
    public class GoodDayForestScene : GoodDayScene
    {
        public GoodDayForestScene(Game game, EmigrantParty emigrantParty): base(game, emigrantParty)
        {
        }

        public override Backdrop CreateBackdrop()
        {
            return new ForestBackdrop(this);
        }

        public override void SwitchScenes()
        {
            SwitchTo = new RiverCrossingTransitionScene(Game, EmigrantParty);
        }
    }
}
