using System;
using System.Media;
using System.Threading;

namespace JALTENIX.App.Tools
{
    /// <summary>Try and make some noise on the standard audio device.</summary> 
    public class TSound
    {
        #region Public Functions

        /// <summary>
        /// We can play a human music scale
        /// </summary>
        public static void PlayScale()
        {
            // Twelve beeps of 300 ms each, so the scale takes about 3.6 seconds and blocks the
            // calling thread throughout.
            int ttNoteDurationMs = 300;
            Console.Beep(261, ttNoteDurationMs);
            Console.Beep(277, ttNoteDurationMs);
            Console.Beep(293, ttNoteDurationMs);
            Console.Beep(311, ttNoteDurationMs);
            Console.Beep(329, ttNoteDurationMs);
            Console.Beep(349, ttNoteDurationMs);
            Console.Beep(370, ttNoteDurationMs);
            Console.Beep(415, ttNoteDurationMs);
            Console.Beep(440, ttNoteDurationMs);
            Console.Beep(466, ttNoteDurationMs);
            Console.Beep(493, ttNoteDurationMs);
            Console.Beep(523, ttNoteDurationMs);
        }

        /// <summary>
        /// Play a double-beep
        /// </summary>
        public static void DoubleBeep()
        {
            int ttNoteDurationMs = 300;
            // Two identical 800 Hz tones back to back; Console.Beep blocks, so the call returns
            // after about 600 ms.
            Console.Beep(800, ttNoteDurationMs);
            Console.Beep(800, ttNoteDurationMs);
        }

        /// <summary>
        /// Play a system notification beep
        /// </summary>
        public static void PlayAsterisk()
        {
            // Plays the Windows Asterisk sound asynchronously, unlike the blocking Console.Beep
            // calls above.
            System.Media.SystemSounds.Asterisk.Play();
        }
        #endregion
    }

    /// <summary> A class of helper functions for playing sounds through the console speaker. </summary> 
    public class TMusicNotes
    {
        /// <summary> 
        /// These are the durations we are going to use for the constructions of the notes in the tune. 
        /// These are just a few of the durations that we could use. 
        /// </summary> 
        protected enum Duration : int
        {
            /// <summary>
            /// Values are milliseconds, passed straight to Console.Beep or Thread.Sleep; each step
            /// halves the one before, e.g. HALF 800 = WHOLE 1600 / 2.
            /// </summary>
            WHOLE = 1600,
            HALF = 800,
            QUARTER = 400,
            EIGHTH = 200,
            SIXTEENTH = 100
        }

        /// <summary> 
        /// These are the frequencies we will use. 
        /// We will create the full keyboard here even though it will not all be used. 
        /// </summary> 
        protected enum Tone
        {
            /// <summary>
            /// REST is zero because Play sleeps for a rest instead of beeping.
            /// </summary>
            REST = 0,
            /// <summary>
            /// Values are frequencies in Hz; Console.Beep only accepts 37 to 32767 Hz, so the notes
            /// below 37 would throw ArgumentOutOfRangeException if played.
            /// </summary>
            C0 = 16,
            C0sharp = 17,
            D0 = 18,
            D0sharp = 19,
            E0 = 21,
            F0 = 22,
            F0sharp = 23,
            G0 = 24,
            G0sharp = 26,
            A0 = 27,
            A0sharp = 29,
            B0 = 31,
            C1 = 33,
            C1sharp = 35,
            D1 = 37,
            D1sharp = 39,
            E1 = 41,
            F1 = 44,
            F1sharp = 46,
            G1 = 49,
            G1sharp = 52,
            A1 = 55,
            A1sharp = 58,
            B1 = 62,
            C2 = 65,
            C2sharp = 69,
            D2 = 73,
            D2sharp = 78,
            E2 = 82,
            F2 = 87,
            F2sharp = 92,
            G2 = 98,
            G2sharp = 104,
            A2 = 110,
            Asharp2 = 116,
            B2 = 123,
            C3 = 131,
            C3sharp = 139,
            D3 = 147,
            D3sharp = 155,
            E3 = 165,
            F3 = 175,
            F3sharp = 185,
            G3 = 196,
            G3sharp = 208,
            A3 = 220,
            A3sharp = 233,
            B3 = 247,
            C4 = 262,
            C4sharp = 277,
            D4 = 294,
            D4sharp = 311,
            E4 = 330,
            F4 = 349,
            F4sharp = 370,
            G4 = 392,
            G4sharp = 415,
            /// <summary>
            /// Each octave doubles the frequency, e.g. A4 440 Hz, A5 880 Hz, A6 1760 Hz.
            /// </summary>
            A4 = 440,
            A4sharp = 466,
            B4 = 494,
            C5 = 523,
            C5sharp = 554,
            D5 = 587,
            D5sharp = 622,
            E5 = 659,
            F5 = 698,
            F5sharp = 740,
            G5 = 784,
            G5sharp = 831,
            A5 = 880,
            A5sharp = 932,
            B5 = 988,
            C6 = 1046,
            C6sharp = 1109,
            D6 = 1175,
            D6sharp = 1244,
            E6 = 1318,
            F6 = 1397,
            F6sharp = 1480,
            G6 = 1568,
            G6sharp = 1661,
            A6 = 1760,
            A6sharp = 1865,
            B6 = 1975,
            C7 = 2093,
            C7sharp = 2217,
            D7 = 2349,
            D7sharp = 2489,
            E7 = 2637,
            F7 = 2794,
            F7sharp = 2960,
            G7 = 3136,
            G7sharp = 3322,
            A7 = 3520,
            A7sharp = 3729,
            B7 = 3951,
            C8 = 4186,
            C8sharp = 4435,
            D8 = 4699,
            D8sharp = 4978,
            E8 = 5274,
            F8 = 5588,
            F8sharp = 5920,
            G8 = 6272,
            G8sharp = 6645,
            A8 = 7040,
            A8sharp = 7459,
            B8 = 7902
        }

        /// <summary> 
        /// This structure is used to store the notes and their duration. 
        /// It will be used to pass the note details to the device. 
        /// </summary> 
        protected struct Note
        {
            /// The tone member of the object
            private Tone toneVal;
            /// The duration member of the object
            private Duration durVal;

            /// <summary> 
            /// Accepts the notes object and sets the internal variables contained within. 
            /// </summary> 
            /// <param name="frequency">The current frequency.</param> 
            /// <param name="time">The time of the note.</param> 
            public Note(Tone frequency, Duration time)
            {
                // Note is a struct, so copies hold their own tone and duration; a default Note is
                // REST with a duration of zero.
                this.toneVal = frequency;
                this.durVal = time;
            }

            /// <summary>
            /// Gets the Tone
            /// </summary>
            public Tone NoteTone
            {
                get { return this.toneVal; }
            }
            /// <summary>
            /// Gets the Duration (in ms)
            /// </summary>
            public Duration NoteDuration
            {
                get { return this.durVal; }
            }
        }

        /// <summary> 
        /// A static method that plays a tune on the system speaker. 
        /// </summary> 
        /// <param name="tune">An array of the type Note.</param> 
        protected static void Play(Note[] tune)
        {
            // Plays the notes in order on the calling thread; the total time is the sum of all
            // durations, and a null array throws.
            foreach (Note item in tune)
            {
                // Console.Beep refuses a frequency of zero, so a rest becomes a silent pause of
                // the same length.
                if (item.NoteTone == Tone.REST)
                    Thread.Sleep((int)item.NoteDuration);
                else
                    // This is the function we use to play the sound. 
                    Console.Beep((int)item.NoteTone, (int)item.NoteDuration);
            }
        }
    }
}
