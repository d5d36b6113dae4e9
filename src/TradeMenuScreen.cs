/*
 * Shows a trade menu over an action scene that is still drawn behind it: a health trade, two
 * weapon trades of different weapon types, and a Done button. Prices are set around the given
 * means with random noise when the screen is built, so they stay fixed while it is open. The
 * buttons carry out the trades themselves during the menu's update. This screen only watches the
 * Done button and then switches to the scene it was given.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
  public class TradeMenuScreen : Scene
  {
    public const int MENU_WIDTH = 90;
    public const int MENU_HEIGHT = 55;

    private ActionScene backdropScene;
    private Scene switchToScene;
    private EmigrantParty party;
    private VerticalMenu menu;
    private List<TradeButton> tradeButtons;
    private TextButton doneButton;

    private int meanHealthPrice;
    private int healthNoise;
    private int meanWeaponPrice;
    private int weaponNoise;

    public TradeMenuScreen(
      Game game,
      EmigrantParty party,
      ActionScene backdropScene,
      Scene switchToScene,
      int meanHealthPrice,
      int healthNoise,
      int meanWeaponPrice,
      int weaponNoise
    )
      : base(game)
    {
      this.backdropScene = backdropScene;
      this.switchToScene = switchToScene;
      this.party = party;
      this.meanHealthPrice = meanHealthPrice;
      this.healthNoise = healthNoise;
      this.meanWeaponPrice = meanWeaponPrice;
      this.weaponNoise = weaponNoise;
      
      // Centers the menu horizontally and rests it on the bottom of the title-safe area; for
      // example, a safe area 200 wide starting at x 10 gives x = 10 + (200 - 90) / 2 = 65.
      BoundingRectangle menuBounds = new BoundingRectangle(
        Game.TitleSafeArea.Min.X + (Game.TitleSafeArea.Width - MENU_WIDTH) / 2,
        Game.TitleSafeArea.Max.Y - MENU_HEIGHT,
        MENU_WIDTH,
        MENU_HEIGHT
      );
      menu = new VerticalMenu(Game, menuBounds);

      // Must run before the loop below, which reads the list it creates.
      generateTrades();

      foreach (TradeButton tradeButton in tradeButtons)
      {
        menu.Items.Add(tradeButton);
      }

      doneButton = new TextButton(Game, Vector2.Zero, "Done Trading");
      menu.Items.Add(doneButton);

      menu.Selected = true;
      menu.SelectedIndex = 0;
    }

    private void generateTrades()
    {
      tradeButtons = new List<TradeButton>();

      // Health upgrade
      int healthPowerupAmount = meanHealthPrice + Game.Random.Next(healthNoise) - healthNoise / 2;
      tradeButtons.Add(new HealthTradeButton(healthPowerupAmount, party));

      // One weapon upgrade
      int weaponPowerupAmount = meanWeaponPrice + Game.Random.Next(weaponNoise) - weaponNoise / 2;
      Weapon weapon = Weapon.RandomTradeWeapon(Game);
      tradeButtons.Add(new WeaponTradeButton(weapon, weaponPowerupAmount, party));

      // Another weapon upgrade
      Weapon weapon2 = null;
      // Redraws until the second weapon's type differs from the first, so RandomTradeWeapon must
      // be able to return at least two types for this loop to end.
      do
      {
        weapon2 = Weapon.RandomTradeWeapon(Game);
      }
      while (weapon2.GetType().Equals(weapon.GetType()));

      weaponPowerupAmount = meanWeaponPrice + Game.Random.Next(weaponNoise) - weaponNoise / 2;
      tradeButtons.Add(new WeaponTradeButton(weapon2, weaponPowerupAmount, party));
    }

    public override void Update(ControlState state)
    {
      base.Update(state);
      menu.Update(state);

      if (doneButton.ButtonPressed)
      {
        SwitchTo = switchToScene;
      }
    }

    public override void Draw(SpriteBatch spriteBatch)
    {
      // Draw the scene
      backdropScene.Draw(spriteBatch);

      // Draw the menu
      spriteBatch.Draw(
        Game.SingleWhitePixel,
        new Rectangle(
          (int)Math.Round(menu.Bounds.Min.X),
          (int)Math.Round(menu.Bounds.Min.Y),
          (int)Math.Round(menu.Bounds.Width),
          (int)Math.Round(menu.Bounds.Height)
        ),
        Color.Black
      );
      menu.Draw(spriteBatch);

      // Draw the cursor
      DrawCursor(spriteBatch);
    }
  }
}
