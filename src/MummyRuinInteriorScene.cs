/*
 * Sets up an on-foot scene inside a ruin. The party member starts at the play area's center, a
 * powerups component is added, and mummies are placed at random on the left or right side.
 * Clearing every enemy shows an escape message and moves on to the post-on-foot desert transition.
 * GameOver ends the game if the whole party is dead. Otherwise it shows a member-lost message,
 * restores the wagon type's weapon and continues to the same transition.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// Mummy Ruin Interior Scene
    /// </summary>
    /// 
    public class MummyRuinInteriorScene : OnFootScene
    {
        // constants
        public const string TRANSITION_MESSAGE = "* ran from the ruins back to the wagon.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.  * became another mummy.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";
        public const int NUM_MUMMIES = 100;

        // constructor
        public MummyRuinInteriorScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember) :
            base(game, emigrantParty, partyMember)
        {
            Backdrop = new RuinInteriorBackdrop(this);

            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            Components.Add(new Powerups(this, 1));

            // There are 100 placement attempts. A mummy whose clamped bounds intersect any enemy
            // already added is dropped, so fewer than NUM_MUMMIES may appear.
            for (int i = 0; i < NUM_MUMMIES; i++)
            {
                Mummy m = new Mummy(this, Vector2.Zero);
                if (Game.Random.Next(2) == 0)
                {
                    PlaceLeftOfPlayArea(m);
                }
                else
                {
                    PlaceRightOfPlayArea(m);
                }
                // The mummy is clamped before the overlap test, so the test checks the position it
                // will actually have.
                m.ConstrainToPlayArea();
                // there can be no overlaps - for mummies
                if (!EnemyCharacters.Any(om => om.Bounds.Intersects(m.Bounds)))
                {
                    EnemyCharacters.Add(m);
                }
            }
        }

        public override void GameOver()
        {
            // everyone died
            if (EmigrantParty.AllDead)
            {
                string gameOverMessage = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, gameOverMessage, new GameOverScreen(Game));
            }
            // there are survivors
            else
            {
                string memberLostMessage = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                memberLostMessage = PartyMember.FormatMessage(memberLostMessage);
                // The party's weapon is reset to the wagon type's weapon before the scene
                // switches.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, memberLostMessage, new PostOnFootDesertTransitionScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // killed all the mummies
            if (EnemyCharacters.Count == 0)
            {
                // This branch runs on any check where the enemy list is empty. The message is
                // filled from the party first and then from the member.
                string transitionMessage = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                transitionMessage = PartyMember.FormatMessage(transitionMessage);
                SwitchTo = new MessageScreen(Game, transitionMessage, new PostOnFootDesertTransitionScene(Game, EmigrantParty));
            }
        }
    }
}
