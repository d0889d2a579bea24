/*
 * Logs each lifecycle override to the shared list before calling the base method. Because the base
 * method still runs, the base class's forwarding to child screens goes ahead. A parent's entry
 * therefore lands before its children's, and the log records the full call order across a tree or
 * state machine.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RalneVik.Kernal.Components.SPO;
using RalneVik.Memory.Enums;
using RalneVik.ThreadingData.Buffers.Data;

namespace RalneVik.Tests.Kernal
{
    /// <summary>
    /// A screen that writes each lifecycle call into a shared log, as "name.Call".
    /// </summary>
    class LogScreen : GameScreen
    {
        readonly string _name;
        readonly List<string> _log;

        /// <summary>
        /// The defaults, id 0 and no parent, suit a root screen or a state machine state.
        /// </summary>
        public LogScreen(string name, List<string> log, int id = 0, GameScreen parent = null) : base(id, parent)
        {
            _name = name;
            _log = log;
        }

        public override void Initialize() { _log.Add(_name + ".Initialize"); base.Initialize(); }
        public override void LoadContent(CONTENT_POOLS contentPool) { _log.Add(_name + ".LoadContent"); base.LoadContent(contentPool); }
        public override void UnloadContent() { _log.Add(_name + ".UnloadContent"); base.UnloadContent(); }
        public override void HandleInput() { _log.Add(_name + ".HandleInput"); base.HandleInput(); }
        public override void Update(GameTime gameTime) { _log.Add(_name + ".Update"); base.Update(gameTime); }
        public override void SaveAllObjects(List<List<RenderData>> renderData) { _log.Add(_name + ".SaveAllObjects"); base.SaveAllObjects(renderData); }
    }
}
