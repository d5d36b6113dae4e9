/*
 * Runs a desert on-foot scene with a pyramid at the top of the screen and an entrance object the
 * player must reach. The pyramid is centered horizontally on the display with its top at y 0. The
 * entrance is centered on the play area horizontally, with its bottom edge one pyramid height
 * below the top of the display area. Touching the entrance switches straight into the dark pyramid
 * scene with no message; dying either ends the game or continues without this member.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
  public class PyramidEntranceScene : OnFootScene
  {
    public const float SKY_HEIGHT = 45;

    public const string GAME_OVER_MESSAGE = "Their journey ended there.";
    public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

    private PyramidEntrance entrance;

    public PyramidEntranceScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
      : base(game, emigrantParty, partyMember)
    {
      Backdrop = new DesertBackdrop(this, SKY_HEIGHT);

      PlayerCharacter.MoveCenterTo(PlayArea.Center);

      BackgroundObject pyramid = new Pyramid(this, Vector2.Zero);
      // Subtracting half the pyramid's width from half the display width centers it horizontally.
      pyramid.MoveTo(new Vector2(Game.DisplayArea.Width / 2 - pyramid.Bounds.Width / 2, 0));
      BackgroundObjects.Add(pyramid);

      entrance = new PyramidEntrance(this, Vector2.Zero);
      entrance.MoveCenterTo(new Vector2(
        PlayArea.Center.X,
        Game.DisplayArea.Min.Y - entrance.Bounds.Height / 2 + pyramid.Bounds.Height
      ));
      BackgroundObjects.Add(entrance);
    }

    public override void GameOver()
    {
      if (EmigrantParty.AllDead)
      {
        // All party members are dead.  Game over.
        string message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
        SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
      }
      else
      {
        // Some party members died, and now we are stuck without a way out
        string message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
        message = PartyMember.FormatMessage(message);
        // Restores the wagon's weapon to the party before moving on.
        EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
        SwitchTo = new MessageScreen(Game, message, new PostOnFootDesertTransitionScene(Game, EmigrantParty));
      }
    }

    public override void CheckForWin()
    {
      if (PlayerCharacter.Bounds.Intersects(entrance.Bounds))
      {
        // Player has made it through the pyramid alive.  He has won!
        SwitchTo = new DarkPyramidScene(Game, EmigrantParty, PartyMember);
      }
    }
  }
}
