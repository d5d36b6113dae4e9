/*
 * A trade button that spends food to heal the party, offered only while some member is below full
 * health.
 */
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
  public class HealthTradeButton : TradeButton
  {
    public const string HEALTH_POWERUP_ICON = "Graphics/healthpowerup";

    /// <summary>
    /// The powerup amount shown on the button is fixed at 1.
    /// </summary>
    public HealthTradeButton(int foodAmount, EmigrantParty party)
      : base(
        party.Game.Content.Load<Texture2D>(HEALTH_POWERUP_ICON),
        1,
        foodAmount,
        party
      ) {
      // Nothing to do
    }

    public override bool CanTrade()
    {
      if (base.CanTrade())
      {
        // Give health only while some member is below 4
        return EmigrantParty.PartyMembers.Any(p => p.Health < PartyMember.MAX_HEALTH);
      }
      else
      {
        return false;
      }
    }

    public override void PerformTrade()
    {
      // The food check is repeated here so a direct call cannot take the supply below the price.
      if (EmigrantParty.FoodSupply.Amount >= FoodAmount)
      {
        EmigrantParty.FoodSupply.Amount -= FoodAmount;
        EmigrantParty.Heal();
      }
    }
  }
}
