// Stand-in for the FiX Flash-movie player: a plain player that steps the movie's main sprite,
// keeps its display list and script variables, raises FSCommands, and draws the shapes'
// triangles in their colours. It does no Flash rasterising, text or sound.
using System;
using System.Collections.Generic;
using FiX.Impl;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace FiX
{
    public delegate void FSCommandEventDelegate(object sender, FSCommandEventArgs e);

    public class FSCommandEventArgs : EventArgs
    {
        public string Command;
        public string Parameters;

        public FSCommandEventArgs(string command, string parameters)
        {
            Command = command;
            Parameters = parameters;
        }
    }

    /// <summary>
    /// Geometry of the shapes on the display list, one batch per vertex set: the mGameplay_*
    /// copy is written by Update, the mRender_* copy is what Draw reads.
    /// </summary>
    public class GeomBatch : IDisposable
    {
        public List<int> mGameplay_BatchesData = new List<int>();
        public Vector4[] mGameplay_Colours = new Vector4[0];
        public Vector4[] mGameplay_CxformAdds = new Vector4[0];
        public Vector4[] mGamplay_CxformMuls = new Vector4[0];
        public Texture2D[] mGameplay_Textures = new Texture2D[0];
        public Matrix[] mGameplay_TextureMatrices = new Matrix[0];
        public Matrix[] mGameplay_Xforms = new Matrix[0];
        public VertexPositionChunk2[] mGameplay_Vertices = new VertexPositionChunk2[0];
        public int mGameplay_VertexAddPoint;
        public bool mGameplay_IsGeomUpdated;

        public List<int> mRender_BatchesData;
        public Vector4[] mRender_Colours;
        public Vector4[] mRender_CxformAdds;
        public Vector4[] mRender_CxformMuls;
        public Texture2D[] mRender_Textures;
        public Matrix[] mRender_TextureMatrices;
        public Matrix[] mRender_Xforms;
        public VertexPositionChunk2[] mRender_Vertices;
        public int mRender_VertexAddPoint;
        public bool mRender_IsGeomUpdated;

        internal BasicEffect mEffect;

        public void Dispose()
        {
            mEffect.Dispose();
        }
    }

    public class MovieInstance
    {
        readonly Movie _movie;
        readonly GraphicsDevice _device;
        readonly SortedDictionary<int, ControlCommandPlace> _displayList = new SortedDictionary<int, ControlCommandPlace>();
        readonly Dictionary<string, object> _variables = new Dictionary<string, object>();
        int _frame = -1;
        Matrix _projection = Matrix.Identity;

        public Movie Movie { get { return _movie; } }
        public GeomBatch GeomBatch { get; private set; }
        public bool UseMovieBackgroundColor { get; set; }
        public event FSCommandEventDelegate OnFSCommand;

        MovieInstance(Movie movie, GraphicsDevice device)
        {
            _movie = movie;
            _device = device;
            GeomBatch = new GeomBatch();
            GeomBatch.mEffect = new BasicEffect(device);
            GeomBatch.mEffect.VertexColorEnabled = true;
            UseMovieBackgroundColor = true;
        }

        /// <summary>
        /// Loads the movie through the content manager. Its actions name their script methods,
        /// static methods of the handler type that take the MovieInstance.
        /// </summary>
        public static MovieInstance Create(string name, GraphicsDevice device, ContentManager contentManager, Type handlerType)
        {
            return new MovieInstance(contentManager.Load<Movie>(name), device);
        }

        /// <summary>
        /// Steps the main sprite one frame, looping, and applies that frame's commands.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            List<Frame> frames = _movie.MainSprite.Frames;
            if (frames.Count == 0)
                return;

            _frame = (_frame + 1) % frames.Count;
            bool changed = _frame == 0 && _displayList.Count > 0;
            if (_frame == 0)
                _displayList.Clear();

            foreach (ControlCommand command in frames[_frame].Display)
            {
                if (command is ControlCommandPlace)
                {
                    ControlCommandPlace place = (ControlCommandPlace)command;
                    _displayList[place.Depth] = place;
                    changed = true;
                }
                else if (command is ControlCommandRemove)
                {
                    changed |= _displayList.Remove(((ControlCommandRemove)command).Depth);
                }
                else if (command is ControlCommandAction)
                {
                    ((ControlCommandAction)command).Method.Invoke(null, new object[] { this });
                }
            }

            if (changed)
                RebuildGeometry();
        }

        void RebuildGeometry()
        {
            var batches = new List<int>();
            var colours = new List<Vector4>();
            var cxformAdds = new List<Vector4>();
            var cxformMuls = new List<Vector4>();
            var textures = new List<Texture2D>();
            var textureMatrices = new List<Matrix>();
            var xforms = new List<Matrix>();
            var vertices = new List<VertexPositionChunk2>();

            foreach (ControlCommandPlace place in _displayList.Values)
            {
                Character character;
                _movie.Characters.TryGetValue(place.ID, out character);
                CharacterShape shape = character as CharacterShape;
                if (shape == null)
                    continue;

                foreach (VertexSet vertexSet in shape.VertexSets)
                {
                    Texture2D texture;
                    _movie.ExtTexImages.TryGetValue(vertexSet.TexID, out texture);
                    batches.Add(vertexSet.Vertices.Length);
                    colours.Add(vertexSet.Color);
                    cxformAdds.Add(place.ColorMatrix == null ? Vector4.Zero : place.ColorMatrix.add);
                    cxformMuls.Add(place.ColorMatrix == null ? Vector4.One : place.ColorMatrix.mul);
                    textures.Add(texture);
                    textureMatrices.Add(vertexSet.TextureMatrix);
                    xforms.Add(place.Matrix == null ? Matrix.Identity : place.Matrix.ToMatrix());
                    vertices.AddRange(vertexSet.Vertices);
                }
            }

            GeomBatch.mGameplay_BatchesData = batches;
            GeomBatch.mGameplay_Colours = colours.ToArray();
            GeomBatch.mGameplay_CxformAdds = cxformAdds.ToArray();
            GeomBatch.mGamplay_CxformMuls = cxformMuls.ToArray();
            GeomBatch.mGameplay_Textures = textures.ToArray();
            GeomBatch.mGameplay_TextureMatrices = textureMatrices.ToArray();
            GeomBatch.mGameplay_Xforms = xforms.ToArray();
            GeomBatch.mGameplay_Vertices = vertices.ToArray();
            GeomBatch.mGameplay_VertexAddPoint = vertices.Count;
            GeomBatch.mGameplay_IsGeomUpdated = true;
        }

        /// <summary>
        /// Movie space, width by height with y down, onto the screen.
        /// </summary>
        public void SetupRenderMatrices()
        {
            _projection = Matrix.CreateOrthographicOffCenter(0, _movie.Width, _movie.Height, 0, 0, 1);
        }

        /// <summary>
        /// Draws the render copy's triangles, each batch in its colour through its cxform.
        /// </summary>
        public void Draw()
        {
            if (UseMovieBackgroundColor)
                _device.Clear(_movie.BackgroundColor);
            if (GeomBatch.mRender_BatchesData == null)
                return;

            var triangles = new List<VertexPositionColor>();
            int start = 0;
            for (int b = 0; b < GeomBatch.mRender_BatchesData.Count; b++)
            {
                int count = GeomBatch.mRender_BatchesData[b];
                Color colour = new Color(GeomBatch.mRender_Colours[b] * GeomBatch.mRender_CxformMuls[b] + GeomBatch.mRender_CxformAdds[b]);
                for (int v = start; v < start + count - count % 3; v++)
                {
                    Vector2 position = Vector2.Transform(GeomBatch.mRender_Vertices[v].Position, GeomBatch.mRender_Xforms[b]);
                    triangles.Add(new VertexPositionColor(new Vector3(position, 0), colour));
                }
                start += count;
            }
            if (triangles.Count == 0)
                return;

            _device.RasterizerState = RasterizerState.CullNone;
            _device.DepthStencilState = DepthStencilState.None;
            GeomBatch.mEffect.Projection = _projection;
            GeomBatch.mEffect.CurrentTechnique.Passes[0].Apply();
            _device.DrawUserPrimitives(PrimitiveType.TriangleList, triangles.ToArray(), 0, triangles.Count / 3);
        }

        public void SetVariable(string name, object value)
        {
            _variables[name] = value;
        }

        public object GetVariable(string name)
        {
            object value;
            _variables.TryGetValue(name, out value);
            return value;
        }

        /// <summary>
        /// Raised by script methods: hands the command to the OnFSCommand handlers.
        /// </summary>
        public void FSCommand(string command, string parameters)
        {
            if (OnFSCommand != null)
                OnFSCommand(this, new FSCommandEventArgs(command, parameters));
        }
    }
}
