/*
 * Runs an underwater on-foot stage in which one member swims toward a treasure chest placed
 * opposite the player. GameOver ends the game if the whole party is dead; otherwise it leaves the
 * member behind, resets the weapon and goes to MountainPassTransitionScene. Once the chest leaves
 * the Powerups list, CheckForWin draws one of nine weapons and builds two deferred scene
 * factories: opening the chest leads to OpenTreasureChestUnderwaterScene with that weapon, and
 * declining leads to the mountain pass. It then chains a message screen into a DecisionScreen
 * offering both choices.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class TreasureChestPickupUnderwaterScene : OnFootScene
    {
        /// <summary>
        /// The masculine pronouns here are changed to feminine ones by PartyMember.FormatMessage
        /// when the member is a woman.
        /// </summary>
        public const string TRANSITION_MESSAGE = "He felt that there had to be something super amazing inside, but he was hesitant and wasn't sure if he should open it.";

        /// <summary>
        /// '@' is replaced with the weapon description only after the name and pronoun formatting
        /// has run.
        /// </summary>
        public const string TRANSITION_MESSAGE_A = "He opened it up and found @.";

        public const string TRANSITION_MESSAGE_B = "He decided it was too scary to open.\n They continued on, swimming to the shore of the river.";

        public const string GAME_OVER_MESSAGE =
            "Their journey ended there.";

        /// <summary>
        /// The '*' and "him" are filled in through the party's and the member's FormatMessage.
        /// </summary>
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they left without him, swimming to the shore of the river.";

        public TreasureChestPickupUnderwaterScene(Game game, EmigrantParty emigrantParty, PartyMember member) : base(game, emigrantParty, member)
        {
            Backdrop = new UnderwaterBackdrop(this);

            // The player starts a quarter of the way in from the left and the chest a quarter of
            // the way in from the right, both at mid-height.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 3 / 4 + PlayArea.Max.X * 1 / 4,
                                        PlayArea.Center.Y));

            TreasureChest powerup = new TreasureChest(this, Vector2.Zero);

            powerup.MoveCenterTo(new Vector2(PlayArea.Min.X * 1 / 4 + PlayArea.Max.X * 3 / 4,
                                             PlayArea.Center.Y));
            
            Powerups.Add(powerup);

        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                string formattedMessage = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, formattedMessage,
                             new GameOverScreen(Game));
            }
            else
            {
                string formattedMessage = EmigrantParty.FormatMessage(
                       MEMBER_LOST_MESSAGE);
                formattedMessage = PartyMember.FormatMessage(formattedMessage);

                // The party's weapon goes back to its wagon type's weapon when the member is lost.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                SwitchTo = new MessageScreen(Game, formattedMessage,
                               new MountainPassTransitionScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // Fires once the chest has been removed from Powerups.
            if (Powerups.Count == 0)
            {
                string formattedTransitionMessage = EmigrantParty.FormatMessage(
                    TRANSITION_MESSAGE);
                formattedTransitionMessage = PartyMember.FormatMessage(
                    formattedTransitionMessage);

                // The weapon is created here, before the player decides, and is captured by the
                // open-chest factory.
                Weapon weapon = null;
                string weaponMessage = null;
                // Next(9) returns 0 to 8; cases 0 to 7 are listed and the default covers 8, so
                // each weapon has a 1 in 9 chance.
                switch (Game.Random.Next(9))
                {
                    case 0:
                        weapon = new LaserCannon(Game, false);
                        weaponMessage = "a laser cannon";
                        break;
                    case 1:
                        weapon = new MagicWand(Game, false);
                        weaponMessage = "a magic wand";
                        break;
                    case 2:
                        weapon = new NinjaStars(Game, false);
                        weaponMessage = "a bunch of ninja stars";
                        break;
                    case 3:
                        weapon = new Revolver(Game, false);
                        weaponMessage = "a revolver";
                        break;
                    case 4:
                        weapon = new Sword(Game, false);
                        weaponMessage = "a sword";
                        break;
                    case 5:
                        weapon = new Falcon(Game, false);
                        weaponMessage = "a trained falcon";
                        break;
                    case 6:
                         weapon = new DinoEggs(Game, false);
                        weaponMessage = "dinosaur eggs";                       
                        break;
                    case 7:
                       weapon = new GlitchPistol(Game, false);
                        // This description is inserted into the message exactly as written.
                        weaponMessage = "M.)65BI_+#xEx2";
                        break;
                    default:
                        weapon = new Uzi(Game, false);
                        weaponMessage = "an uzi";
                        break;
                }

                string openMessage = EmigrantParty.FormatMessage(
                    TRANSITION_MESSAGE_A);
                openMessage = PartyMember.FormatMessage(
                    openMessage);
                // Because '@' is replaced last, the pronoun swap never changes words inside the
                // weapon description.
                openMessage = openMessage.Replace("@", weaponMessage);

                // The factory builds its scenes only when it is invoked, using the weapon and text
                // captured above.
                Func<Scene> openScene = delegate 
                { 
                    return new MessageScreen(Game, openMessage,
                               new OpenTreasureChestUnderwaterScene(Game, EmigrantParty,
                                PartyMember, weapon));
                };
   
                string dontMessage = EmigrantParty.FormatMessage(
                    TRANSITION_MESSAGE_B);
                dontMessage = PartyMember.FormatMessage(
                    dontMessage);

                Func<Scene> dontScene = delegate 
                { 
                    return new MessageScreen(Game, dontMessage,
                               new MountainPassTransitionScene(Game, EmigrantParty));
                };
   
                // The factories and the choice labels are matched by position: index 0 "Open
                // Chest" goes with openScene and index 1 "Don't" with dontScene, so the two lists
                // must stay in the same order.
                List<Func<Scene>> sceneGenerators = new List<Func<Scene>>();
                sceneGenerators.Add(openScene);
                sceneGenerators.Add(dontScene);

                List<string> choices = new List<string>();
                choices.Add("Open Chest");
                choices.Add("Don't");

                DecisionScreen decisionScreen = new DecisionScreen(Game, this,
                    choices, sceneGenerators);

                // The hesitation message is shown first, and then the decision screen.
                SwitchTo = new MessageScreen(Game, formattedTransitionMessage,
                               decisionScreen);
            }
        }
    }
}
