/*
 * Computes upper and lower control limits for statistical process control charts using static
 * arithmetic only. Each Calculate method takes a chart's center statistic (a mean, median, average
 * range, sigma, defect rate or count) and returns one limit. Table-based charts get their factor
 * from GetSPCControlParameter, which clamps the sample size into the range a fixed factor table
 * covers before indexing it. Most limits come in pairs: one at the table's own width, and one
 * taking clsigma that rescales the distance from the center by clsigma divided by
 * defaultControlLimitSigmaLevel. The only publicly settable state is that field and
 * dpmoControlLimitConstant, and every caller shares both.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using com.ixnerel.chart2dnet;


namespace com.ixnerel.spcchartnet

{
   /// <summary>
   /// Declares only constants, static tables, static properties and static methods, and no instance
   /// fields. Clone therefore just builds a new object and passes it to the inherited Copy.
   /// </summary>
   public class SPCControlParameters : ChartObj
        {
            
            // x-bar & r control chart parameters
            public const int SPC_A2 = 1;
            /// <summary>
            /// Each constant is a selector for GetSPCControlParameter, which maps it to one column
            /// of one table below. The values are keys, not array indexes.
            /// </summary>
            public const int SPC_d2 = 2;
            public const int SPC_D3 = 3;
            public const int SPC_D4 = 4;

            // x-bar & sigma chart parameters
            public const int SPC_A3 = 5;
            public const int SPC_B3 = 6;
            public const int SPC_B4 = 7;

            // Individual & Range chart parameters
            public const int SPC_E2 = 8;

            // Median & Range chart parameters
            public const int SPC_A2_MEDIAN = 20;
            /// <summary>
            /// The median selectors use 20 to 22, apart from the keys 1 to 8, and the switch sends
            /// them to MedianRangeParameters rather than the x-bar tables.
            /// </summary>
            public const int SPC_D3_MEDIAN = 21;
            public const int SPC_D4_MEDIAN = 22;

            /// <summary>
            /// The sigma multiple the plain limits assume. The clsigma overloads of table-based
            /// limits divide by it, so at the default 3.0 a clsigma of 3.0 reproduces the plain
            /// result. The plain attribute limits (percent, fraction, counts, per-unit,
            /// per-million) multiply by it directly. Because it is public and static, changing it
            /// moves those limits for every caller, while the plain table-based overloads never
            /// read it and stay put.
            /// </summary>
            static public double defaultControlLimitSigmaLevel = 3.0;

            // x-bar & r control chart parameters   20 to 25 are just an extension of the table

            private static double [,] XBarRParameters = { 

                                      {1.88, 1.128, 0, 3.268},
                                      {1.023, 1.693, 0, 2.574},
                                      {0.729, 2.059, 0, 2.282},
                                      {0.577, 2.326, 0, 2.114},
                                      {0.483, 2.534, 0, 2.004},
                                      {0.419, 2.704, 0.076, 1.924},
                                      {0.373, 2.847, 0.136, 1.864},
                                      {0.337, 2.97, 0.184, 1.816},
                                      {0.308, 3.078, 0.223, 1.777},
                                      {0.285, 3.173, 0.256, 1.744},
                                      {0.266, 3.258, 0.283, 1.717},
                                      {0.249, 3.336, 0.307, 1.693},
                                      {0.235, 3.407, 0.328, 1.672},
                                      {0.223, 3.472, 0.347, 1.653},
                                      {0.212, 3.532, 0.363, 1.637},
                                      {0.203, 3.588, 0.378, 1.622},
                                      {0.194, 3.64, 0.391, 1.608},
                                      {0.187, 3.689, 0.403, 1.597},
                                      {0.18, 3.735, 0.415, 1.585},
                                      {0.173, 3.778, 0.425, 1.575},
                                      {0.167, 3.819, 0.434, 1.566},
                                      {0.162, 3.858, 0.443, 1.557},
                                      {0.157, 3.895, 0.451, 1.548},
                                      {0.153, 3.931, 0.459, 1.541}};                           

            // x-bar & sigma chart parameters  20 to 25 are just an extension of the table
            
            private static double [,] XBarSigmaParameters = {               

                                      { 2.659, 0, 3.267},
                                      { 1.954, 0, 2.568},
                                      { 1.628, 0, 2.266},
                                      { 1.427, 0, 2.089},
                                      { 1.287, 0.030, 1.970},
                                      { 1.182, 0.118, 1.882},
                                      { 1.099, 0.185, 1.815},
                                      { 1.032, 0.239, 1.761},
                                      { 0.975, 0.284, 1.716},
                                      { 0.927, 0.321, 1.679},
                                      { 0.886, 0.354, 1.646},
                                      { 0.850, 0.382, 1.618},
                                      { 0.817, 0.406, 1.594},
                                      { 0.789, 0.428, 1.572},
                                      { 0.763, 0.448, 1.552},
                                      { 0.739, 0.466, 1.534},
                                      { 0.718, 0.482, 1.518},
                                      { 0.698, 0.497, 1.503},
                                      { 0.680, 0.510, 1.490},
                                      { 0.663, 0.523, 1.477},
                                      { 0.647, 0.534, 1.466},
                                      { 0.633, 0.545, 1.455},
                                      { 0.619, 0.555, 1.445},
                                      { 0.606, 0.565, 1.435}};

            /// <summary>
            /// The row is samplesize - 1 after clamping to 1..10, so sample sizes 1 and 2 land on
            /// identical rows. Only column 0 is read, through SPC_E2.
            /// </summary>
            private static double [,] IndividualRangeParameters = {               

                                      { 2.660,  3.268},
                                      { 2.660,  3.268},
                                      { 1.772,  2.574},
                                      { 1.457,  2.282},
                                      { 1.290,  2.114},
                                      { 1.184,  2.004},
                                      { 1.109,  1.924},
                                      { 1.054,  1.864},
                                      { 1.010,  1.816},
                                      { 0.975,  1.777}};

            /// <summary>
            /// Four rows for sample sizes 2 to 5, reached as row samplesize - 2. Columns 0, 1 and 2
            /// are read by SPC_A2_MEDIAN, SPC_D3_MEDIAN and SPC_D4_MEDIAN.
            /// </summary>
            private static double [,] MedianRangeParameters = {               

                                      { 2.22,  0,  3.87},
                                      { 1.26,  0,  2.75},
                                      { 0.83,  0,  2.38},
                                      { 0.71,  0,  2.18}};

            public SPCControlParameters()
            {
            }

            /// <summary>
            /// Creates a fresh instance and fills it through the inherited Copy, passing this
            /// object as the source.
            /// </summary>
            public override object Clone()
            {
             SPCControlParameters result = new SPCControlParameters();
             result.Copy(this);
             return result;
            }

            /// <summary>
            /// Returns one factor from a table, chosen by selector and sample size. Each case
            /// clamps samplesize into the rows its table holds before indexing, so out-of-range
            /// sizes never throw. The x-bar range and x-bar sigma tables have 24 rows for sizes 2
            /// to 25, the individuals table covers 1 to 10, and the median table 2 to 5. For
            /// example, samplesize 30 with SPC_A2 clamps to 25, reads row 23 and returns 0.153,
            /// while samplesize 0 clamps to 2 and returns 1.88.
            /// </summary>
            public static double GetSPCControlParameter(int samplesize, int param)
            {
             double ret_val = 0.0;

             switch (param) 
             {
                    
                case   SPC_A2 :
                    // Both bounds are needed because samplesize - 2 must stay within 0..23 for the
                    // 24-row table.
                    samplesize = Math.Max(2,samplesize);
                    samplesize = Math.Min(25,samplesize);
                    // Sample size 5 reads row 3, giving A2 = 0.577.
                    ret_val =  XBarRParameters[samplesize-2,0];
                    break;

                case   SPC_d2 :
                    samplesize = Math.Max(2,samplesize);
                    samplesize = Math.Min(25,samplesize);
                    ret_val =  XBarRParameters[samplesize-2,1];
                    break;

                case   SPC_D3 :
                    samplesize = Math.Max(2,samplesize);
                    samplesize = Math.Min(25,samplesize);
                    ret_val =  XBarRParameters[samplesize-2,2];
                    break;

                case   SPC_D4 :
                    samplesize = Math.Max(2,samplesize);
                    samplesize = Math.Min(25,samplesize);
                    ret_val =  XBarRParameters[samplesize-2,3];
                    break;

                case   SPC_A3 :
                    samplesize = Math.Max(2,samplesize);
                    samplesize = Math.Min(25,samplesize);
                    ret_val =  XBarSigmaParameters[samplesize-2,0];
                    break;

                case   SPC_B3 :
                    samplesize = Math.Max(2,samplesize);
                    samplesize = Math.Min(25,samplesize);
                    ret_val =  XBarSigmaParameters[samplesize-2,1];
                    break;

                case   SPC_B4 :
                    samplesize = Math.Max(2,samplesize);
                    samplesize = Math.Min(25,samplesize);
                    ret_val =  XBarSigmaParameters[samplesize-2,2];
                    break;

                case   SPC_E2 :
                    samplesize = Math.Max(1,samplesize);
                    samplesize = Math.Min(10,samplesize);
                    // E2 is the only selector indexed by samplesize - 1, because its table starts
                    // at sample size 1.
                    ret_val =  IndividualRangeParameters[samplesize-1,0];
                    break;

                 case   SPC_A2_MEDIAN :
                    samplesize = Math.Max(2,samplesize);
                    samplesize = Math.Min(5,samplesize);
                    // Sizes above 5 all reuse the size-5 row, so samplesize 8 returns 0.71.
                    ret_val =  MedianRangeParameters[samplesize-2,0];
                    break;

                case   SPC_D3_MEDIAN :
                    samplesize = Math.Max(2,samplesize);
                    samplesize = Math.Min(5,samplesize);
                    ret_val =  MedianRangeParameters[samplesize-2,1];
                    break;

                case   SPC_D4_MEDIAN :
                    samplesize = Math.Max(2,samplesize);
                    samplesize = Math.Min(5,samplesize);
                    ret_val =  MedianRangeParameters[samplesize-2,2];
                    break;


                // An unknown selector yields 0. Every limit built on it then falls to the center
                // line (center plus zero) or to zero for the range and sigma limits.
                default:
                    ret_val =  0;
                    break;
             }
            return ret_val;
            }

            /// <summary>
            /// Upper limit of an x-bar chart from the average range: xbar + A2 * rbar. With
            /// samplesize 5, xbar 50 and rbar 4, A2 is 0.577 and the limit is 52.308.
            /// </summary>
            public static double XBarRangeCalculateXBarUCL(int samplesize, double xbar, double rbar)
            {
             double ret_val = 0;
             double a2 = GetSPCControlParameter(samplesize,SPC_A2);

             ret_val = xbar + (rbar * a2);
             return ret_val;
            }

            /// <summary>
            /// Scales only the half-width A2 * rbar by clsigma / defaultControlLimitSigmaLevel.
            /// With the numbers above and clsigma 2, the limit is 50 + 2.308 * 2/3, about 51.539.
            /// </summary>
            public static double XBarRangeCalculateXBarUCL(int samplesize, double xbar, double rbar, double clsigma)
            {
             double ret_val = 0;
             double a2 = GetSPCControlParameter(samplesize,SPC_A2);

             ret_val = xbar + (rbar * a2) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);
             return ret_val;
            }


            /// <summary>
            /// Mirror of the upper limit: with samplesize 5, xbar 50 and rbar 4 it returns 47.692.
            /// It is not clamped at zero because a mean may be negative.
            /// </summary>
            public static double XBarRangeCalculateXBarLCL(int samplesize, double xbar, double rbar)
            {
             double ret_val = 0;
             double a2 = GetSPCControlParameter(samplesize,SPC_A2);

             ret_val = xbar - (rbar * a2);

             return ret_val;
            }

           

            /// <summary>
            /// Scaled like the clsigma upper limit: clsigma 2 with the same inputs gives about
            /// 48.461.
            /// </summary>
            public static double XBarRangeCalculateXBarLCL(int samplesize, double xbar, double rbar, double clsigma)
            {
             double ret_val = 0;
             double a2 = GetSPCControlParameter(samplesize,SPC_A2);

             ret_val = xbar - (rbar * a2) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);

             return ret_val;
            }

            

            /// <summary>
            /// Range chart upper limit D4 * rbar. With samplesize 5 and rbar 4, D4 is 2.114 and the
            /// limit is 8.456.
            /// </summary>
            public static double XBarRangeCalculateRangeUCL(int samplesize, double rbar)
            {
             double ret_val = 0;
             double d4 = GetSPCControlParameter(samplesize,SPC_D4);

             ret_val = rbar * d4;
             return ret_val;
            }

            /// <summary>
            /// Scales the distance rbar * D4 - rbar above the center line, not the limit itself, so
            /// clsigma 0 returns rbar. With rbar 10, samplesize 5 and clsigma 2 the result is 10 +
            /// 11.14 * 2/3, about 17.43.
            /// </summary>
            public static double XBarRangeCalculateRangeUCL(int samplesize, double rbar, double clsigma)
            {
             double ret_val = 0;
             double d4 = GetSPCControlParameter(samplesize,SPC_D4);

             ret_val = rbar + ((rbar * d4) - rbar) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);
             return ret_val;
            }


            /// <summary>
            /// D3 is 0 for sample sizes 2 to 6, so the lower range limit is 0 there. From size 7 it
            /// is positive, for example 0.076 * rbar.
            /// </summary>
            public static double XBarRangeCalculateRangeLCL(int samplesize, double rbar)
            {
             double ret_val = 0;
             double d3 = GetSPCControlParameter(samplesize,SPC_D3);

             ret_val = rbar * d3;
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

            /// <summary>
            /// Scales the gap between rbar and rbar * D3. With samplesize 5, rbar 10 and clsigma
            /// 1.5 it returns 10 - 10 * 0.5 = 5. A clsigma of 4 would give -3.33, which Math.Max
            /// clamps to 0.
            /// </summary>
            public static double XBarRangeCalculateRangeLCL(int samplesize, double rbar, double clsigma)
            {
             double ret_val = 0;
             double d3 = GetSPCControlParameter(samplesize,SPC_D3);

             ret_val = rbar - (rbar - (rbar * d3)) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

          

            /// <summary>
            /// Median chart upper limit median + A2 * rbar, with A2 taken from
            /// MedianRangeParameters. Samplesize 3 gives A2 1.26, so median 20 and rbar 5 give
            /// 26.3.
            /// </summary>
            public static double MedianRangeCalculateMedianUCL(int samplesize, double median, double rbar)
            {
             double ret_val = 0;
             double a2 = GetSPCControlParameter(samplesize,SPC_A2_MEDIAN);

             ret_val = median + (rbar * a2);
             return ret_val;
            }

            /// <summary>
            /// Scales the half-width A2 * rbar by clsigma / defaultControlLimitSigmaLevel, as the
            /// x-bar overloads do.
            /// </summary>
            public static double MedianRangeCalculateMedianUCL(int samplesize, double median, double rbar, double clsigma)
            {
             double ret_val = 0;
             double a2 = GetSPCControlParameter(samplesize,SPC_A2_MEDIAN);

             ret_val = median + (rbar * a2) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);
             return ret_val;
            }


            /// <summary>
            /// Mirror of the median upper limit, not clamped at zero; median 20, rbar 5 and
            /// samplesize 3 give 13.7.
            /// </summary>
            public static double MedianRangeCalculateMedianLCL(int samplesize, double median, double rbar)
            {
             double ret_val = 0;
             double a2 = GetSPCControlParameter(samplesize,SPC_A2_MEDIAN);

             ret_val = median - (rbar * a2);

             return ret_val;
            }

           

            /// <summary>
            /// Narrows or widens the distance below the median by clsigma /
            /// defaultControlLimitSigmaLevel.
            /// </summary>
            public static double MedianRangeCalculateMedianLCL(int samplesize, double median, double rbar, double clsigma)
            {
             double ret_val = 0;
             double a2 = GetSPCControlParameter(samplesize,SPC_A2_MEDIAN);

             ret_val = median - (rbar * a2) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);

             return ret_val;
            }

            

            /// <summary>
            /// Reads D4 from the median table rather than XBarRParameters, so at samplesize 5 the
            /// factor is 2.18 instead of 2.114. Sizes above 5 stay at 2.18.
            /// </summary>
            public static double MedianRangeCalculateRangeUCL(int samplesize, double rbar)
            {
             double ret_val = 0;
             double d4 = GetSPCControlParameter(samplesize,SPC_D4_MEDIAN);

             ret_val = rbar * d4;
             return ret_val;
            }

            /// <summary>
            /// Scales the distance above the average range, so clsigma 0 returns rbar itself.
            /// </summary>
            public static double MedianRangeCalculateRangeUCL(int samplesize, double rbar, double clsigma)
            {
             double ret_val = 0;
             double d4 = GetSPCControlParameter(samplesize,SPC_D4_MEDIAN);

             ret_val = rbar + ((rbar * d4) - rbar) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);
             return ret_val;
            }


            /// <summary>
            /// The median table's D3 column is 0 for all four sizes, so this returns 0 for any
            /// finite rbar.
            /// </summary>
            public static double MedianRangeCalculateRangeLCL(int samplesize, double rbar)
            {
             double ret_val = 0;
             double d3 = GetSPCControlParameter(samplesize,SPC_D3_MEDIAN);

             ret_val = rbar * d3;
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

            /// <summary>
            /// With D3 at 0 this reduces to rbar * (1 - clsigma / defaultControlLimitSigmaLevel),
            /// clamped at 0. rbar 6 with clsigma 2 gives 2.
            /// </summary>
            public static double MedianRangeCalculateRangeLCL(int samplesize, double rbar, double clsigma)
            {
             double ret_val = 0;
             double d3 = GetSPCControlParameter(samplesize,SPC_D3_MEDIAN);

             ret_val = rbar - (rbar - (rbar * d3)) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }


            /// <summary>
            /// x-bar limit from the average standard deviation: xbar + A3 * sigma. Samplesize 5
            /// gives A3 = 1.427, so xbar 50 and sigma 2 give 52.854.
            /// </summary>
            public static double XBarSigmaCalculateXBarUCL(int samplesize, double xbar, double sigma)
            {
             double ret_val = 0;
             double a3 = GetSPCControlParameter(samplesize,SPC_A3);

             ret_val = xbar + (sigma * a3);
             return ret_val;
            }

            /// <summary>
            /// The half-width A3 * sigma is scaled by clsigma / defaultControlLimitSigmaLevel.
            /// </summary>
            public static double XBarSigmaCalculateXBarUCL(int samplesize, double xbar, double sigma, double clsigma)
            {
             double ret_val = 0;
             double a3 = GetSPCControlParameter(samplesize,SPC_A3);

             ret_val = xbar + (sigma * a3) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);
             return ret_val;
            }


            /// <summary>
            /// Steady-state EWMA limit. sigma is first reduced to the spread of a subgroup mean,
            /// sigma / sqrt(samplesize), then multiplied by clsigma * sqrt(lambda / (2 - lambda)).
            /// With lambda 0.2 that factor is 1/3, so sigma 6, samplesize 4 and clsigma 3 give u +
            /// 3 * 3 / 3 = u + 3. A samplesize of 0 makes the divided sigma infinite.
            /// </summary>
            public static double EWMASSCalculateUCL(int samplesize, double u, double sigma, double clsigma, double lambda)
            {
             double ret_val = 0;           

             sigma = sigma/Math.Sqrt(samplesize); // estimated sigma of xbar
                
                ret_val = u + sigma * clsigma*Math.Sqrt(lambda/(2.0-lambda));
             return ret_val;
            }

            /// <summary>
            /// Mirror of the steady-state upper limit, using the same sigma / sqrt(samplesize)
            /// reduction.
            /// </summary>
            public static double EWMASSCalculateLCL(int samplesize, double u, double sigma, double clsigma, double lambda)
            {
             double ret_val = 0;

                sigma = sigma/Math.Sqrt(samplesize); // estimated sigma of xbar
                
                ret_val = u - sigma * clsigma*Math.Sqrt(lambda/(2.0-lambda));

             return ret_val;
            }

             /// <summary>
             /// Time-varying EWMA limit for a 0-based point index. The steady-state variance factor
             /// is multiplied by 1 - (1 - lambda)^(2(index+1)), which starts small and tends to 1.
             /// With lambda 0.2 at index 0 this is 1 - 0.64 = 0.36, so the width factor is
             /// sqrt(0.1111 * 0.36) = 0.2 instead of 1/3. At index 10 it is within about 0.4% of
             /// the steady-state value.
             /// </summary>
             public static double EWMACalculateUCL(int samplesize, double u, double sigma, double clsigma, double lambda, int index)
            {
             double ret_val = 0;

            
             sigma = sigma/Math.Sqrt(samplesize); // estimated sigma of xbar
             
             ret_val = u + sigma * clsigma *  Math.Sqrt(lambda/(2.0-lambda)*(1.0 - Math.Pow(1.0 - lambda,2*(index+1))));
             return ret_val;
            }

            /// <summary>
            /// Lower counterpart of the time-varying EWMA limit. Index must be counted the same way
            /// as for the upper limit so the band stays symmetric around u.
            /// </summary>
            public static double EWMACalculateLCL(int samplesize, double u, double sigma, double clsigma, double lambda, int index)
            {
             double ret_val = 0;

                sigma = sigma/Math.Sqrt(samplesize); // estimated sigma of xbar
                
                ret_val = u - sigma * clsigma *  Math.Sqrt(lambda/(2.0-lambda)*(1.0 - Math.Pow(1.0 - lambda,2*(index+1))));

             return ret_val;
            }

            /// <summary>
            /// Steady-state moving-average limit. An average of w subgroups of size samplesize has
            /// standard deviation sigma / sqrt(samplesize * w). Samplesize 4, w 5 and sigma 10 give
            /// about 2.236, so clsigma 3 sets the limit about 6.708 above u.
            /// </summary>
            public static double MASSCalculateUCL(int samplesize, double u, double sigma, double clsigma, int w)
            {
             double ret_val = 0;

                sigma = sigma/Math.Sqrt((double)samplesize*(double)w); // estimated sigma of xbar
                
                ret_val = u + sigma * clsigma;

             return ret_val;
            }

            /// <summary>
            /// The casts to double keep samplesize * w from being an int product before the square
            /// root.
            /// </summary>
            public static double MASSCalculateLCL(int samplesize, double u, double sigma, double clsigma, int w)
            {
             double ret_val = 0;

                sigma = sigma/Math.Sqrt((double)samplesize*(double)w); // estimated sigma of xbar
                
                ret_val = u - sigma * clsigma;

             return ret_val;
            }

            /// <summary>
            /// Moving-average limit for a 0-based point index. Before w points exist the average
            /// spans only index + 1 subgroups, so the divisor uses Math.Min(index + 1, w). With w
            /// 5, index 0 uses 1 subgroup and gets the widest band, and index 4 onward uses all 5.
            /// </summary>
            public static double MACalculateUCL(int samplesize, double u, double sigma, double clsigma, int index, int w)
            {
             double ret_val = 0;

             sigma = sigma/Math.Sqrt((double)samplesize*(double)Math.Min(index + 1, w)); // estimated sigma of xbar

             ret_val = u + sigma * clsigma;

             return ret_val;
            }

            /// <summary>
            /// Lower counterpart of the index-dependent moving-average limit, with the same
            /// Math.Min(index + 1, w) divisor.
            /// </summary>
            public static double MACalculateLCL(int samplesize, double u, double sigma, double clsigma, int index, int w)
            {
             double ret_val = 0;

             sigma = sigma/Math.Sqrt((double)samplesize*(double)Math.Min(index + 1, w)); // estimated sigma of xbar

             ret_val = u - sigma * clsigma;

             return ret_val;
            }

             /// <summary>
             /// Returns u + clsigma * sigma / sqrt(samplesize). No CuSum-specific constant enters,
             /// so clsigma 3 gives the same band as a 3-sigma limit on subgroup means.
             /// </summary>
             public static double CuSumCalculateUCL(int samplesize, double u, double sigma, double clsigma)
            {
             double ret_val = 0;

                sigma = sigma/Math.Sqrt(samplesize); // estimated sigma of xbar
                
                ret_val = u + sigma * clsigma;

             return ret_val;
            }

            /// <summary>
            /// Lower counterpart, u - clsigma * sigma / sqrt(samplesize), not clamped at zero.
            /// </summary>
            public static double CuSumCalculateLCL(int samplesize, double u, double sigma, double clsigma)
            {
             double ret_val = 0;

                sigma = sigma/Math.Sqrt(samplesize); // estimated sigma of xbar
                
                ret_val = u - sigma * clsigma;

             return ret_val;
            }

            
            /// <summary>
            /// Mirror of the x-bar sigma upper limit: samplesize 5, xbar 50 and sigma 2 give
            /// 47.146.
            /// </summary>
            public static double XBarSigmaCalculateXBarLCL(int samplesize, double xbar, double sigma)
            {
             double ret_val = 0;
             double a3 = GetSPCControlParameter(samplesize,SPC_A3);

             ret_val = xbar - (sigma * a3);

             return ret_val;
            }

             /// <summary>
             /// The half-width A3 * sigma is scaled by clsigma / defaultControlLimitSigmaLevel
             /// before subtracting.
             /// </summary>
             public static double XBarSigmaCalculateXBarLCL(int samplesize, double xbar, double sigma, double clsigma)
            {
             double ret_val = 0;
             double a3 = GetSPCControlParameter(samplesize,SPC_A3);

             ret_val = xbar - (sigma * a3) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);

             return ret_val;
             }

            

            /// <summary>
            /// Sigma chart upper limit B4 * sigma. Samplesize 5 gives 2.089, so sigma 2 gives
            /// 4.178.
            /// </summary>
            public static double XBarSigmaCalculateSigmaUCL(int samplesize, double sigma)
            {
             double ret_val = 0;
             double b4 = GetSPCControlParameter(samplesize,SPC_B4);

             ret_val = sigma * b4;
             return ret_val;
            }

             /// <summary>
             /// Scales the distance sigma * B4 - sigma above the center, so clsigma 0 returns
             /// sigma.
             /// </summary>
             public static double XBarSigmaCalculateSigmaUCL(int samplesize, double sigma, double clsigma)
            {
             double ret_val = 0;
             double b4 = GetSPCControlParameter(samplesize,SPC_B4);

             ret_val = sigma + ((sigma * b4) - sigma) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);
             return ret_val;
            }


            

            /// <summary>
            /// B3 is 0 for sample sizes 2 to 5, so the lower limit is 0 for those sizes. At size 6
            /// it becomes 0.030 * sigma.
            /// </summary>
            public static double XBarSigmaCalculateSigmaLCL(int samplesize, double sigma)
            {
             double ret_val = 0;
             double b3 = GetSPCControlParameter(samplesize,SPC_B3);

             ret_val = sigma * b3;
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

             /// <summary>
             /// Scales the gap between sigma and sigma * B3 and clamps at 0. Samplesize 5, sigma 3
             /// and clsigma 2 give 1.
             /// </summary>
             public static double XBarSigmaCalculateSigmaLCL(int samplesize, double sigma, double clsigma)
            {
             double ret_val = 0;
             double b3 = GetSPCControlParameter(samplesize,SPC_B3);

             ret_val = sigma - (sigma - (sigma * b3)) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
             }


            /// <summary>
            /// For individuals charts the sample size argument is replaced with 1, so the factor is
            /// always E2 from the first IndividualRangeParameters row (2.660), whatever the caller
            /// passes. xbar 20 and mrange 3 give 20 + 7.98 = 27.98.
            /// </summary>
            public static double IndividualRangeCalculateXBarUCL(int samplesize, double xbar, double mrange)
            {
             double ret_val = 0;

             // overwrite sample size
             samplesize = 1;
             double e2 = GetSPCControlParameter(samplesize,SPC_E2);

             ret_val = xbar + (mrange * e2);
             return ret_val;
            }

            /// <summary>
            /// Same fixed E2 of 2.660, with the half-width scaled by clsigma /
            /// defaultControlLimitSigmaLevel.
            /// </summary>
            public static double IndividualRangeCalculateXBarUCL(int samplesize, double xbar, double mrange, double clsigma)
            {
             double ret_val = 0;

             // overwrite sample size
             samplesize = 1;
             double e2 = GetSPCControlParameter(samplesize,SPC_E2);

             ret_val = xbar + (mrange * e2) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);
             return ret_val;
            }


            /// <summary>
            /// Mirror of the individuals upper limit: xbar 20 and mrange 3 give 12.02.
            /// </summary>
            public static double IndividualRangeCalculateXBarLCL(int samplesize, double xbar, double mrange)
            {
             double ret_val = 0;

             // overwrite sample size
             samplesize = 1;
             double e2 = GetSPCControlParameter(samplesize,SPC_E2);

             ret_val = xbar - (mrange * e2);

             return ret_val;
            }

            /// <summary>
            /// The caller's samplesize is again ignored, so only mrange and clsigma affect the
            /// width.
            /// </summary>
            public static double IndividualRangeCalculateXBarLCL(int samplesize, double xbar, double mrange, double clsigma)
            {
             double ret_val = 0;

             // overwrite sample size
             samplesize = 1;
             double e2 = GetSPCControlParameter(samplesize,SPC_E2);

             ret_val = xbar - (mrange * e2) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);

             return ret_val;
            }


            /// <summary>
            /// Samplesize 1 is raised to 2 inside GetSPCControlParameter, so D4 is always the
            /// two-point value 3.268. mrange 3 gives 9.804.
            /// </summary>
            public static double IndividualRangeCalculateRangeUCL(int samplesize, double mrange)
            {
             double ret_val = 0;
             // overwrite sample size
             samplesize = 1;
             double d4 = GetSPCControlParameter(samplesize,SPC_D4);

             ret_val = mrange * d4;
             return ret_val;
            }

            /// <summary>
            /// Scales the distance above mrange using the two-point D4, so clsigma 0 returns
            /// mrange.
            /// </summary>
            public static double IndividualRangeCalculateRangeUCL(int samplesize, double mrange, double clsigma)
            {
             double ret_val = 0;
             // overwrite sample size
             samplesize = 1;
             double d4 = GetSPCControlParameter(samplesize,SPC_D4);

             ret_val = mrange + ((mrange * d4) - mrange) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);
             return ret_val;
            }


            /// <summary>
            /// The two-point D3 is 0, so this returns 0 for any finite mrange.
            /// </summary>
            public static double IndividualRangeCalculateRangeLCL(int samplesize, double mrange)
            {
             double ret_val = 0;
             // overwrite sample size
             samplesize = 1;
             double d3 = GetSPCControlParameter(samplesize,SPC_D3);

             ret_val = mrange * d3;
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

            /// <summary>
            /// With D3 at 0 the result is mrange * (1 - clsigma / defaultControlLimitSigmaLevel),
            /// clamped at 0. mrange 3 with clsigma 2 gives 1; clsigma 3 or more gives 0.
            /// </summary>
            public static double IndividualRangeCalculateRangeLCL(int samplesize, double mrange, double clsigma)
            {
             double ret_val = 0;
             // overwrite sample size
             samplesize = 1;
             double d3 = GetSPCControlParameter(samplesize,SPC_D3);

             ret_val = mrange - (mrange - (mrange * d3)) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

            /// <summary>
            /// p chart in percent units. The binomial spread is sqrt(pbar * (100 - pbar) /
            /// samplesize). With pbar 10 and samplesize 100 that is sqrt(9) = 3, so the limit is 10
            /// + 3 * 3 = 19. Math.Max(0, ...) keeps a pbar outside 0..100 from giving Math.Sqrt a
            /// negative value.
            /// </summary>
            public static double PercentDefectivePartsCalculateUCL(int samplesize, double pbar)
            {
             double ret_val = 0;
             ret_val = pbar + defaultControlLimitSigmaLevel*Math.Sqrt(Math.Max(0,pbar * (100.0 - pbar) /samplesize));
             return ret_val;
            }

            /// <summary>
            /// clsigma replaces defaultControlLimitSigmaLevel as the multiplier; there is no ratio
            /// here, unlike the table-based overloads.
            /// </summary>
            public static double PercentDefectivePartsCalculateUCL(int samplesize, double pbar, double clsigma)
            {
             double ret_val = 0;
             ret_val = pbar + clsigma*Math.Sqrt(Math.Max(0,pbar * (100.0 - pbar) /samplesize));
             return ret_val;
            }


            /// <summary>
            /// The same inputs give 1. pbar 2 gives 2 - 3 * 1.4 = -2.2, which is clamped to 0.
            /// </summary>
            public static double PercentDefectivePartsCalculateLCL(int samplesize, double pbar)
            {
             double ret_val = 0;
             ret_val = pbar - defaultControlLimitSigmaLevel*Math.Sqrt(Math.Max(0,pbar * (100.0 - pbar) /samplesize));
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

            /// <summary>
            /// Lower limit with clsigma as the multiplier, clamped at 0.
            /// </summary>
            public static double PercentDefectivePartsCalculateLCL(int samplesize, double pbar, double clsigma)
            {
             double ret_val = 0;
             ret_val = pbar - clsigma*Math.Sqrt(Math.Max(0,pbar * (100.0 - pbar) /samplesize));
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

            /// <summary>
            /// Fraction form of the p chart. pbar 0.1 and samplesize 100 give sqrt(0.0009) = 0.03
            /// and a limit of 0.19.
            /// </summary>
            public static double FractionDefectivePartsCalculateUCL(int samplesize, double pbar)
            {
             double ret_val = 0;
             ret_val = pbar  + defaultControlLimitSigmaLevel*Math.Sqrt(Math.Max(0,pbar * (1.0 - pbar) /samplesize));
             return ret_val;
            }

            /// <summary>
            /// clsigma multiplies the spread directly; clsigma 2 with the same inputs gives 0.16.
            /// </summary>
            public static double FractionDefectivePartsCalculateUCL(int samplesize, double pbar, double clsigma)
            {
             double ret_val = 0;
             ret_val = pbar  + clsigma*Math.Sqrt(Math.Max(0,pbar * (1.0 - pbar) /samplesize));
             return ret_val;
            }

            


            /// <summary>
            /// The same inputs give a lower limit of 0.01, and results below zero are clamped.
            /// </summary>
            public static double FractionDefectivePartsCalculateLCL(int samplesize, double pbar)
            {
             double ret_val = 0;
             ret_val = pbar - defaultControlLimitSigmaLevel*Math.Sqrt(Math.Max(0,pbar * (1.0 - pbar) /samplesize));
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

            /// <summary>
            /// Lower limit with clsigma as the multiplier; clsigma 4 with pbar 0.1 and samplesize
            /// 100 gives -0.02, clamped to 0.
            /// </summary>
            public static double FractionDefectivePartsCalculateLCL(int samplesize, double pbar, double clsigma)
            {
             double ret_val = 0;
             ret_val = pbar - clsigma*Math.Sqrt(Math.Max(0,pbar * (1.0 - pbar) /samplesize));
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

        
        
            /// <summary>
            /// Here p is the average count of defectives per sample, not a fraction, so the
            /// variance np(1 - p) is written as pbar * (1 - pbar / samplesize). pbar 10 and
            /// samplesize 100 give 10 * 0.9 = 9, so the limit is 10 + 3 * 3 = 19.
            /// </summary>
            public static double NumberDefectivePartsCalculateUCL(int samplesize, double p)
            {
             double pbar = p;
             double ret_val = 0;
             

             ret_val = pbar + defaultControlLimitSigmaLevel*Math.Sqrt(Math.Max(0,pbar * (1.0 - pbar/samplesize)));
             
             return ret_val;
            }

            /// <summary>
            /// Same count-based spread with clsigma in place of defaultControlLimitSigmaLevel.
            /// </summary>
            public static double NumberDefectivePartsCalculateUCL(int samplesize, double p, double clsigma)
            {
             double pbar = p;
             double ret_val = 0;
             

             ret_val = pbar + clsigma*Math.Sqrt(Math.Max(0,pbar * (1.0 - pbar/samplesize)));
             return ret_val;
            }


            /// <summary>
            /// The same inputs give 1. pbar 2 with samplesize 100 gives 2 - 3 * 1.4, which clamps
            /// to 0.
            /// </summary>
            public static double NumberDefectivePartsCalculateLCL(int samplesize, double p)
            {
             double pbar = p;
          double ret_val = 0;
             ret_val = pbar - defaultControlLimitSigmaLevel*Math.Sqrt(Math.Max(0,pbar * (1.0 - pbar/samplesize)));
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

            /// <summary>
            /// Lower count limit with clsigma as multiplier, clamped at 0.
            /// </summary>
            public static double NumberDefectivePartsCalculateLCL(int samplesize, double p, double clsigma)
            {
             double pbar = p;
             double ret_val = 0;
             ret_val = pbar - clsigma*Math.Sqrt(Math.Max(0,pbar * (1.0 -pbar/samplesize)));
             
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

            /// <summary>
            /// c chart using the Poisson spread sqrt(c). c 4 gives 4 + 3 * 2 = 10.
            /// </summary>
            public static double NumberDefectsCalculateUCL(double c)
            {
             double ret_val = 0;
             ret_val = c + defaultControlLimitSigmaLevel*Math.Sqrt(Math.Max(0,c));
             return ret_val;
            }

            /// <summary>
            /// clsigma multiplies sqrt(c) directly, so clsigma 2 with c 4 gives 8.
            /// </summary>
            public static double NumberDefectsCalculateUCL(double c, double clsigma)
            {
             double ret_val = 0;
             ret_val = c + clsigma*Math.Sqrt(Math.Max(0,c));
             return ret_val;
            }


            /// <summary>
            /// c 4 gives 4 - 6, clamped to 0. c must exceed 9 for the 3-sigma lower limit to be
            /// positive.
            /// </summary>
            public static double NumberDefectsCalculateLCL(double c)
            {
             double ret_val = 0;
             ret_val = c - defaultControlLimitSigmaLevel*Math.Sqrt(Math.Max(0,c));
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

            /// <summary>
            /// Lower limit with clsigma as multiplier, clamped at 0; c 16 and clsigma 2 give 8.
            /// </summary>
            public static double NumberDefectsCalculateLCL(double c, double clsigma)
            {
             double ret_val = 0;
             ret_val = c - clsigma*Math.Sqrt(Math.Max(0,c));
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

           

            /// <summary>
            /// u chart whose spread is sqrt(ubar / numsamples). ubar 2 with numsamples 50 gives 0.2
            /// and a limit of 2.6.
            /// </summary>
            public static double NumberDefectsPerUnitCalculateUCL(int numsamples, double ubar)
            {
             double ret_val = 0;
             ret_val = ubar + defaultControlLimitSigmaLevel*Math.Sqrt(Math.Max(0,ubar/numsamples));
             return ret_val;
            }

            /// <summary>
            /// clsigma replaces defaultControlLimitSigmaLevel; clsigma 2 with the same inputs gives
            /// 2.4.
            /// </summary>
            public static double NumberDefectsPerUnitCalculateUCL(int numsamples, double ubar, double clsigma)
            {
             double ret_val = 0;
             ret_val = ubar + clsigma*Math.Sqrt(Math.Max(0,ubar/numsamples));
             return ret_val;
            }

            /// <summary>
            /// The same inputs give 1.4, and results below zero are clamped.
            /// </summary>
            public static double NumberDefectsPerUnitCalculateLCL(int numsamples, double ubar)
            {
             double ret_val = 0;
             ret_val = ubar - defaultControlLimitSigmaLevel*Math.Sqrt(Math.Max(0,ubar/numsamples));
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

            /// <summary>
            /// Lower per-unit limit with clsigma as multiplier, clamped at 0.
            /// </summary>
            public static double NumberDefectsPerUnitCalculateLCL(int numsamples, double ubar, double clsigma)
            {
             double ret_val = 0;
             ret_val = ubar - clsigma*Math.Sqrt(Math.Max(0,ubar/numsamples));
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }



            /// <summary>
            /// Unlike the individuals methods, this uses the caller's samplesize, clamped to 2..25
            /// by GetSPCControlParameter. A moving range over 3 points uses D4 = 2.574.
            /// </summary>
            public static double MovingRangeCalculateRangeUCL(int samplesize, double mrange)
            {
             double ret_val = 0;
             double d4 = GetSPCControlParameter(samplesize,SPC_D4);

             ret_val = mrange * d4;
             return ret_val;
            }

            /// <summary>
            /// Scales the distance above mrange by clsigma / defaultControlLimitSigmaLevel.
            /// </summary>
            public static double MovingRangeCalculateRangeUCL(int samplesize, double mrange, double clsigma)
            {
             double ret_val = 0;
             double d4 = GetSPCControlParameter(samplesize,SPC_D4);

             ret_val = mrange + ((mrange * d4) - mrange) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);
             return ret_val;
            }


            /// <summary>
            /// D3 is 0 up to a span of 6, so short moving ranges get a lower limit of 0.
            /// </summary>
            public static double MovingRangeCalculateRangeLCL(int samplesize, double mrange)
            {
             double ret_val = 0;
             double d3 = GetSPCControlParameter(samplesize,SPC_D3);

             ret_val = mrange * d3;
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

            /// <summary>
            /// Scales the gap between mrange and mrange * D3, clamped at 0.
            /// </summary>
            public static double MovingRangeCalculateRangeLCL(int samplesize, double mrange, double clsigma)
            {
             double ret_val = 0;
             double d3 = GetSPCControlParameter(samplesize,SPC_D3);

             ret_val = mrange - (mrange - (mrange * d3)) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
             }

            /// <summary>
            /// Uses the same B4 and B3 factors as the x-bar sigma chart, read with the caller's
            /// samplesize clamped to 2..25.
            /// </summary>
            public static double MovingSigmaCalculateSigmaUCL(int samplesize, double sigma)
            {
             double ret_val = 0;
             double b4 = GetSPCControlParameter(samplesize,SPC_B4);

             ret_val = sigma * b4;
             return ret_val;
            }

             /// <summary>
             /// Scales the distance sigma * B4 - sigma above the center by clsigma /
             /// defaultControlLimitSigmaLevel.
             /// </summary>
             public static double MovingSigmaCalculateSigmaUCL(int samplesize, double sigma, double clsigma)
            {
             double ret_val = 0;
             double b4 = GetSPCControlParameter(samplesize,SPC_B4);

             ret_val = sigma + ((sigma * b4) - sigma) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);
             return ret_val;
            }


            

            /// <summary>
            /// B3 is 0 for spans up to 5, so the lower limit is 0 there.
            /// </summary>
            public static double MovingSigmaCalculateSigmaLCL(int samplesize, double sigma)
            {
             double ret_val = 0;
             double b3 = GetSPCControlParameter(samplesize,SPC_B3);

             ret_val = sigma * b3;
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

             /// <summary>
             /// Scales the gap between sigma and sigma * B3 and clamps at 0.
             /// </summary>
             public static double MovingSigmaCalculateSigmaLCL(int samplesize, double sigma, double clsigma)
            {
             double ret_val = 0;
             double b3 = GetSPCControlParameter(samplesize,SPC_B3);

             ret_val = sigma - (sigma - (sigma * b3)) * (clsigma/SPCControlParameters.defaultControlLimitSigmaLevel);
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
             }

             /// <summary>
             /// The multiplier is defaultControlLimitSigmaLevel * (dpmoControlLimitConstant / 3.0),
             /// which is 3000 with both at their defaults. pbar 100 with samplesize 4 gives 100 +
             /// 3000 * 5 = 15100.
             /// </summary>
             public static double NumberDefectsPerMillionCalculateUCL(int samplesize, double pbar)
            {
             double ret_val = 0;
             ret_val = pbar + defaultControlLimitSigmaLevel*(dpmoControlLimitConstant/3.0)*Math.Sqrt(pbar/samplesize);
             return ret_val;
            }

            /// <summary>
            /// clsigma replaces defaultControlLimitSigmaLevel, so the multiplier becomes clsigma *
            /// dpmoControlLimitConstant / 3.
            /// </summary>
            public static double NumberDefectsPerMillionCalculateUCL(int samplesize, double pbar, double clsigma)
            {
             double ret_val = 0;
             ret_val = pbar + clsigma*(dpmoControlLimitConstant/3.0)*Math.Sqrt(pbar/samplesize);
             return ret_val;
            }


            /// <summary>
            /// The same inputs give 100 - 15000, which is clamped to 0.
            /// </summary>
            public static double NumberDefectsPerMillionCalculateLCL(int samplesize, double pbar)
            {
             double ret_val = 0;
             ret_val = pbar - defaultControlLimitSigmaLevel*(dpmoControlLimitConstant/3.0)*Math.Sqrt(pbar/samplesize);
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

            /// <summary>
            /// Lower per-million limit with clsigma in the multiplier, clamped at 0.
            /// </summary>
            public static double NumberDefectsPerMillionCalculateLCL(int samplesize, double pbar, double clsigma)
            {
             double ret_val = 0;
             ret_val = pbar - clsigma*(dpmoControlLimitConstant/3.0)*Math.Sqrt(pbar/samplesize);
             ret_val = Math.Max(0.0,ret_val);
             return ret_val;
            }

            /// <summary>
            /// Scale for the per-million spread. The formulas divide it by 3.0, so the default 3000
            /// adds 1000 per unit of sigma multiple. Being public and static through
            /// DpmoControlLimitConstant, a change affects every per-million limit.
            /// </summary>
            private static double dpmoControlLimitConstant = 3000.0;
            public static double DpmoControlLimitConstant
                {
                    get { return dpmoControlLimitConstant; }
                    set { dpmoControlLimitConstant = value;}
                }

            /// <summary>
            /// Limits come straight from a given standard deviation, with no table factor or sample
            /// size. xbar 100, stddev 2 and clsigma 2 give 104.
            /// </summary>
            public static double LevyJenningsCalculateXBarUCL(double xbar, double stddev, double clsigma)
            {
             double ret_val = 0;
             ret_val = xbar + stddev*clsigma;
             return ret_val;
            }

            /// <summary>
            /// Mirror of the upper limit, not clamped: the same inputs give 96.
            /// </summary>
            public static double LevyJenningsCalculateXBarLCL(double xbar, double stddev, double clsigma)
            {
             double ret_val = 0;
             ret_val = xbar - stddev*clsigma;
             return ret_val;
            }


        }
}
