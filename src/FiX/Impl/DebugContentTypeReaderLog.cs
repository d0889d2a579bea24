/*
 * Holds a static hook that the readers call with the type name they are about to read; its body is
 * empty.
 */
using System;

namespace FiX.Impl
{
    public class DebugContentTypeReaderLog
    {
        public static void WriteToLog(String valueType)
        {
        }
    }
}
