/*
 * Runs a cave fight against a fixed group of giant spiders placed at the start, with one powerup
 * component. Clearing every enemy shows the escape message. Losing while someone in the party
 * survives drops this member. Both outcomes lead to the good-day forest scene, while a fully dead
 * party gets the game over screen.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace WagonAdventure
{
    public class GiantSpiderCaveScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "* ran from the cave back to the wagon.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there in that cold dark cave.  The spiders planted eggs in *'s corpse.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        public const int NUM_SPIDERS = 4;

        public GiantSpiderCaveScene(Game game, EmigrantParty emigrantParty,
            PartyMember partyMember) : base(game, emigrantParty, partyMember)
        {
            Backdrop = new CaveBackdrop(this);

            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            Components.Add(new Powerups(this, 1));

            // All NUM_SPIDERS spiders are created up front, each placed below or beside the play
            // area, so the enemy list is full from the first update.
            for (int i = 0; i < NUM_SPIDERS; i++)
            {
                GiantSpider spider = new GiantSpider(this, Vector2.Zero);
                PlaceBelowOrSideOfPlayArea(spider);
                EnemyCharacters.Add(spider);
            }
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

                // Resets the party weapon to the wagon type's weapon before the wagon journey
                // resumes without this member.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                SwitchTo = new MessageScreen(Game, message,
                    new GoodDayForestScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // Since the constructor adds every spider, an empty list means the whole group has
            // been cleared.
            if (EnemyCharacters.Count == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);

                SwitchTo = new MessageScreen(Game, message, new GoodDayForestScene(Game, EmigrantParty));
            }
        }
    }
}
