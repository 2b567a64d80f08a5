/*
 * Holds chart data as a plain list of X/Y points, with nothing added to List behaviour.
 */
using System.Collections.Generic;

namespace JALTENIX.App.Types
{
    /// <summary>
    /// A point cannot change once built, because X and Y have only getters. The parameterless
    /// constructor gives (0, 0).
    /// </summary>
    public class TChartSeriesPoint
    {
        public double X { get { return m_X; } }
        public double Y { get { return m_Y; } }

        private double m_X = 0;
        private double m_Y = 0;

        public TChartSeriesPoint()
            : this(0, 0)
        {
        }

        public TChartSeriesPoint(double x, double y)
        {
            m_X = x;
            m_Y = y;
        }
    }   // ~class

    public class TChartSeries : List<TChartSeriesPoint>
    {
        public TChartSeries()
            : base()
        {
            ;
        }
    }   // ~class
}   // ~namespace
