/*
 * An on-foot cave scene in which the member collects three powerups, all of one randomly chosen
 * gun type. The constructor centers the member and scatters the powerups so that none overlaps the
 * member or another powerup. CheckForWin sends the party to a forest scene once no powerups
 * remain. GameOver either ends the game when the whole party is dead, or leaves the member behind
 * and sends the rest to the same forest scene.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /*
     * A cave where you can get three guns
     */
    public class GunsCaveScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "* returned to the wagon with the guns.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        public const int NUM_POWERUPS = 3;

        public GunsCaveScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
            : base(game, emigrantParty, partyMember)
        {
            Backdrop = new CaveBackdrop(this);

            // place the emigrant in the middle
            this.PlayerCharacter.MoveCenterTo(this.PlayArea.Center);

            // add powerups
            int type = Game.Random.Next(NUM_POWERUPS);
            // The type is drawn once before the loop, so all three powerups are the same gun; for
            // example, type 1 gives three shotgun powerups.
            for (int i = 0; i < NUM_POWERUPS; i++)
            {                
                // assign the powerup according to the random type
                Powerup p;
                switch (type)
                {
                    case 0:
                        p = new AKPowerup(this, Vector2.Zero);
                        break;
                    case 1:
                        p = new ShotgunPowerup(this, Vector2.Zero);
                        break;
                    // Type 2 is the only other value Next(3) returns, and it gives rocket
                    // launchers.
                    default:
                        p = new RocketLauncherPowerup(this, Vector2.Zero);
                        break;
                }

                // place the object
                BoundingRectangle p1;
                // Placement is retried until the spot is clear of the member and of the powerups
                // already added. The new powerup is not in Powerups yet, so it is never tested
                // against itself.
                do
                {
                    PlaceInSafePlayArea(p);
                    p1 = p.Bounds;
                }
                while (p1.Intersects(this.PlayerCharacter.Bounds)
                    || Powerups.Any(p2 => p2.Bounds.Intersects(p.Bounds)));

                // add it
                this.Powerups.Add(p);
            }
        }

        public override void GameOver()
        {
            string message;
            if (EmigrantParty.AllDead)
            {
                message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                string startMessage = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                startMessage = PartyMember.FormatMessage(startMessage);

                // The member's guns are lost with him, and the party falls back to its wagon's
                // weapon.
                this.EmigrantParty.Weapon = this.EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, startMessage, new GoodDayForestScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // An empty Powerups list means no gun is left in the cave.
            if (this.Powerups.Count == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                SwitchTo = new MessageScreen(Game, message, new GoodDayForestScene(Game, EmigrantParty));
            }
        }
    }
}
