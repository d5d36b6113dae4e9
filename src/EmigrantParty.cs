/*
 * Holds the party's members, shared weapon, wagon type, food, decisions and day count, and draws
 * them as a heads-up strip laid out left to right from its bounds' corner. Damage and healing from
 * collisions arrive here and go to one member, chosen at random for damage and by lowest health
 * for healing. Each update advances every part and falls back to the wagon type's weapon once ammo
 * reaches zero. FormatMessage rewrites plural pronouns in event text for a one-member party.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class EmigrantParty : GameObject
    {
        public const int MAX_PARTY_MEMBERS = 3;
        public const int DISPLAY_WIDTH = 126;
        public const int DISPLAY_HEIGHT = 10;
        public const int BUFFER = 1;

        private List<PartyMember> partyMembers;
        private Weapon weapon;
        private WagonType wagonType;
        private FoodSupply foodSupply;
        private Texture2D hudBackground;
        private int day;
        private DecisionResults decisionResults;

        public const string HUD_BACKGROUND = "Graphics/hudbackground";

        public EmigrantParty(Game game, List<PartyMember> partyMembers, WagonType wagonType, FoodSupply foodSupply) :
            base(game, new BoundingRectangle(0, 0, DISPLAY_WIDTH, DISPLAY_HEIGHT))
        {
            this.partyMembers = partyMembers;
            this.foodSupply = foodSupply;
            this.wagonType = wagonType;
            weapon = wagonType.Weapon;
            hudBackground = this.Game.Content.Load<Texture2D>(HUD_BACKGROUND);
            decisionResults = new DecisionResults();
            day = 1;
            Layout();
        }

        public List<PartyMember> PartyMembers { get { return partyMembers; } }
        public Weapon Weapon { get { return weapon; } set { weapon = value; } }
        public WagonType WagonType { get { return wagonType; } set { wagonType = value; } }
        public int Day { get { return day; } set { day = value; } }
        public FoodSupply FoodSupply { get { return foodSupply; } }
        public DecisionResults DecisionResults { get  { return decisionResults; } set { decisionResults = value; } }
        /// <summary>
        /// Also true for an empty list, since zero dead equals zero members.
        /// </summary>
        public bool AllDead { get { return partyMembers.Where(pm=>pm.Dead).Count() == PartyMembers.Count; }  }       

        public void InitHealth()
        {
            foreach (PartyMember p in partyMembers)
                p.Health = wagonType.InitialHealth;
        }

        /// <summary>
        /// An empty party returns without effect; otherwise any member may be chosen, living or
        /// dead.
        /// </summary>
        public void TakeDamage(string deathMessage)
        {
            if (partyMembers.Count == 0)
                return;
            int index = Game.Random.Next(PartyMembers.Count);
            partyMembers[index].TakeDamage(deathMessage);
        }

        public PartyMember RandomAliveMember()
        {
            // Needs at least one living member: with none, the filtered list is empty and indexing
            // it throws.
            List<PartyMember> members = partyMembers.Where(a => !a.Dead).ToList();
            return members[Game.Random.Next(0, members.Count)];
        }

        public void Heal()
        {

            // Linear scan for the lowest health; starting above MAX_HEALTH lets any member win,
            // and strict < keeps the first one on ties. An empty party leaves index at -1 and
            // heals no one.
            int index = -1;
            int minHealth = PartyMember.MAX_HEALTH + 1;
            for (int i = 0; i < partyMembers.Count; i++)
            {
                if (partyMembers[i].Health < minHealth)
                {
                    index = i;
                    minHealth = partyMembers[i].Health;
                }
            }

            if (index != -1)
                partyMembers[index].Heal();
        }

        public void PickupWeapon(Weapon pickup)
        {
            // A pickup of the same type as a limited-ammo weapon adds its ammo to the held weapon;
            // otherwise, including when the held weapon of the same type has infinite ammo, the
            // pickup replaces it.
            if (pickup.GetType().Equals(weapon.GetType())
                && !weapon.InfiniteAmmo)
                weapon.Ammo += pickup.Ammo;
            else
                weapon = pickup;
        }

        public void Layout()
        {
            // Members are placed left to right, each one PartyMember.DISPLAY_WIDTH plus BUFFER
            // apart.
            Vector2 p = Bounds.Min;
            for (int i = 0; i < partyMembers.Count; i++)
            {
                partyMembers[i].MoveTo(p);
                p.X += PartyMember.DISPLAY_WIDTH + BUFFER;
            }

            p = Bounds.Min;
            // The weapon slot starts after room for MAX_PARTY_MEMBERS members, so it does not
            // shift in a smaller party; food follows after the weapon's width.
            p.X += PartyMember.DISPLAY_WIDTH * MAX_PARTY_MEMBERS + BUFFER * MAX_PARTY_MEMBERS;
            weapon.MoveTo(p);
            p.X += weapon.Bounds.Width + BUFFER;
            foodSupply.MoveTo(p);
        }

        public override void Update(ControlState state)
        {
            foreach (PartyMember p in partyMembers)
                p.Update(state);

            weapon.Update(state);
            foodSupply.Update(state);
            wagonType.Update(state);

            // Running out of ammo switches back to the wagon type's own weapon and resets its fire
            // counter.
            if (weapon.Ammo == 0)
            {
                weapon = wagonType.Weapon;
                weapon.ResetFireCounter();
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Layout runs on every draw, so a weapon swapped in Update or PickupWeapon is
            // positioned before it is drawn.
            Layout();

            // draw background
            spriteBatch.Draw(hudBackground, new Vector2(Bounds.Min.X - 1, Bounds.Min.Y - 1), Color.White);

            for (int i = 0; i < partyMembers.Count; i++)
            {
                partyMembers[i].Draw(spriteBatch);
            }

            weapon.Draw(spriteBatch);
            foodSupply.Draw(spriteBatch);
        }

        /// <summary>
        /// Only a one-member party changes wording. A they, They, them or Them seen while first is
        /// true becomes the member's name (their or Their becomes the name plus 's); other cases
        /// become gendered pronouns in the same capitalisation.
        /// </summary>
        private string FormatWord(string word, bool first)
        {
            if (partyMembers.Count != 1)
                return word;
            if (word.Equals("they") || word.Equals("They") || word.Equals("Them") || word.Equals("them"))
                if (first)
                    return partyMembers[0].Name;
            if (word.Equals("they"))
            {
                if (!partyMembers[0].Male)
                    return "she";
                return "he";
            }
            if (word.Equals("They"))
            {
                if (!partyMembers[0].Male)
                    return "She";
                return "He";
            }
            if (word.Equals("them"))
            {
                if (!partyMembers[0].Male)
                    return "her";
                return "him";
            }
            if (word.Equals("Them"))
            {
                if (!partyMembers[0].Male)
                    return "Her";
                return "Him";
            }
            if (word.Equals("their") || word.Equals("Their"))
                if (first)
                    return partyMembers[0].Name + "'s";
            if (word.Equals("their"))
            {
                if (!partyMembers[0].Male)
                    return "her";
                return "his";
            }
            if (word.Equals("Their"))
            {
                if (!partyMembers[0].Male)
                    return "Her";
                return "His";
            }
            return word;
        }

        public string FormatMessage(string message)
        {
            StringBuilder word = new StringBuilder(), result = new StringBuilder();
            // first stays true until a they or their word has been seen; them does not clear it,
            // so a leading them becomes the name and a later they becomes the name again.
            bool first = true;
            for(int i = 0; i < message.Length; i++)
            {
                // Words are runs of letters; each non-letter flushes the current word, possibly
                // empty, through FormatWord and is then copied as is. For one male member, "They
                // rest, they eat" becomes the name followed by " rest, he eat".
                if (!Char.IsLetter(message[i]))
                {
                    string w = word.ToString();
                    result.Append(FormatWord(w, first));
                    first = first && !w.Equals("They") && !w.Equals("they") && !w.Equals("Their") && !w.Equals("their");
                    result.Append(message[i]);
                    word = new StringBuilder();
                }
                else
                    word.Append(message[i]);
            }
            // Flushes the last word, which has no trailing non-letter.
            result.Append(FormatWord(word.ToString(), first));
            return result.ToString();

        }

        /// <summary>
        /// Fills all MAX_PARTY_MEMBERS slots with random members and adds a standard wagon and a
        /// new food supply.
        /// </summary>
        public static EmigrantParty Random(Game game)
        {
            List<PartyMember> members = new List<PartyMember>();
            for (int i = 0; i < MAX_PARTY_MEMBERS; i++)
                members.Add(PartyMember.Random(game));
            return new EmigrantParty(game, members, new StandardWagonType(game), new FoodSupply(game));
        }

        public static EmigrantParty RandomSingleton(Game game)
        {
            List<PartyMember> members = new List<PartyMember>();
            members.Add(PartyMember.Random(game));
            return new EmigrantParty(game, members, new StandardWagonType(game), new FoodSupply(game));
        }
    }
}
