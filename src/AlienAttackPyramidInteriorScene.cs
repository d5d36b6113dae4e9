/*
 * Runs an on-foot fight in a pyramid interior where a fixed supply of aliens trickles in at
 * random, at most one per update, from below or beside the play area. The constructor centers the
 * player, adds a powerup component and fills the alien supply. Update spends that supply, and
 * CheckForWin ends the scene once it is spent and the field is clear. GameOver either ends the
 * whole game or loses only this party member.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace WagonAdventure
{
    public class AlienAttackPyramidInteriorScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "* ran back to the wagon.  The green men chased them in a flying saucer.";
        public const string GAME_OVER_MESSAGE = "The party's journey ended there.  The green men probed *'s orifices.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        public const double ALIEN_P = 0.05;

        public const int NUM_ALIENS = 12;
        /// <summary>
        /// Aliens still to spawn. It starts at NUM_ALIENS and only Update lowers it.
        /// </summary>
        private int aliensLeft;

        public AlienAttackPyramidInteriorScene(Game game, EmigrantParty emigrantParty,
            PartyMember partyMember) : base(game, emigrantParty, partyMember)
        {
            Backdrop = new PyramidInteriorBackdrop(this);

            PlayerCharacter.MoveCenterTo(PlayArea.Center);
            
            Components.Add(new Powerups(this, 1));

            aliensLeft = NUM_ALIENS;
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                string deathMessage = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, deathMessage, new GameOverScreen(Game));
            }
            else
            {
                string message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);

                // Resets the party weapon to the wagon type's weapon before the journey goes on
                // without this member.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                SwitchTo = new MessageScreen(Game, message,
                    new PostOnFootDesertTransitionScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // Both conditions are needed, because EnemyCharacters is empty before the first spawn
            // and checking it alone would end the scene at once.
            if (aliensLeft == 0 && EnemyCharacters.Count == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                SwitchTo = new MessageScreen(Game, message,
                    new SaucerAttackDesertScene(Game, EmigrantParty));
            }
        }

        public override void Update(ControlState state)
        {
            // NextDouble is in [0, 1), so the test passes with a chance of about ALIEN_P, which is
            // roughly one update in 20. At that rate all 12 aliens take around 240 updates on
            // average to appear.
            if (aliensLeft > 0 && Game.Random.NextDouble() > (1 - ALIEN_P))
            {
                aliensLeft--;
                Alien alien = new Alien(this, Vector2.Zero);
                PlaceBelowOrSideOfPlayArea(alien);
                EnemyCharacters.Add(alien);
            }

            base.Update(state);
        }
    }
}
