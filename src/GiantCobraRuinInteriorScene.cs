/*
 * Runs the on-foot fight inside the ruins, where one party member faces three giant cobras. The
 * constructor centers the player, adds one powerup and places the cobras without overlap. Killing
 * every enemy sends the member back to the wagon. If the member dies, the journey ends only when
 * the whole party is dead; otherwise it goes on without them.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class GiantCobraRuinInteriorScene : OnFootScene
    {

        public const string TRANSITION_MESSAGE = "* ran from the ruins back to the wagon.";

        public const string GAME_OVER_MESSAGE = "Their journey ended there.  A giant cobra swallowed *'s body whole.";

        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        public const int NUM_COBRAS = 3;

        public GiantCobraRuinInteriorScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
            : base(game, emigrantParty, partyMember)
        {
            Backdrop = new RuinInteriorBackdrop(this);

            PlayerCharacter.MoveCenterTo(PlayArea.Center);
            Components.Add(new Powerups(this, 1));


            for (int i = 0; i < NUM_COBRAS; i++)
            {
                GiantCobra cobra = new GiantCobra(this, Vector2.Zero);
                // Placement is retried until this cobra overlaps none already added; the loop has
                // no retry limit.
                do
                {
                    PlaceBelowOrSideOfPlayArea(cobra);
                } while (EnemyCharacters.Any(oc => oc.Bounds.Intersects(cobra.Bounds)));
                EnemyCharacters.Add(cobra);
            }
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                // Only the member's name is filled into the game-over text.
                string m = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, m, new GameOverScreen(Game));
            }
            else
            {
                // Party details are filled in first, then the member's, into the same string.
                string m = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                m = PartyMember.FormatMessage(m);

                // The party's weapon goes back to the one the wagon type carries.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, m, new PostOnFootDesertTransitionScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // The win test counts every enemy character, not only cobras.
            if (EnemyCharacters.Count == 0)
            {
                string m = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                m = PartyMember.FormatMessage(m);
                SwitchTo = new MessageScreen(Game, m, new PostOnFootDesertTransitionScene(Game, EmigrantParty));
            }
        }

    }
}
