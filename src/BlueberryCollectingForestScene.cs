/*
 * Runs an on-foot forest level where one party member goes among five blueberry bushes, placed
 * apart from each other and from the player, until the Powerups list is empty. A coin flip then
 * picks either a bear ambush or a cave entrance, each shown after a message. If the member dies
 * and the whole party is dead, the game ends. Otherwise the party carries on without him to a
 * forest scene, using the wagon type's weapon.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure {
    public class BlueberryCollectingForestScene : OnFootScene {

        public const string TRANSITION_A_MESSAGE = "On his way back to the wagon * heard a noise in the trees.  A bear wanted the berries.";
        public const string TRANSITION_B_MESSAGE = "On his way back to the wagon * noticed an entrance to a cave.  He decided to investigate. ";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        public const int NUMBER_BLUEBERRY_BUSHES = 5;

        public BlueberryCollectingForestScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
                : base(game, emigrantParty, partyMember) {

            // Create the backdrop
            Backdrop = new ForestBackdrop(this);

            // Create the player
            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            // Create the berry bushes
            for (int i = 0; i < NUMBER_BLUEBERRY_BUSHES; i++) {
                BlueberryBush bush = new BlueberryBush(this, Vector2.Zero);
                // Loops with no retry limit until the bush overlaps neither an earlier bush nor
                // the player.
                do {
                    PlaceInSafePlayArea(bush);
                } while (Powerups.Any(op => op.Bounds.Intersects(bush.Bounds)) || bush.Bounds.Intersects(PlayerCharacter.Bounds));
                Powerups.Add(bush);
            }

        }

        public override void GameOver() {

            // Move to the next state
            string message;
            // AllDead is checked first. With nobody left, the message goes only through the
            // member's formatter.
            if (EmigrantParty.AllDead) {
                message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            } else {
                // The text passes through both formatters in turn: the party's first, then the
                // member's.
                message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // The party continues with the wagon type's weapon.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message, new GoodDayForestScene(Game, EmigrantParty));
            }

        }

        public override void CheckForWin() {

            // Move to the next level
            if (Powerups.Count==0) {
                string message;
                // Random.Next(2) returns 0 or 1, so each follow-up scene has an even chance.
                if (Game.Random.Next(2) == 1) {
                    message = EmigrantParty.FormatMessage(TRANSITION_A_MESSAGE);
                    message = PartyMember.FormatMessage(message);
                    SwitchTo = new MessageScreen(Game, message,
                                                    new BearAmbushForestScene(Game, EmigrantParty, PartyMember));
                } else {
                    message = EmigrantParty.FormatMessage(TRANSITION_B_MESSAGE);
                    message = PartyMember.FormatMessage(message);
                    SwitchTo = new MessageScreen(Game, message,
                                                    new CaveEntranceScene(Game, EmigrantParty, PartyMember));
                }
            }

        }

    }
}
