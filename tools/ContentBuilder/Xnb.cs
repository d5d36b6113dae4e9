using System;
using System.IO;
using System.Text;

namespace WagonAdventure.ContentBuilder
{
    /// <summary>
    /// Writes .xnb files in the layout MonoGame's ContentManager reads: "XNB", platform 'd'
    /// (desktop), version 5, no compression, the file size, one type reader, no shared
    /// resources, then the object.
    /// </summary>
    public static class Xnb
    {
        private const string XNA_SUFFIX = ", Version=4.0.0.0, Culture=neutral, PublicKeyToken=842cf8be1de50553";
        private const string TEXTURE_READER = "Microsoft.Xna.Framework.Content.Texture2DReader, Microsoft.Xna.Framework.Graphics" + XNA_SUFFIX;
        private const string SOUND_READER = "Microsoft.Xna.Framework.Content.SoundEffectReader, Microsoft.Xna.Framework" + XNA_SUFFIX;
        private const string EFFECT_READER = "Microsoft.Xna.Framework.Content.EffectReader, Microsoft.Xna.Framework.Graphics" + XNA_SUFFIX;

        public const int SAMPLE_RATE = 22050;

        /// <summary>
        /// A Texture2D in SurfaceFormat.Color (RGBA bytes) with one mip level.
        /// </summary>
        public static void WriteTexture(string path, int width, int height, byte[] pixels)
        {
            WriteXnb(path, TEXTURE_READER, writer =>
            {
                writer.Write(0); // SurfaceFormat.Color
                writer.Write(width);
                writer.Write(height);
                writer.Write(1); // mip levels
                writer.Write(pixels.Length);
                writer.Write(pixels);
            });
        }

        /// <summary>
        /// A SoundEffect: a WAVEFORMATEX header, then 0.1 s of 16-bit mono PCM silence.
        /// </summary>
        public static void WriteSilentSound(string path)
        {
            byte[] samples = SilentSamples(100);
            WriteXnb(path, SOUND_READER, writer =>
            {
                writer.Write(18); // header size
                writer.Write((short)1); // PCM
                writer.Write((short)1); // channels
                writer.Write(SAMPLE_RATE);
                writer.Write(SAMPLE_RATE * 2); // bytes per second
                writer.Write((short)2); // block align
                writer.Write((short)16); // bits per sample
                writer.Write((short)0); // extra header bytes
                writer.Write(samples.Length);
                writer.Write(samples);
                writer.Write(0); // loop start
                writer.Write(0); // loop length
                writer.Write(100); // duration in milliseconds
            });
        }

        public static byte[] SilentSamples(int milliseconds)
        {
            return new byte[SAMPLE_RATE * milliseconds / 1000 * 2];
        }

        /// <summary>
        /// An Effect holding an MGFX (version 10, profile 0: OpenGL) effect with one technique and
        /// one pass whose only shader is a GLSL pixel shader drawing the texture tinted by the
        /// vertex colour, so with SpriteBatch (which keeps its own vertex shader) the picture
        /// passes through unchanged. It declares the float parameters DisplayWidth and
        /// DisplayHeight that the game sets, in the constant buffer ps_uniforms_vec4.
        /// </summary>
        public static void WritePassThroughEffect(string path)
        {
            const string pixelShader =
                "#ifdef GL_ES\n" +
                "precision mediump float;\n" +
                "precision mediump int;\n" +
                "#endif\n" +
                "\n" +
                "uniform vec4 ps_uniforms_vec4[1];\n" +
                "uniform sampler2D ps_s0;\n" +
                "varying vec4 vFrontColor;\n" +
                "varying vec4 vTexCoord0;\n" +
                "\n" +
                "void main()\n" +
                "{\n" +
                "    gl_FragColor = texture2D(ps_s0, vTexCoord0.xy) * vFrontColor;\n" +
                "}\n";

            MemoryStream body = new MemoryStream();
            using (BinaryWriter writer = new BinaryWriter(body, Encoding.UTF8, true))
            {
                // Constant buffers: parameters 0 and 1 at byte offsets 0 and 4.
                writer.Write(1);
                writer.Write("ps_uniforms_vec4");
                writer.Write((short)16);
                writer.Write(2);
                writer.Write(0);
                writer.Write((ushort)0);
                writer.Write(1);
                writer.Write((ushort)4);

                // Shaders: one pixel shader with sampler ps_s0 (2D, texture and sampler slot 0,
                // no sampler state, bound to parameter 2), constant buffer 0, no attributes.
                byte[] code = Encoding.ASCII.GetBytes(pixelShader);
                writer.Write(1);
                writer.Write(false);
                writer.Write(code.Length);
                writer.Write(code);
                writer.Write((byte)1);
                writer.Write((byte)0);
                writer.Write((byte)0);
                writer.Write((byte)0);
                writer.Write(false);
                writer.Write("ps_s0");
                writer.Write((byte)2);
                writer.Write((byte)1);
                writer.Write((byte)0);
                writer.Write((byte)0);

                // Parameters: two Scalar Single 1x1 floats, then the Object Texture2D.
                writer.Write(3);
                WriteParameter(writer, 0, 3, "DisplayWidth", 1);
                WriteParameter(writer, 0, 3, "DisplayHeight", 1);
                WriteParameter(writer, 3, 7, "Texture", 0);

                // Techniques: one, with one pass: no vertex shader, pixel shader 0, and no
                // blend, depth or rasterizer state.
                writer.Write(1);
                writer.Write("Crt");
                writer.Write(0);
                writer.Write(1);
                writer.Write("Pass1");
                writer.Write(0);
                writer.Write(-1);
                writer.Write(0);
                writer.Write(false);
                writer.Write(false);
                writer.Write(false);
            }
            byte[] bodyBytes = body.ToArray();

            const int MGFX = 0x5846474D; // "MGFX"
            WriteXnb(path, EFFECT_READER, writer =>
            {
                writer.Write(10 + bodyBytes.Length + 4);
                writer.Write(MGFX);
                writer.Write((byte)10); // MGFX version
                writer.Write((byte)0); // profile: OpenGL
                writer.Write(Hash(bodyBytes)); // effect key, for MonoGame's effect cache
                writer.Write(bodyBytes);
                writer.Write(MGFX);
            });
        }

        /// <summary>
        /// One parameter: no semantic, annotations, elements or struct members; a Single gets
        /// rows x columns zeros as its value.
        /// </summary>
        private static void WriteParameter(BinaryWriter writer, byte parameterClass, byte type, string name, byte size)
        {
            writer.Write(parameterClass);
            writer.Write(type);
            writer.Write(name);
            writer.Write("");
            writer.Write(0);
            writer.Write(size);
            writer.Write(size);
            writer.Write(0);
            writer.Write(0);
            for (int i = 0; i < size * size; ++i)
            {
                writer.Write(0f);
            }
        }

        private static int Hash(byte[] bytes)
        {
            uint hash = 2166136261;
            foreach (byte b in bytes)
            {
                hash = (hash ^ b) * 16777619;
            }
            return (int)hash;
        }

        private static void WriteXnb(string path, string readerName, Action<BinaryWriter> writeObject)
        {
            MemoryStream content = new MemoryStream();
            using (BinaryWriter writer = new BinaryWriter(content, Encoding.UTF8, true))
            {
                writer.Write7BitEncodedInt(1); // type readers
                writer.Write(readerName);
                writer.Write(0); // reader version
                writer.Write7BitEncodedInt(0); // shared resources
                writer.Write7BitEncodedInt(1); // the object, read by type reader 1
                writeObject(writer);
            }

            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (BinaryWriter file = new BinaryWriter(File.Create(path)))
            {
                file.Write(Encoding.ASCII.GetBytes("XNBd"));
                file.Write((byte)5); // version
                file.Write((byte)0); // flags: not compressed
                file.Write((int)(10 + content.Length));
                file.Write(content.ToArray());
            }
        }
    }
}
