using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// Face Editing Screen
    /// After name editing screen
    /// </summary>
    public class FaceEditingScreen : Scene
    {
        public const int BUFFER = 4;

        // fields
        EmigrantParty party; // the party being edited
        int characterNum; // which member we're editing

        GridSelectionMenu menu;
        List<FaceButton> faceButtons; // so that its easier to check for button presses
        TextBox topMessage; // the *part of the message above the faces
        TextBox bottomMessage; // the *part of the message below the faces
        ActionScene backdropScene; // scene used as backdrop

        // string constants
        readonly string[] BOTTOM_MESSAGE = new string[] {"short black hair.", "short brown hair.", "short black hair.", "balding gray hair.", "an awesome beard.", "short red hair.", "short black hair.", "short blonde hair.", "sweet shades.", "a big mustache.",
                                             "a white beard.", "short black hair.", "a hipster mustache.", "blue hair.", "balding gray hair.", "a flat top.", "long blonde hair.", "long black hair.", "long brown hair.", "long black hair.", "blue hair.", "long black hair.",
                                             "long red hair.", "long gray hair.", "sweet shades.", "green hair.", "short gray hair.", "short red hair.", "short blonde hair.", "short black hair.", "short brown hair.", "short black hair."};

        public FaceEditingScreen(Game game, EmigrantParty party, int characterNum) :
            base(game)
        {
            this.party = party;
            this.characterNum = characterNum; // which character we're working with

            // abbrev
            PartyMember pm = party.PartyMembers[characterNum]; // the member we're editing
            bool male = pm.Male; // is the party member male?
            
            // setup the random backdrop
            backdropScene = new IntroDesertScene(Game, EmigrantParty.Random(game));

            // the menu for the grid
            menu = new GridSelectionMenu(Game, new BoundingRectangle(Game.TitleSafeArea.Min.X + BUFFER,
                                                                     Game.TitleSafeArea.Min.Y + Game.TitleSafeArea.Height / 4, 
                                                                     Game.TitleSafeArea.Width - 2 * BUFFER, Game.TitleSafeArea.Height / 2));

            // initialize
            faceButtons = new List<FaceButton>();

            // first row and first part of second row
            int i = male ? 0 : FaceRenderer.NUM / 2;
            int limit = male ? FaceRenderer.NUM / 4 : 3 * FaceRenderer.NUM / 4;
            List<MenuItem> row = new List<MenuItem>();
            for (; i < limit; i++)
            {
                FaceButton fb = new FaceButton(Game, Vector2.Zero, i);
                row.Add(fb);
                faceButtons.Add(fb); // for access
            }
            menu.Items.Add(row);
            // second part of second row
            i = male ? FaceRenderer.NUM / 4 : 3 * FaceRenderer.NUM / 4;
            limit = male ? FaceRenderer.NUM / 2 : FaceRenderer.NUM;
            row = new List<MenuItem>();
            for (; i < limit; i++)
            {
                FaceButton fb = new FaceButton(Game, Vector2.Zero, i);
                row.Add(fb);
                faceButtons.Add(fb); // for access
            }
            menu.Items.Add(row);

            menu.Selected = true;
            // The modulo maps a face number to its position within the member's own half. For
            // example, face 27 becomes index 11, which is row 1, column 3.
            int index = pm.FaceNumber % (FaceRenderer.NUM / 2);
            menu.SelectedRow = index / (FaceRenderer.NUM / 4);
            menu.SelectedColumn = index % (FaceRenderer.NUM / 4);

            // the message on top
            topMessage = new TextBox(Game, new BoundingRectangle(Game.TitleSafeArea.X + BUFFER, Game.TitleSafeArea.Y + BUFFER,
                Game.TitleSafeArea.Width - 2 * BUFFER, TextRenderer.CHARACTER_HEIGHT), male ? "He had..." : "She had...");

            // the message on the bottom
            bottomMessage = new TextBox(Game, new BoundingRectangle(Game.TitleSafeArea.X + BUFFER, Game.TitleSafeArea.Max.Y - TextRenderer.CHARACTER_HEIGHT - BUFFER,
                Game.TitleSafeArea.Width - 2 * BUFFER, TextRenderer.CHARACTER_HEIGHT), "");
        }

        public override void Update(ControlState state)
        {
            base.Update(state);

            backdropScene.Update(new ControlState());

            menu.Update(state);

            // update the bottom message - to something based on the selected face
            foreach (var fb in faceButtons)
            {
                if (fb.Selected)
                {
                    // The message always follows the currently selected face, even before anything
                    // is pressed.
                    bottomMessage.Message = BOTTOM_MESSAGE[fb.FaceNumber]; // set message to the text give
                }
                if (fb.ButtonPressed) // go to the next screen
                {
                    // set face number
                    party.PartyMembers[characterNum].FaceNumber = fb.FaceNumber;

                    // go to next party member
                    if (characterNum + 1 < party.PartyMembers.Count)
                    {
                        SwitchTo = new NameEditingScreen(Game, party, characterNum + 1);
                    }
                    else // back to the preview screen
                    {
                        SwitchTo = new PartyPreviewScreen(Game, party, true);
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Draw backdrop scene objects.
            backdropScene.DrawObjects(spriteBatch);

            // screen
            spriteBatch.Draw(Game.SingleWhitePixel, new Rectangle((int)Game.TitleSafeArea.Min.X, (int)Game.TitleSafeArea.Min.Y,
                (int)Game.TitleSafeArea.Width, (int)Game.TitleSafeArea.Height), Color.Black);

            // message
            topMessage.Draw(spriteBatch);

            // backdrop for face menu
            spriteBatch.Draw(Game.SingleWhitePixel, menu.Bounds.Min, null, Color.Gray, 0, Vector2.Zero, new Vector2(menu.Bounds.Width, menu.Bounds.Height), SpriteEffects.None, 0);

            // menu
            menu.Draw(spriteBatch);

            // message
            bottomMessage.Draw(spriteBatch);

            // cursor
            DrawCursor(spriteBatch);
        }

    }
}
