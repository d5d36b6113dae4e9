/*
 * Supplies the plains variant of GoodDayScene through two overrides: CreateBackdrop returns a
 * NightPlainsBackdrop, and SwitchScenes sets the next scene to RiverSwimmingTransitionScene.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace WagonAdventure
{
    /// <summary>
    /// Good day scene for the plains
    /// </summary>
    public class GoodDayPlainsScene : GoodDayScene
    {

        public GoodDayPlainsScene(Game game, EmigrantParty emigrantParty)
            :
            base(game, emigrantParty)
        {

        }

        public override Backdrop CreateBackdrop()
        {
            return new NightPlainsBackdrop(this);
        }

        public override void SwitchScenes()
        {
            SwitchTo = new RiverSwimmingTransitionScene(Game, EmigrantParty);
        }
    }
}
