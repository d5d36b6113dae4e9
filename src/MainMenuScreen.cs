/*
 * The title screen: a six-button vertical menu drawn on a black panel in the title-safe area, with
 * a plains scene animating behind it. Each update refreshes the shuffle and credits buttons,
 * advances the backdrop with a fresh ControlState, and updates the menu. It then sets SwitchTo for
 * the first pressed button, checked in a fixed order.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Linq;
using System.Threading;

namespace WagonAdventure
{
    public class MainMenuScreen : Scene
    {
        public const string INTRO_MESSAGE = "Between 1830 and 1870 nearly half a million Americans migrated west"+
                                            " over wagon trails.\n This is the story of one party of three and their adventure.";
        public const string SHUFFLE_LOCKED_MESSAGE = "Shuffle mode is an endless mix of random scenes from the adventure.\n"+
                                                     " To unlock it finish the adventure.  You can do it!";
        public const string BUY_MESSAGE_XBOX = "Finish the adventure!\n"+
                                               " Randomness!\n Unlockable wagons!\n Survial modes!\n";
        public const string BUY_MESSAGE_PC = "Finish the adventure!\n Randomness!\n Press buy to quit the game and open the purchasing website.";
        public const string CREDITS_MESSAGE = "Game by pridenix\n www.pridenix.example\n Special Thanks: Mary Smith";
        public const string START_SOUND = "Sounds/startvoice";
        public const string SONG = "TitleTheme";
        public const string UP_SOUND = "Sounds/beepbeepup";
        public const string LOW_SOUND = "Sounds/beepbeeplow";
        
        ActionScene backdropScene;
        VerticalMenu menu;
        TextButton startButton;
        TextButton survivalButton;
        TextButton shuffleButton;
        TextButton optionsButton;
        TextButton buyCreditsButton;
        TextButton quitButton;        
        SoundEffect upSound;
        SoundEffect lowSound;

        public MainMenuScreen(Game game) : base(game)
        {     
            // A random party drives the background scene, which never receives the player's input.
            backdropScene = new IntroPlainsScene(Game,EmigrantParty.Random(Game));

            // Buttons are created at Vector2.Zero and added to the menu in this order.
            menu = new VerticalMenu(Game, Game.TitleSafeArea);

            startButton = new TextButton(game, Vector2.Zero, "Start Adventure!");
            startButton.Sound = Game.LoadSound(START_SOUND);
            menu.Items.Add(startButton);
            
            survivalButton = new TextButton(game, Vector2.Zero, "Survival");            
            menu.Items.Add(survivalButton);

            shuffleButton = new TextButton(game, Vector2.Zero, "Shuffle");            
            menu.Items.Add(shuffleButton);

            optionsButton = new TextButton(game, Vector2.Zero, "Help & Options");            
            menu.Items.Add(optionsButton);

            // Its text is filled in on every update.
            buyCreditsButton = new TextButton(game, Vector2.Zero, "");
            menu.Items.Add(buyCreditsButton);            

            quitButton = new TextButton(game, Vector2.Zero, "Quit Game");
            quitButton.Sound = null;
            menu.Items.Add(quitButton);

            
            // The menu starts selected at index 0, which is the start button.
            menu.Selected = true;
            menu.SelectedIndex = 0;

            Song = SONG;

            upSound = game.LoadSound(UP_SOUND);
            lowSound = game.LoadSound(LOW_SOUND);
        }
        public override void Update(ControlState state)
        {
            base.Update(state);

            // A locked shuffle is shown grey and uses the low sound. The check runs every update,
            // so unlocking takes effect without rebuilding the screen.
            shuffleButton.TextColor = Game.SaveState.ShuffleUnlocked ? Color.White : Color.Gray;
            shuffleButton.Sound = Game.SaveState.ShuffleUnlocked ? upSound : lowSound;

            // Held false here, so the button reads Credits and its branch opens the credits
            // dialog. The shuffle test then depends only on ShuffleUnlocked.
            bool purchaseable = false;

            buyCreditsButton.Message = purchaseable ? "Buy Full Game" : "Credits";
            // Bounds are recomputed after the message changes.
            buyCreditsButton.UpdateBounds();
            
            // Passing a new ControlState instead of the player's keeps menu input away from the
            // backdrop scene.
            backdropScene.Update(new ControlState());
            menu.Update(state);

            // Only the first pressed button in this order is acted on in each update.
            if (startButton.ButtonPressed)
            {
                SwitchTo = new MessageScreen(Game, INTRO_MESSAGE, new PartyPreviewScreen(Game, EmigrantParty.Random(Game),false));
            }
            else if (optionsButton.ButtonPressed)
            {
                SwitchTo = new PCOptionsScreen(Game,this);
            } 
            else if (survivalButton.ButtonPressed)
            {
                SwitchTo = new SurvivalMenuScreen(Game);
            } else if (shuffleButton.ButtonPressed)
            {
                // Shows the locked message unless shuffle is unlocked and purchaseable is false;
                // e.g. ShuffleUnlocked false gives the dialog.
                if (!(Game.SaveState.ShuffleUnlocked && !purchaseable))
                    SwitchTo = new ConfirmationDialogScreen(Game, SHUFFLE_LOCKED_MESSAGE, this);
                else
                    SwitchTo = new ShuffleHighScoreScreen(Game);

            } else if (buyCreditsButton.ButtonPressed)
            {
                if (purchaseable)
                    SwitchTo = new PCAdScreen(Game, BUY_MESSAGE_PC, this);
                else
                    SwitchTo = new ConfirmationDialogScreen(Game, CREDITS_MESSAGE, this);
            }
            else if (quitButton.ButtonPressed)
            {
                // Blocks the update thread for one second before exiting.
                Thread.Sleep(1000);
                Game.Exit();
            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Order matters: the backdrop first, then the black panel over the title-safe area,
            // then the menu and cursor on top.
            backdropScene.DrawObjects(spriteBatch);
            
            // Drawing the 1x1 pixel into a destination rectangle stretches it to the panel's size.
            spriteBatch.Draw(Game.SingleWhitePixel, 
                new Rectangle((int)Game.TitleSafeArea.Min.X,(int)Game.TitleSafeArea.Min.Y,
                                (int)Game.TitleSafeArea.Width,(int)Game.TitleSafeArea.Height),
                Color.Black);

            menu.Draw(spriteBatch);

            DrawCursor(spriteBatch);
        }
    }
}
