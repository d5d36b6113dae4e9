/*
 * Runs an on-foot scene in a snowy mountain pass in which the player walks a peaceful emigrant
 * over to a randomly generated stranger to recruit them. The constructor creates the stranger's
 * PartyMember and a matching OtherEmigrantOnFoot drawn with its face number. CheckForWin adds that
 * member to the party once the two figures overlap. If the walking member dies, GameOver either
 * ends the game or, when others survive, leads through the lost-member message to
 * IntroFallingScene.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class MemberPickupMountainPassScene : OnFootScene
    {
        public const double SNOW_P = 0.5;
        public const string GAME_OVER_MESSAGE = "The party's journey ended" +
            " there.";
        public const string TRANSITION_MESSAGE = "It was a lost traveler" +
            " named *.  He joined their party.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the" +
            " wagon they carried on without him.  Distracted by grief, they accidentally" +
            " drove off a cliff.";
        public const int TIME = 3;

        private PartyMember pickup;
        private OtherEmigrantOnFoot other;

        public MemberPickupMountainPassScene(Game game, EmigrantParty emigrantParty,
            PartyMember member) :
            base(game, emigrantParty, member)
        {
            Backdrop = new MountainPassBackdrop(this, true);
            // Three quarters of Min plus a quarter of Max puts the player a quarter of the way
            // across, e.g. 0 to 320 gives 80. The stranger below uses the mirrored weights and
            // lands at 240.
            PlayerCharacter.MoveCenterTo(new Vector2(
                PlayArea.Min.X * 3.0f / 4.0f + PlayArea.Max.X * 1.0f / 4.0f,
                PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
            (PlayerCharacter as EmigrantOnFoot).Peaceful = true;

            Components.Add(new SnowStorm(this, SNOW_P));

            // create other
            pickup = PartyMember.Random(Game);
            // The figure starts at the origin and is moved into place right after, once its size
            // is known.
            other = new OtherEmigrantOnFoot(this,
                Vector2.Zero, pickup.FaceNumber);
            other.MoveCenterTo(new Vector2(
                PlayArea.Min.X * 1.0f / 4.0f + PlayArea.Max.X * 3.0f / 4.0f,
                PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
            // The stranger goes into BackgroundObjects rather than EnemyCharacters, so it is not
            // counted as an enemy and is only checked through its bounds in CheckForWin.
            BackgroundObjects.Add(other);
            ScrollingVelocity = new Vector2(0.0f, 0.0f);
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                string message1 = PartyMember.FormatMessage(
                    GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message1,
                    new GameOverScreen(Game));
            }
            else
            {
                string message2 = EmigrantParty.FormatMessage(
                    MEMBER_LOST_MESSAGE);
                message2 = PartyMember.FormatMessage(message2);
                // The party's Weapon is reset to the wagon type's weapon before moving on without
                // this member.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message2,
                    new IntroFallingScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            if (other.Bounds.Intersects(PlayerCharacter.Bounds))
            {
                string message1 = EmigrantParty.FormatMessage(
                    TRANSITION_MESSAGE);
                // The second formatting pass uses pickup rather than PartyMember, so the message
                // names the stranger who joins.
                message1 = pickup.FormatMessage(message1);
                // The new member is added only once the figures overlap, just before the scene
                // switches.
                EmigrantParty.PartyMembers.Add(pickup);
                SwitchTo = new MessageScreen(Game, message1,
                    new AfterPickupMountainPassScene(Game, EmigrantParty));
            }
        }
    }
}
