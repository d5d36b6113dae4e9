/*
 * Models one emigrant: face, sex, name, health, disease and an optional death message, drawn as a
 * face with up to four hearts. FormatMessage puts the name in place of '*' and, for a woman, swaps
 * masculine pronouns word by word. TakeDamage and Heal move health by one within its limits;
 * damage restarts a flicker countdown that Update runs down and Draw uses to tint the face and
 * hearts red. Update also clears Highlight. Random builds a member from a sex-matched name list
 * and half of the face range.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class PartyMember : GameObject
    {
        /// <summary>
        /// Random picks a name uniformly by index, so a name listed twice is twice as likely to be
        /// drawn.
        /// </summary>
        public static readonly string[] MALE_NAMES = { "Frank", "Richard", "Thomas", "Andrew", "Michael", "Robert", "James", "David", 
            "John", "Richard", "Christopher", "Charles", "Daniel", "George", "Kevin", "Jim", "Jason", "Steven", "Mark",
            "Luke", "Jeffrey", "Scott", "Eric", "Peter", "Paul", "Henry", "Adam", "Aaron", "Abraham", "Henry", "Walter",
            "Oscar", "William" };
        public static readonly string[] FEMALE_NAMES = { "Nicole", "Kimberly", "Susan", "Anne", "Lucille", "Catherine", "Jessica", 
            "Mary", "Laura", "Rachael", "Donna", "Courtney", "Sarah", "Elizabeth", "Maria", "Lisa", "Pamela", "Cheryl", "Rose", 
            "Julia", "Rebecca", "Tina", "Amanda", "Michelle", "Virginia", "Ruth", "Hannah", "Margaret" };

        /// <summary>
        /// Draw shows at most four hearts, two per row, so health above 4 would not show.
        /// </summary>
        public const int INITIAL_HEALTH = 4;
        public const int MAX_HEALTH = 4;

        /// <summary>
        /// Ticks of red flicker after a hit; the colour switches every FLICKER_PERIOD ticks.
        /// </summary>
        public const int FLICKER_LENGTH = 60;
        public const int FLICKER_PERIOD = 5;

        public const string HEART_SPRITE = "Graphics/heart";

        public static int FACE_WIDTH = 10;
        public static int FACE_HEIGHT = 10;
        public static int NUM_FACES = 16;

        /// <summary>
        /// Size of the bounds passed to the base: a face followed by two columns of hearts.
        /// </summary>
        public const int DISPLAY_WIDTH = 22;
        public const int DISPLAY_HEIGHT = 10;

        public const int HIGHLIGHT_OFFSET = 0;

        private FaceRenderer faceRenderer;
        private Texture2D heartSprite;

        private int faceNumber;
        private bool male;
        private string name;

        private int health;

        private string deathMessage;

        /// <summary>
        /// Set to FLICKER_LENGTH by TakeDamage, reduced by one in each Update and clamped at zero.
        /// </summary>
        private int flickerCountDown;

        /// <summary>
        /// Update clears this, so a caller must set it after Update and before Draw in every frame
        /// for the underline to appear.
        /// </summary>
        private bool highlight;

        /// <summary>
        /// Null means healthy; any non-null value tints the face green-yellow in Draw.
        /// </summary>
        private string disease;

        public PartyMember(Game game, int faceNumber, bool male, string name)
            : base(game, new BoundingRectangle(0, 0, DISPLAY_WIDTH, DISPLAY_HEIGHT))
        {
            this.faceNumber = faceNumber;
            this.male = male;
            this.name = name;
            this.health = INITIAL_HEALTH;

            faceRenderer = new FaceRenderer(game.Content);
            heartSprite = game.Content.Load<Texture2D>(HEART_SPRITE);

            highlight = false;
        }

        public int FaceNumber
        {
            get
            {
                return faceNumber;
            }

            set
            {
                faceNumber = value;
            }
        }

        public bool Male
        {
            get
            {
                return male;
            }

            set
            {
                male = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public int Health
        {
            get
            {
                return health;
            }

            // Not clamped here, unlike Heal and TakeDamage, so any value can be set directly.
            set
            {
                health = value;
            }
        }

        public bool Dead
        {
            // Zero or negative health counts as dead.
            get
            {
                return health <= 0;
            }
        }

        public string Disease
        {
            get
            {
                return disease;
            }

            set
            {
                disease = value;
            }
        }

        public bool Highlight
        {
            get { return highlight; }
            set { highlight = value; }
        }

        public string DeathMessage
        {
            // Stays null until a TakeDamage call brings health to zero.
            get
            {
                return deathMessage;
            }
        }

        /// <summary>
        /// Matches whole words only and is case-sensitive: "him" and "his" both become "her", a
        /// word like "HIM" stays as it is, and "her" passes through unchanged.
        /// </summary>
        private string MakeWordFemale(string word)
        {
            if (word.Equals("him"))
            {
                word = "her";
            }
            else if (word.Equals("Him"))
            {
                word = "Her";
            }
            else if (word.Equals("his"))
            {
                word = "her";
            }
            else if (word.Equals("His"))
            {
                word = "Her";
            }
            else if (word.Equals("he"))
            {
                word = "she";
            }
            else if (word.Equals("He"))
            {
                word = "She";
            }
            else if (word.Equals("himself"))
            {
                word = "herself";
            }
            else if (word.Equals("Himself"))
            {
                word = "Herself";
            }
            return word;
        }

        private string MakeMessageFemale(string message)
        {
            // Letters collect in wordBuilder; each non-letter ends the current word, which is
            // converted and written out followed by the non-letter itself.
            StringBuilder wordBuilder = new StringBuilder();
            StringBuilder messageBuilder = new StringBuilder();

            for (int i = 0; i < message.Length; i++)
            {
                // Apostrophes and digits split words too, so "wasn't" is handled as "wasn", "'"
                // and "t", and none of the parts changes.
                if (!Char.IsLetter(message[i]))
                {
                    messageBuilder.Append(MakeWordFemale(wordBuilder.ToString()));
                    messageBuilder.Append(message[i]);
                    wordBuilder = new StringBuilder();
                }
                else
                {
                    wordBuilder.Append(message[i]);
                }
            }
            // Writes out the last word, which has no non-letter after it to trigger the append in
            // the loop.
            messageBuilder.Append(MakeWordFemale(wordBuilder.ToString()));

            return messageBuilder.ToString();
        }

        public string FormatMessage(string message)
        {
            // The pronoun swap then runs over the whole string, so any masculine pronoun in it is
            // changed, including those in text added by earlier formatting.
            message = message.Replace("*", Name);
            if (!male)
            {
                message = MakeMessageFemale(message);
            }
            return message;
        }

        /// <summary>
        /// Has no effect on a dead member. Otherwise it removes one health point and restarts the
        /// flicker; for example, health 1 drops to 0, and only then is the death message formatted
        /// and stored.
        /// </summary>
        public void TakeDamage(string deathMessage)
        {
            if (!Dead)
            {
                health--;

                if (Dead)
                {
                    this.deathMessage = FormatMessage(deathMessage);
                }

                flickerCountDown = FLICKER_LENGTH;
            }           
        }

        public void Heal()
        {
            // Raises health by one up to MAX_HEALTH; a member at 0 goes back to 1.
            if (health < MAX_HEALTH)
            {
                health++;
            }
        }

        public override void Update(ControlState state)
        {
            highlight = false;

            flickerCountDown = Math.Max(flickerCountDown - 1, 0);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            Vector2 position = Bounds.Min;
            // The flicker shows red in alternate 5-tick bands: at 60 the quotient 12 is even, so
            // it is red; 59 to 55 give 11, so normal; 54 to 50 give 10, so red again.
            bool flicker = flickerCountDown > 0 && (flickerCountDown / FLICKER_PERIOD) % 2 == 0;
            Color faceColor = disease != null ? Color.GreenYellow : Color.White;

            // The red flicker takes priority over the disease tint.
            faceColor = flicker ? Color.Red : faceColor;

            faceRenderer.Draw(spriteBatch, position, faceNumber, faceColor);

            Color healthColor = flicker ? Color.Red : Color.White;

            // Hearts start one pixel to the right of the face.
            position.X += FaceRenderer.WIDTH + 1;

            // Hearts 1 and 2 go on the top row and hearts 3 and 4 go one heart-height lower, each
            // spaced by its sprite width plus one pixel.
            for (int i = 0; i < health && i < 2; i++)
            {
                spriteBatch.Draw(heartSprite,
                    new Vector2(position.X + i * (heartSprite.Width + 1),
                                position.Y), healthColor);
            }

            for (int i = 2; i < health && i < 4; i++)
            {
                spriteBatch.Draw(heartSprite,
                    new Vector2(position.X + (i - 2) * (heartSprite.Width + 1),
                                position.Y + heartSprite.Height), healthColor);
            }

            if (highlight)
            {
                // Stretches a single white pixel into a one-pixel-high line under the bounds,
                // Width/2 + 2 wide and starting a quarter of the width in, minus one; for the
                // 22-wide box that is a line about 13 pixels long.
                spriteBatch.Draw(Game.SingleWhitePixel, Bounds.Min + new Vector2(-1 + Bounds.Width/4, Bounds.Height + HIGHLIGHT_OFFSET),
                    null, Color.White, 0.0f, Vector2.Zero, new Vector2(Bounds.Width/2+0+2, 1), SpriteEffects.None, 0.0f);
            }
        }

        public static PartyMember Random(Game game)
        {
            // Equal odds of either sex.
            bool male = game.Random.Next(2) == 1;
            string name = null;
            int faceNumber = 0;
            if (male)
            {
                name = MALE_NAMES[game.Random.Next(MALE_NAMES.Length)];
                // Male faces come from indices below FaceRenderer.NUM/2 and female faces from
                // NUM/2 upward, so the face always matches the chosen sex.
                faceNumber = game.Random.Next(FaceRenderer.NUM/2);
            }
            else
            {
                name = FEMALE_NAMES[game.Random.Next(FEMALE_NAMES.Length)];
                faceNumber = game.Random.Next(FaceRenderer.NUM / 2) + FaceRenderer.NUM/2;
            }

            return new PartyMember(game, faceNumber, male, name);
        }
    }
}
