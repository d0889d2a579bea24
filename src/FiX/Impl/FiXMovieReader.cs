/*
 * Loads a Movie by reading, in fixed order, the background colour and size, then the characters,
 * the root sprite, texture data, strings, an optional assembly name, depth-keyed textures, sound
 * settings and fonts. It then passes them all to the Movie constructor. Characters, textures and
 * strings are each stored as a value list followed by a KeyList, and the two are zipped by index
 * into dictionaries. Every read advances the same ContentReader, so the order here must match the
 * writer exactly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace FiX.Impl
{
    //
    // ContentTypeReader for Movies
    //
    public class FiXMovieReader : ContentTypeReader<Movie>
    {
        protected override Movie Read(ContentReader input, Movie existingInstance)
        {
            Dictionary<int, Character> characters = new Dictionary<int, Character>();
            CharacterSprite characterSprite = null;
            Dictionary<int, TextureData> textures = new Dictionary<int, TextureData>();
            Dictionary<int, String> strings = new Dictionary<int, String>();

            Color bgColor = input.ReadObject<Color>();
            int width = input.ReadInt32();
            int height = input.ReadInt32();

            CharacterList characterList = input.ReadObject<CharacterList>();
            KeyList keyList = input.ReadObject<KeyList>();

            // The loop runs over the values, so the KeyList must hold at least that many keys; for
            // example, two characters with keys [5, 9] give characters[5] = first and
            // characters[9] = second, and a repeated key makes Dictionary.Add throw.
            for (int i = 0; i < characterList.characters.Count; i++)
            {
                characters.Add(keyList.keys[i], characterList.characters[i]);
            }

            characterSprite = input.ReadObject<CharacterSprite>();

            TextureDataList textureDataList = input.ReadObject<TextureDataList>();
            // keyList is reused for each block, so every block needs its own KeyList right after
            // its value list.
            keyList = input.ReadObject<KeyList>();

            for (int i = 0; i < textureDataList.textureDatum.Count; i++)
            {
                textures.Add(keyList.keys[i], textureDataList.textureDatum[i]);
            }

            StringList stringList = input.ReadObject<StringList>();
            keyList = input.ReadObject<KeyList>();

            for (int i = 0; i < stringList.strings.Count; i++)
            {
                strings.Add(keyList.keys[i], stringList.strings[i]);
            }

            Assembly methodAssembly = null;
            String AssemblyName = null;
            //Check to see if an assembly name exists in the cmf.  If it does, read it in.
            int hasAssembly = input.ReadInt32();
            // A positive flag means a string follows; zero or less leaves AssemblyName null and
            // reads nothing more.
            if (hasAssembly > 0)
            {
                AssemblyName = input.ReadString();
            }

            Dictionary<int, Texture2D> extTexImages = new Dictionary<int, Texture2D>();
            int numExtTexImages = input.ReadInt32();
            for (int i = 0; i < numExtTexImages; i++)
            {
                // Each texture is keyed by the Int32 written before it, and a repeated depth makes
                // Add throw.
                int depth = input.ReadInt32();

                Texture2D tex = input.ReadObject<Texture2D>();

                extTexImages.Add(depth, tex);
            }


            int useSoundBank = input.ReadInt32();
            // Both values are read so the stream moves past them before the font block.
            int soundb_pos = input.ReadInt32();
            int sound_pos = input.ReadInt32();

            AudioEngine audioEngine = null;
            WaveBank waveBank = null;
            SoundBank soundBank = null;

            // Sound banks are built only when the flag is nonzero and the name equals its own
            // file-name part, which rules out a name carrying a directory such as sub/x.
            if (useSoundBank !=0 && AssemblyName == Path.GetFileName(AssemblyName))
            {
            	// The sound bank files sit in the content folder, named after the movie's assembly.
            	String xgsName = Path.Combine(input.ContentManager.RootDirectory, AssemblyName + ".xgs");
               	String xwbName = Path.Combine(input.ContentManager.RootDirectory, AssemblyName + ".xwb");
               	String xsbName = Path.Combine(input.ContentManager.RootDirectory, AssemblyName + ".xsb");
				
				// The wave and sound banks are both tied to this engine, so it has to exist first.
				audioEngine = new AudioEngine(xgsName);
				waveBank = new WaveBank(audioEngine, xwbName);
				soundBank = new SoundBank(audioEngine, xsbName);
            }

            int numFonts = input.ReadInt32();
            List<Font> fonts = new List<Font>();
            for (int i = 0; i < numFonts; i++)
            {
                Texture2D tex = input.ReadObject<Texture2D>();
                // Each font is a texture, its first and last characters, and a list of rectangles
                // read in that order.
                char firstchar = input.ReadChar();
                char lastchar = input.ReadChar();
                List<Rectangle> charrects = input.ReadObject<List<Rectangle>>();
                fonts.Add(new Font(tex, firstchar, lastchar, charrects));
            }

            return new Movie(bgColor, width, height, characters, characterSprite, extTexImages, textures, methodAssembly, AssemblyName, strings, audioEngine, waveBank, soundBank, fonts);
        }
    }
}
