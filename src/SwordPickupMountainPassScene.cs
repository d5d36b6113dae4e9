/*
 * An on-foot night scene in which one member walks to a sword a quarter of the way in from the
 * right edge. Once no powerups remain, a three-second countdown runs. After it, a message leads to
 * the ninja attack scene with the same member. A game over either ends the game, if the whole
 * party is dead, or leaves the member behind: the weapon is reset to the wagon's and play
 * continues with the pass transition scene.
 */
using System;

using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// Sword pickup scene
    /// </summary>
    public class SwordPickupMountainPassScene : OnFootScene
    {
        // Constants

        public const string TRANSITION_MESSAGE = "Turns out the sword was some kind of ancient magical thing, so a bunch of ninjas wanted it back.";

        public const string GAME_OVER_MESSAGE = "Their journey ended there.";

        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they left without him.";

        public const int TIME = 3; // seconds

        // Fields

        private int counter;

        // Methods

        public SwordPickupMountainPassScene(Game game, EmigrantParty emigrantParty, PartyMember member)
            : base(game, emigrantParty, member)
        {
            Backdrop = new NightMountainPassBackdrop(this);
            
            // A quarter of the way from the left edge, vertically centred, opposite the sword.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 3.0f / 4.0f + PlayArea.Max.X * 1.0f / 4.0f,
                                                     PlayArea.Center.Y));

            // position sword
            SwordPickup swordPickup = new SwordPickup(this, Vector2.Zero);
            swordPickup.MoveCenterTo(new Vector2(PlayArea.Min.X * 1.0f / 4.0f + PlayArea.Max.X * 3.0f / 4.0f,
                                                 PlayArea.Center.Y));
            // The sword is the only powerup, so an empty list means it has been picked up.
            Powerups.Add(swordPickup);
            
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                String message = PartyMember.FormatMessage(SwordPickupMountainPassScene.GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game,
                                             message,
                                             new GameOverScreen(Game));
            }
            else
            {
                String message = EmigrantParty.FormatMessage(SwordPickupMountainPassScene.MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // Leaving the member behind also drops any weapon picked up here, back to the
                // wagon type's weapon.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game,
                                             message,
                                             new OnFootMountainPassTransitionScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // if all power ups are gone
            if (Powerups.Count == 0)
            {
                // The countdown runs only while the powerup list is empty: 180 calls after pickup
                // at 60 ticks per second.
                counter = Math.Max(counter - 1, 0);
                if (counter == 0)
                {
                    String message = EmigrantParty.FormatMessage(SwordPickupMountainPassScene.TRANSITION_MESSAGE);
                    message = PartyMember.FormatMessage(message);
                    SwitchTo = new MessageScreen(Game,
                                                 message,
                                                 new NinjaAttackMountainPassScene(Game, EmigrantParty, PartyMember));
                }
            }
        }
    }
}
