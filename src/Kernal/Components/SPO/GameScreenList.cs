/*
 * Names a plain list of screens with no members of its own, holding a screen's children in call
 * order.
 */
using System.Collections.Generic;
using RalneVik.Memory.Enums;
using Microsoft.Xna.Framework;
using RalneVik.Kernal.Enums;
using RalneVik.ThreadingData.Enums;
using RalneVik.ThreadingData.Buffers.Data;

namespace RalneVik.Kernal.Components.SPO
{
    public class GameScreenList : List<GameScreen>
    {
        public GameScreenList()
        {
        }
    }
}
