using System;
using System.Windows;

namespace Petzold.Media2D
{
    /// <summary>
    /// This enumeration defines whether an Arrow should be drawn at the Start of the line
    /// or at the End, both, or neither. ('None' is useful when using ArrowLine objects internally.)
    /// </summary>
    [Flags]
    public enum ArrowEnds
    {
        /// <summary>
        /// The Arrow is Drawn at neither end of the line (mostly a theoretical option!)
        /// </summary>
        None = 0x00,

        /// <summary>
        /// The Arrow is Drawn at the Start end of the line.
        /// </summary>
        Start = 0x01,     // 1

        /// <summary>
        /// The Arrow is Drawn at the End of the line.
        /// </summary>
        End = 0x02,       // 2

        /// <summary>
        /// The Arrow is Drawn at both ends of the line.
        /// </summary>
        Both = Start | End        // 3
    }
}
