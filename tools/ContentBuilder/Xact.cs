using System.Collections.Generic;
using System.IO;
using System.Text;

namespace WagonAdventure.ContentBuilder
{
    /// <summary>
    /// Writes the raw XACT files the game opens with AudioEngine, WaveBank and SoundBank, in the
    /// layouts MonoGame's Audio/Xact readers expect: MusicBank.xgs with the one category
    /// "Music", MusicWaveBank.xwb with one silent wave, and MusicSoundBank.xsb with a simple cue
    /// per song name, each playing that wave once in the Music category.
    /// </summary>
    public static class Xact
    {
        private const string WAVE_BANK_NAME = "MusicWaveBank";
        private const string SOUND_BANK_NAME = "MusicSoundBank";
        private const string CATEGORY_NAME = "Music";

        /// <summary>
        /// 0 dB in XACT's one-byte volume scale.
        /// </summary>
        private const byte FULL_VOLUME = 0xB4;

        public static void WriteMusicBanks(string folder, List<string> cues)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "MusicBank.xgs"), GlobalSettings());
            File.WriteAllBytes(Path.Combine(folder, "MusicWaveBank.xwb"), WaveBank(Xnb.SilentSamples(1000)));
            File.WriteAllBytes(Path.Combine(folder, "MusicSoundBank.xsb"), SoundBank(cues));
        }

        /// <summary>
        /// Global settings: one category and no variables, RPC curves or DSP presets.
        /// </summary>
        private static byte[] GlobalSettings()
        {
            const int headerSize = 77;
            const int categorySize = 10;
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            writer.Write(Encoding.ASCII.GetBytes("XGSF"));
            writer.Write((ushort)46); // tool version
            writer.Write((ushort)42); // format version
            writer.Write((ushort)0); // crc
            writer.Write(0L); // last modified
            writer.Write((byte)1); // platform
            writer.Write((ushort)1); // categories
            writer.Write((ushort)0); // variables
            writer.Write(0); // two unknown words
            writer.Write((ushort)0); // RPC curves
            writer.Write((ushort)0); // DSP presets
            writer.Write((ushort)0); // DSP parameters
            writer.Write(headerSize); // categories
            writer.Write(headerSize + categorySize); // variables
            writer.Write(new byte[16]); // unknown and name index offsets
            writer.Write(headerSize + categorySize); // category names
            writer.Write(headerSize + categorySize + CATEGORY_NAME.Length + 1); // variable names
            writer.Write(0); // RPC curves
            writer.Write(0); // DSP presets
            writer.Write(0); // DSP parameters

            // The category: one instance at a time, a new one replacing the oldest; full volume;
            // background music, public.
            writer.Write((byte)1);
            writer.Write((ushort)0); // fade in
            writer.Write((ushort)0); // fade out
            writer.Write((byte)(2 << 3)); // MaxInstanceBehavior.ReplaceOldest, no crossfade
            writer.Write((ushort)0);
            writer.Write(FULL_VOLUME);
            writer.Write((byte)3);

            writer.Write(Encoding.ASCII.GetBytes(CATEGORY_NAME + "\0"));
            return stream.ToArray();
        }

        /// <summary>
        /// An in-memory wave bank holding one 16-bit mono PCM wave.
        /// </summary>
        private static byte[] WaveBank(byte[] samples)
        {
            const int headerSize = 52;
            const int bankDataSize = 96;
            const int entrySize = 24;
            int waveDataOffset = headerSize + bankDataSize + entrySize;
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            writer.Write(Encoding.ASCII.GetBytes("WBND"));
            writer.Write(46); // version
            writer.Write(44); // header version
            // Segments: bank data, entry metadata, seek tables, entry names, wave data.
            writer.Write(headerSize);
            writer.Write(bankDataSize);
            writer.Write(headerSize + bankDataSize);
            writer.Write(entrySize);
            writer.Write(0L);
            writer.Write(0L);
            writer.Write(waveDataOffset);
            writer.Write(samples.Length);

            writer.Write(0); // flags: in-memory bank, not compact
            writer.Write(1); // entries
            writer.Write(FixedString(WAVE_BANK_NAME));
            writer.Write(entrySize);
            writer.Write(0); // entry name size
            writer.Write(4); // alignment
            writer.Write(0); // compact format
            writer.Write(0L); // build time

            // The entry: duration in samples over 4 flag bits; the format packs PCM (0), one
            // channel, the sample rate, block align 2 and the 16-bit flag; offset, length, no loop.
            int sampleCount = samples.Length / 2;
            writer.Write(sampleCount << 4);
            writer.Write(0 | (1 << 2) | (Xnb.SAMPLE_RATE << 5) | (2 << 23) | (1 << 31));
            writer.Write(0);
            writer.Write(samples.Length);
            writer.Write(0);
            writer.Write(0);

            writer.Write(samples);
            return stream.ToArray();
        }

        /// <summary>
        /// A sound bank of simple cues, all playing one simple sound: wave 0 of the Music wave
        /// bank in category 0 (Music) at full volume.
        /// </summary>
        private static byte[] SoundBank(List<string> cues)
        {
            const int headerSize = 74;
            const int nameSize = 64;
            const int cueSize = 5;
            int waveBankNamesOffset = headerSize + nameSize;
            int cuesOffset = waveBankNamesOffset + nameSize;
            int soundOffset = cuesOffset + cues.Count * cueSize;
            int cueNamesOffset = soundOffset + 12;
            byte[] cueNames = Encoding.ASCII.GetBytes(string.Join("\0", cues) + "\0");
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            writer.Write(Encoding.ASCII.GetBytes("SDBK"));
            writer.Write((ushort)46); // tool version
            writer.Write((ushort)43); // format version
            writer.Write((ushort)0); // crc
            writer.Write(0L); // last modified
            writer.Write((byte)1); // platform
            writer.Write((ushort)cues.Count); // simple cues
            writer.Write((ushort)0); // complex cues
            writer.Write((ushort)0);
            writer.Write((ushort)cues.Count); // all cues
            writer.Write((byte)1); // wave banks
            writer.Write((ushort)1); // sounds
            writer.Write((ushort)cueNames.Length);
            writer.Write((ushort)0);
            writer.Write(cuesOffset); // simple cues
            writer.Write(-1); // complex cues
            writer.Write(cueNamesOffset);
            writer.Write(-1);
            writer.Write(-1); // variation tables
            writer.Write(-1);
            writer.Write(waveBankNamesOffset);
            writer.Write(-1); // cue name hash table
            writer.Write(-1); // cue name hash values
            writer.Write(soundOffset); // sounds
            writer.Write(FixedString(SOUND_BANK_NAME));
            writer.Write(FixedString(WAVE_BANK_NAME));

            foreach (string cue in cues)
            {
                writer.Write((byte)0); // flags
                writer.Write(soundOffset);
            }

            writer.Write((byte)0); // flags: simple sound, no RPC curves or DSP
            writer.Write((ushort)0); // category
            writer.Write(FULL_VOLUME);
            writer.Write((short)0); // pitch
            writer.Write((byte)0); // priority
            writer.Write((ushort)0); // filter
            writer.Write((ushort)0); // track
            writer.Write((byte)0); // wave bank

            writer.Write(cueNames);
            return stream.ToArray();
        }

        private static byte[] FixedString(string text)
        {
            byte[] bytes = new byte[64];
            Encoding.ASCII.GetBytes(text, 0, text.Length, bytes, 0);
            return bytes;
        }
    }
}
