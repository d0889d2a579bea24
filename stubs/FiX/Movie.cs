// Stand-in for the FiX Flash-movie player: the movie data classes that the content readers in
// src/FiX/Impl fill, with the members those readers set.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace FiX.Impl
{
    public class Character
    {
        public int ID;
    }

    public class CharacterButton : Character { }

    public class CharacterSound : Character { }

    public class CharacterShape : Character
    {
        public List<VertexSet> VertexSets = new List<VertexSet>();
    }

    public class CharacterSprite : Character
    {
        public List<Frame> Frames = new List<Frame>();
    }

    public class CharacterText : Character
    {
        public enum Align { Left, Right, Center, Justify }

        public int FontId;
        public string InitialText;
        public string Variable;
        public Rectangle Bounds;
        public bool WordWrap;
        public bool Multiline;
        public Vector4 Colour;
        public Align Alignment;
    }

    public class CharacterList
    {
        public List<Character> characters = new List<Character>();
    }

    public class KeyList
    {
        public List<int> keys = new List<int>();
    }

    public class StringList
    {
        public List<string> strings = new List<string>();
    }

    public class TextureData
    {
        public int OrigWidth;
        public int OrigHeight;
    }

    public class TextureDataList
    {
        public List<TextureData> textureDatum = new List<TextureData>();
    }

    public class Frame
    {
        public List<ControlCommand> Display = new List<ControlCommand>();
    }

    public abstract class ControlCommand { }

    public class ControlCommandPlace : ControlCommand
    {
        [Flags]
        public enum Has { Nothing = 0, Character = 1, Matrix = 2, ColorMatrix = 4, Name = 8 }

        public Has HasData;
        public int Depth;
        public Matrix2D Matrix;
        public Cxform ColorMatrix;
        public string Name;
        public int ID;
    }

    public class ControlCommandRemove : ControlCommand
    {
        public int Depth;
    }

    public class ControlCommandAction : ControlCommand
    {
        public MethodInfo Method;
        public string MethodName;
    }

    public class Matrix2D
    {
        public float m00, m01, m10, m11, tx, ty;

        public Matrix ToMatrix()
        {
            return new Matrix(m00, m01, 0, 0, m10, m11, 0, 0, 0, 0, 1, 0, tx, ty, 0, 1);
        }
    }

    public class Cxform
    {
        public Vector4 mul = Vector4.One;
        public Vector4 add = Vector4.Zero;
    }

    public class VertexSet
    {
        public enum MaterialType { Colour, Texture }

        public MaterialType MatType;
        public Vector4 Color;
        public int TexID;
        public Matrix TextureMatrix;
        public VertexPositionChunk2[] Vertices;
    }

    public struct VertexPositionChunk2
    {
        public Vector2 Position;
        public Vector3 Chunk;
    }

    public class Font
    {
        public Texture2D Texture;
        public char FirstChar;
        public char LastChar;
        public List<Rectangle> CharRects;

        public Font(Texture2D texture, char firstChar, char lastChar, List<Rectangle> charRects)
        {
            Texture = texture;
            FirstChar = firstChar;
            LastChar = lastChar;
            CharRects = charRects;
        }
    }

    public class Movie
    {
        public Color BackgroundColor;
        public int Width;
        public int Height;
        public Dictionary<int, Character> Characters;
        public CharacterSprite MainSprite;
        public Dictionary<int, Texture2D> ExtTexImages;
        public Dictionary<int, TextureData> Textures;
        public Assembly MethodAssembly;
        public string AssemblyName;
        public Dictionary<int, string> Strings;
        public AudioEngine AudioEngine;
        public WaveBank WaveBank;
        public SoundBank SoundBank;
        public List<Font> Fonts;

        public Movie(Color backgroundColor, int width, int height, Dictionary<int, Character> characters, CharacterSprite mainSprite,
            Dictionary<int, Texture2D> extTexImages, Dictionary<int, TextureData> textures, Assembly methodAssembly, string assemblyName,
            Dictionary<int, string> strings, AudioEngine audioEngine, WaveBank waveBank, SoundBank soundBank, List<Font> fonts)
        {
            BackgroundColor = backgroundColor;
            Width = width;
            Height = height;
            Characters = characters;
            MainSprite = mainSprite;
            ExtTexImages = extTexImages;
            Textures = textures;
            MethodAssembly = methodAssembly;
            AssemblyName = assemblyName;
            Strings = strings;
            AudioEngine = audioEngine;
            WaveBank = waveBank;
            SoundBank = soundBank;
            Fonts = fonts;
        }
    }
}
