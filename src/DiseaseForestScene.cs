/*
 * The forest version of a disease scene. It sets the forest backdrop, puts the wagon a third of
 * the way across and scrolls the scene left. On switching scenes it advances the day and goes
 * through a message to the hunting scene.
 */
using System;

using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// Disease scene in the forest
    /// </summary>
    public class DiseaseForestScene : DiseaseScene
    {
        // Constants 

        public const string TRANSITION_MESSAGE = "Seeing some animals in an upcoming clearing, they hurried ahead. They needed to stock up on food for the long journey.";
      
        public DiseaseForestScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            Backdrop = new ForestBackdrop(this);

            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f,
                                                     PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));

            ScrollingVelocity = new Vector2(-1.0f, 0.0f);
        }

        public override void SwitchScenes()
        {
            // Random.Next(MAX_DAYS) gives 0 to MAX_DAYS-1, so adding 1 moves the day forward by 1
            // to MAX_DAYS. With MAX_DAYS 5 that is 1 to 5 days.
            EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1; // add random amount to make it look like this changed
            // The day line ends with a newline and a space before the transition text is appended.
            String message = "Day " + EmigrantParty.Day + "\n ";
            message += EmigrantParty.FormatMessage(DiseaseForestScene.TRANSITION_MESSAGE);
            SwitchTo = new MessageScreen(Game, 
                                         message,
                                         new HuntingForestScene(Game, EmigrantParty));
        }
    }
}
