/*
 * Numeric extension helpers for sign checks, n-th roots, bit masks, straight-line and logarithmic
 * interpolation, list statistics and rounding to multiples of five. GeometricMean takes the n-th
 * root of the product through ArbitraryRoot.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALTENIX.App.Tools
{

    public static class TMath
    {
        public static bool IsPositive( this double Value )
        {
            return Value > 0;
        }

        public static bool IsNegative( this double Value )
        {
            return Value < 0;
        }

        public static bool IsPositive( this int Value )
        {
            return Value > 0;
        }

        public static bool IsNegative( this int Value )
        {
            return Value < 0;
        }


        public static double ArbitraryRoot( this double Value, int  Root)
        {
            // The root is computed as e^(ln(Value)/Root); for example 8 with Root 3 gives e^0.693,
            // about 2. A negative Value yields NaN, and zero yields 0.
            double logX = Math.Log(Value); //Natural log
            double log10 = logX /  Root;  //Log base e (e^(lnX * (1/n)))
            return Math.Pow(Math.E, log10);
        }

        /// <summary>
        /// Gets binary mask created from the maximum value of the 
        /// arbitrary bit length
        /// </summary>
        public static int GetBinaryMaskFromMaxValue( this int MaxValueBase10 )
        {
            // Each bit of the value's binary form becomes a 1; for example 5 is "101", so the mask
            // is "111", which is 7.
            string binaryMask = new String('1', Convert.ToString(MaxValueBase10, 2).Length);
            return Convert.ToInt32(binaryMask, 2);
        }

        public static double Extrapolate( double x1, double y1, double x2, double y2, double x )
        {
            // Returning early keeps the result y1 even when x1 equals x2, where the slope would be
            // 0/0.
            if (y1 == y2) return y1;

            double yNow = (y2 - y1) / (x2 - x1);
            double xMinusX0 = x - x1;
            double yMinusy1 = xMinusX0 * yNow; 
            double y = yMinusy1 + y1;

            return y;
        }

        public static double Interpolate( double x1, double y1, double x2, double y2, double x )
        {
            double y = ((y2 - y1) / (x2 - x1)) * (x - x1) + y1;

            return y;
        }
        
        public static double LogarithmicInterpolate( double x1, double y1, double x2, double y2, double x )
        {
            // Interpolates geometrically; for example y1 10, y2 1000, x halfway gives 10*100^0.5 =
            // 100.
            double y = y1 * Math.Pow(y2 / y1, (x - x1) / (x2 - x1));

            return y;
        }

        public static double RMS( this List<double> PointList )
        {
            double ResponseSquaredSum = 0;

            PointList.ForEach(x => ResponseSquaredSum += Math.Pow(x, 2));

            // An empty list gives 0 * infinity, so the result is NaN; for example [3,4] gives
            // 12.5, and its root is about 3.54.
            double denominator = 1.0 / PointList.Count * ResponseSquaredSum;

            double rms = Math.Sqrt(denominator);

            return rms;
        }


        public static double GeometricMean( this List<double> PointList )
        {
            double PointsProduct = 1;

            PointList.ForEach(x => PointsProduct *= x);

            double gm = PointsProduct.ArbitraryRoot(PointList.Count);

            return gm;
        }

        public static double RoundBy5( this double Value )
        {
            // 12.5 gives 2.5, which rounds away from zero to 3, so the result is 15.
            return Math.Round(Value / 5.0, MidpointRounding.AwayFromZero) * 5.0;
        }
    }
}
