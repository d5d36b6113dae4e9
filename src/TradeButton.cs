/*
 * Base class for menu buttons that trade food for a powerup, drawn as a row: powerup icon, amount,
 * the word "for", food icon and food price. Each Update recomputes through the overridable
 * CanTrade whether the trade is allowed, and picks the denied or success sound to match. It calls
 * the subclass's PerformTrade only when the trade is allowed and the button was pressed. Draw
 * reuses the availability from the last Update to grey out the whole row.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
  public abstract class TradeButton : Button
  {
    public const string FOOD_POWERUP_ICON = "Graphics/foodpowerup";
    public const string CANT_TRADE_SOUND = "Sounds/beepbeeplow";
    public const string PERFORM_TRADE_SOUND = "Sounds/powerup";

    // Position and bounds in screen coordiantes
    public const int WIDTH = 81;
    public const int HEIGHT = 8;

    private Texture2D powerupIcon;
    private int powerupAmount;
    private Texture2D foodPowerupIcon;
    private int foodAmount;
    private EmigrantParty party;
    // Whether the tradebutton is available
    private bool canTrade;

    private SoundEffect cantTradeSound;
    private SoundEffect performTradeSound;

    public abstract void PerformTrade();

    public TradeButton(
      Texture2D powerupIcon,
      int powerupAmount,
      int foodAmount,
      EmigrantParty party
    )
      : base(party.Game, new BoundingRectangle(0, 0, WIDTH, HEIGHT))
    {
      this.powerupIcon = powerupIcon;
      this.powerupAmount = powerupAmount;
      this.foodAmount = foodAmount;
      this.party = party;
      
      foodPowerupIcon = Game.Content.Load<Texture2D>(TradeButton.FOOD_POWERUP_ICON);

      cantTradeSound = Game.LoadSound(CANT_TRADE_SOUND);
      performTradeSound = Game.LoadSound(PERFORM_TRADE_SOUND);

      // Starts false, so anything drawn before the first Update appears gray.
      canTrade = false;
    }

    public EmigrantParty EmigrantParty  {
      get {
        return party;
      }
    }

    public int FoodAmount {
      get {
        return foodAmount;
      }
    }

    /// <summary>
    /// Subclasses extend this with their own conditions; this base check only makes sure the food
    /// supply covers the price.
    /// </summary>
    public virtual bool CanTrade()
    {
      // Check if we have enough food
      return party.FoodSupply.Amount >= foodAmount;
    }

    public override void Update(ControlState state)
    {
      // Availability is computed before the sound and the trade, so both use this frame's value.
      canTrade = CanTrade();

      if (!canTrade)
      {
        Sound = cantTradeSound;
      }
      else
      {
        Sound = performTradeSound;
      }

      if (canTrade && ButtonPressed)
      {
        PerformTrade();
      }

      base.Update(state); 
    }

    public override void Draw(SpriteBatch spriteBatch)
    {
      base.Draw(spriteBatch);

      Vector2 position = Bounds.Min;
      Color color = canTrade ? Color.White : Color.Gray;

      // Draw the powerup icon.  Shift a bit for the borders.
      spriteBatch.Draw(
        powerupIcon,
        position - new Vector2(0, 1),
        color
      );
      // Each step moves the pen right by what was just drawn plus a one-pixel gap.
      position.X += powerupIcon.Width + 1;

      // Draw the amount
      Vector2 amountPosition = new Vector2(
        position.X,
        position.Y + (Bounds.Height - TextRenderer.CHARACTER_HEIGHT) / 2
      );
      // Infinite ammo is shown as 999; three digits are shown, padded with zeros, e.g. 7
      // becomes "007".
      string amountStr = string.Format("{0:000}", powerupAmount == Weapon.INFINITE_AMMO ? 999 : powerupAmount);
      Game.TextRenderer.Draw(spriteBatch, amountPosition, color, amountStr);
      // Three digits wide, matching the padded amount.
      position.X += 3 * TextRenderer.CHARACTER_WIDTH + 3 * TextRenderer.INTER_CHARACTER_WIDTH;

      // Draw the for token
      amountPosition = new Vector2(
        position.X,
        position.Y + (Bounds.Height - TextRenderer.CHARACTER_HEIGHT) / 2
      );
      Game.TextRenderer.Draw(spriteBatch, amountPosition, color, " for ");

      // Five characters, the length of " for " including its spaces.
      position.X += 5 * TextRenderer.CHARACTER_WIDTH + 5 * TextRenderer.INTER_CHARACTER_WIDTH;

      // Draw food powerup icon
      spriteBatch.Draw(
        foodPowerupIcon,
        position - new Vector2(0, 1),
        color
      );

      position.X += foodPowerupIcon.Width + 1;

      // Draw the food amount
      amountPosition = new Vector2(
        position.X,
        position.Y + (Bounds.Height - TextRenderer.CHARACTER_HEIGHT) / 2
      );
      // Pads to two digits, so 5 shows as "05"; prices of 100 or more print every digit and make
      // the row wider.
      string foodAmountStr = string.Format("{0:00}", foodAmount);
      Game.TextRenderer.Draw(spriteBatch, amountPosition, color, foodAmountStr);
    }
  }
}
