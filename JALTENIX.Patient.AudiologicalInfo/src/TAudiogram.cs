using System;
using JALTENIX.App.Types;

namespace JALTENIX.Patient.AudiologicalInfo
{
    /// <summary>
    /// One ear's audiogram in dB, one stimulus and one masking value per TFreq10 band. A negative
    /// value marks a band that was not measured; a new or cleared audiogram holds NotTested (-11)
    /// in every band, the value the screens and reports use.
    /// </summary>
    public class TAudiogram
    {
        private const int NotTested = -11;

        private int[] m_Stimulus;
        private int[] m_Masking;

        public TAudiogram()
        {
            Clear();
        }

        /// <summary>
        /// The measured values as stored, unmeasured bands negative.
        /// </summary>
        public int[] StimulusUninterpolated
        {
            get { return m_Stimulus; }
            set { m_Stimulus = value; }
        }

        /// <summary>
        /// The same array as StimulusUninterpolated, under the name the Noah audiogram uses.
        /// </summary>
        public int[] Stimulus
        {
            get { return m_Stimulus; }
        }

        /// <summary>
        /// The masking level of each band, unmeasured bands negative.
        /// </summary>
        public int[] MaskingUninterpolated
        {
            get { return m_Masking; }
            set { m_Masking = value; }
        }

        /// <summary>
        /// Every band filled: an unmeasured band takes the straight line between its measured
        /// neighbours, or the nearest measured value at either end. All bands are 0 when nothing was
        /// measured.
        /// </summary>
        public int[] StimulusInterpolated
        {
            get
            {
                int[] Result = new int[m_Stimulus.Length];
                for (int Index = 0; Index < m_Stimulus.Length; Index++)
                {
                    int Below = Array.FindLastIndex(m_Stimulus, Index, Value => Value >= 0);
                    int Above = Array.FindIndex(m_Stimulus, Index, Value => Value >= 0);
                    if (Below < 0 && Above < 0)
                        Result[Index] = 0;
                    else if (Below < 0)
                        Result[Index] = m_Stimulus[Above];
                    else if (Above < 0 || Above == Below)
                        Result[Index] = m_Stimulus[Below];
                    else
                        Result[Index] = (int)Math.Round(m_Stimulus[Below] + (m_Stimulus[Above] - m_Stimulus[Below]) * (double)(Index - Below) / (Above - Below), MidpointRounding.AwayFromZero);
                }
                return Result;
            }
        }

        /// <summary>
        /// The stimulus value of one band, indexed by the TFreq10 value.
        /// </summary>
        public int this[int Index]
        {
            get { return m_Stimulus[Index]; }
            set { m_Stimulus[Index] = value; }
        }

        /// <summary>
        /// True when no band holds a measured value.
        /// </summary>
        public bool IsEmpty()
        {
            return Array.TrueForAll(m_Stimulus, Value => Value < 0);
        }

        /// <summary>
        /// Sets every stimulus and masking band to NotTested, in new arrays of one value per band
        /// from Freq0250 to Freq8000 (the enum's alias names are not counted).
        /// </summary>
        public void Clear()
        {
            int Count = (int)TFreq10.Freq8000 + 1;
            m_Stimulus = new int[Count];
            m_Masking = new int[Count];
            for (int Index = 0; Index < Count; Index++)
            {
                m_Stimulus[Index] = NotTested;
                m_Masking[Index] = NotTested;
            }
        }
    }
}
