/*
 * Holds one survival result as a mode title and an integer time. It offers a parameterless
 * constructor and public get/set properties, which is the shape the XmlSerializer from
 * System.Xml.Serialization needs to read and write it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Xml.Serialization;
using System.IO.IsolatedStorage;

namespace WagonAdventure
{
    public class SurvivalScore
    {
        public SurvivalScore(string modeTitle, int time)
        {
            this.modeTitle = modeTitle;
            this.time = time;
        }

        /// <summary>
        /// Leaves the title null and the time 0.
        /// </summary>
        public SurvivalScore()
        {
            this.modeTitle = null;
            this.time = 0;
        }

        private string modeTitle;
        public string ModeTitle { get { return modeTitle; } set { modeTitle = value; } }

        private int time;
        public int Time { get { return time; } set { time = value; } }
    }
}
