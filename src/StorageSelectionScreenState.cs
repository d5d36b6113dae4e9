/*
 * Lists four states, Waiting, SigningIn, SelectingStorage and ReadytoSaveOrLoad, numbered 0 to 3
 * in declaration order.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace WagonAdventure
{
    public enum StorageSelectionScreenState { Waiting, SigningIn, SelectingStorage, ReadytoSaveOrLoad }
}
