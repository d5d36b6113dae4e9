// Stand-in for XNA 4.0's Microsoft.Xna.Framework.GamerServices (sign-in and marketplace), which
// MonoGame 3.8.3 does not have and which is not rebuilt here: nobody is ever signed in, the guide
// never shows, and the game always runs as a trial (unpaid).
using System;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class Gamer
    {
        private static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        public static SignedInGamerCollection SignedInGamers { get { return signedInGamers; } }
    }

    public class SignedInGamerCollection
    {
        /// <summary>
        /// Nobody signs in on this machine, so every index holds no gamer.
        /// </summary>
        public SignedInGamer this[PlayerIndex index] { get { return null; } }
    }

    public class SignedInGamer : Gamer
    {
        public static event EventHandler<SignedOutEventArgs> SignedOut;

        public PlayerIndex PlayerIndex { get; private set; }
        public GamerPrivileges Privileges { get; private set; }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get { return false; } }
    }

    public class SignedOutEventArgs : EventArgs
    {
        public SignedInGamer Gamer { get; private set; }
    }

    public static class Guide
    {
        /// <summary>
        /// The purchase check: always a trial (unpaid).
        /// </summary>
        public static bool IsTrialMode { get { return true; } }

        public static bool IsVisible { get { return false; } }

        /// <summary>
        /// There is no marketplace here, so nothing is bought.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }
}
