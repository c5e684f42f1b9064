/*
 * Adapts a callback into a TextWriter. Each char or string written is handed straight to the
 * callback without buffering, and null strings are dropped.
 */
using System;
using System.IO;
using System.Text;

namespace Galrobex.Shell.Logging
{
    internal class ActionWriter : TextWriter
    {
        private readonly Action<string> writeAction;

        public ActionWriter(Action<string> writeAction)
        {
            this.writeAction = writeAction;
        }

        public override void Write(char value)
        {
            writeAction(value.ToString());
        }

        public override void Write(string value)
        {
            if (value != null)
            {
                writeAction(value);
            }
        }

        /// <summary>
        /// The ASCII setting is only what the writer reports; characters reach the callback as .NET
        /// strings and are never encoded.
        /// </summary>
        public override Encoding Encoding => Encoding.ASCII;
    }
}
