using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using com.ixnerel.chart2dnet;

namespace com.ixnerel.spcchartnet
{
    /// <summary>
    /// <para>The SPCStatistics class impliments statistical functions used during analysis of 
    /// statistcal proccess control data.</para>
    /// 
    /// @product SPCChartNet
    /// @category Used for internal chart computations.
    /// @visibility Public
    /// </summary>
    public class SPCArrayStatistics : ChartObj
    {
        public SPCArrayStatistics()
        {
        }

        /// <summary>
        /// <para>Constructs a clone of the SPCStatistics object.</para>
        /// 
        /// </summary>
        public override Object Clone()
        {
            // Clone all the properties 
            return new SPCArrayStatistics();
        }
        /// <summary>
        /// <para>Computes the sum of an array of values.</para>
        /// 
        /// @include SPCArraySTatisticsExamples.cs
        /// </summary>
        /// <param name="r">Array of values</param>
        /// <returns>Sum of all numbers in the array.</returns>
        public static double GetSum(DoubleArray r)
        {
            // Elements equal to double.MaxValue are left out of the sum. Example: {1,
            // double.MaxValue, 2} sums to 3. The sum starts at double.MinValue, and if it is still
            // there at the end (an empty array) 0 is returned.
            double sum = double.MinValue;
            int n = r.Length;

            if (n > 0)
            {
                if (r[0] != double.MaxValue)
                    sum = r[0];
                else
                    sum = 0.0;
                for (int i = 1; i < n; i++)
                    if (r[i] != double.MaxValue)
                        sum += r[i];
            }
            if (sum == double.MinValue)
                sum = 0.0;

            return sum;
        }

        public static double GetSum(double[] r)
        {
            DoubleArray v = new DoubleArray(r);
            return GetSum(v);
        }


        /// <summary>
        /// <para>Computes the arithmetic mean of an array of values.</para>
        /// 
        /// @include SPCArraySTatisticsExamples.cs
        /// </summary>
        /// <param name="r">Array of values</param>
        /// <returns>Arithmetic mean of an array of values</returns>
        public static double GetMean(DoubleArray r)
        {
            double mean = 0.0;
            int n = r.Length;
            // n counts every element, including double.MaxValue entries that GetSum left out.
            // Example: {1, double.MaxValue, 2} gives 3 / 3 = 1. An empty array gives 0.
            if (n > 0)
            {
                double sum = GetSum(r);
                mean = sum / (double)n;
            }
            return mean;
        }
        public static double GetMean(double[] r)
        {
            DoubleArray v = new DoubleArray(r);
            return GetMean(v);
        }
        /// <summary>
        /// <para>Computes the range of an array of values given as Max - Min of the values.</para>
        /// 
        /// @include SPCArraySTatisticsExamples.cs
        /// </summary>
        /// <param name="r">Array of values</param>
        /// <returns>Range of array of values</returns>
        public static double GetRange(DoubleArray r)
        {
            double range = 0.0;
            int n = r.Length;
            // An empty array returns 0 without calling ChartSupport.
            if (n > 0)
            {
                range = ChartSupport.GetMaximum(r) - ChartSupport.GetMinimum(r);
            }
            return range;
        }

        public static double GetRange(double[] r)
        {
            DoubleArray v = new DoubleArray(r);
            return GetRange(v);
        }

        /// <summary>
        /// <para>Computes the sum of squares of an array of values.</para>
        /// 
        /// @include SPCArraySTatisticsExamples.cs
        /// </summary>
        /// <param name="r">Array of values</param>
        /// <returns>Sum of squares of an array of values</returns>
        public static double GetSSQ(DoubleArray r)
        {
            // Raw sum of x², not taken about the mean, and every element counts. Example: {1, 2,
            // 3} gives 14.
            double ssq = 0.0;
            int n = r.Length;

            if (n > 0)
            {
                for (int i = 0; i < n; i++)
                    ssq += r[i] * r[i];
            }
            return (ssq);
        }

        public static double GetSSQ(double[] r)
        {
            DoubleArray v = new DoubleArray(r);
            return GetSSQ(v);
        }

        /// <summary>
        /// <para>Computes the standard deviation of an array of values.</para>
        /// 
        /// @include SPCArraySTatisticsExamples.cs
        /// </summary>
        /// <param name="r">Array of values</param>
        /// <returns>Standard deviation of an array of values</returns>
        public static double GetStandardDeviation(DoubleArray r)
        {
            return Math.Sqrt(GetVariance(r));
        }
        public static double GetStandardDeviation(double[] r)
        {
            DoubleArray v = new DoubleArray(r);
            return GetStandardDeviation(v);
        }
        /// <summary>
        /// <para>Computes the standard deviation of an array of values.</para>
        /// 
        /// @include SPCArraySTatisticsExamples.cs
        /// </summary>
        /// <param name="r">Array of values</param>
        /// <param name="useN">If set to true, method divides the computed variance by N instead of N-1.</param>  
        /// <returns>Standard deviation of an array of values</returns>
        public static double GetStandardDeviation(DoubleArray r, bool useN)
        {
            return Math.Sqrt(GetVariance(r, useN));
        }
        public static double GetStandardDeviation(double[] r, bool useN)
        {
            DoubleArray v = new DoubleArray(r);
            return GetStandardDeviation(v, useN);
        }
        /// <summary>
        /// Static default for the overloads without a useN argument. false means dividing by n - 1.
        /// </summary>
        private static bool varUseN = false;

        /// <summary>
        /// <para>Computes the variance of an array of values.</para>
        /// @include SPCArraySTatisticsExamples.cs
        /// </summary>
        /// <param name="r">Array of values</param>
        /// <param name="useN">If set to true, method divides the computed variance by N instead of N-1.</param> 
        /// <returns>Variance of an array of values.</returns>
        public static double GetVariance(DoubleArray r, bool useN)
        {
            double var, mean;
            double ssq = 0.0;
            double df = 0;

            // df is n for a population or n - 1 for a sample. When df <= 0 (an empty array, or a
            // single value with n - 1) the method returns 0 rather than dividing.
            if (useN)
                df = r.Length;
            else
                df = r.Length - 1;

            if (df > 0)
            {
                ssq = GetSSQ(r);
                mean = GetMean(r);
                // Shortcut form (Σx² - n * mean²) / df. Math.Abs keeps rounding from leaving a
                // small negative value, which Math.Sqrt would turn into NaN. Example: {1, 2, 3}
                // gives (14 - 12) / 2 = 1, or 2/3 with useN.
                if (mean != double.MaxValue)
                    var = Math.Abs((ssq - r.Length * mean * mean) / df);
                else
                    var = 0.0;
            }
            else
                var = 0.0;

            return (var);
        }
        /// <summary>
        /// <para>Computes the variance of an array of values.</para>
        /// 
        /// @include SPCArraySTatisticsExamples.cs
        /// </summary>
        /// <param name="r">Array of values</param> 
        /// <returns>Variance of an array of values.</returns>
        public static double GetVariance(DoubleArray r)
        {
            // Reads the static VarUseN, so one setting applies to every caller of these overloads
            // across the process.
            return (GetVariance(r, VarUseN));
        }
        /// <summary>
        /// <para> Flag used to determine for sample vulues whether to use N or n-1 values in computing 
        /// the mean, standard deviation and variance of the data. The default value is false (using 
        /// N-1 algorythm) which is correct for statistical analysis of a sample collected from 
        /// a larger population. n is the number of samples in the sample. If the values being analyzed 
        /// are the entire population set, then set this flag to true</para> 
        /// @include SPCArraySTatisticsExamples.cs
        /// </summary>
        public static bool VarUseN
        {
            get { return varUseN; }
            set { varUseN = value; }
        }

        public static double GetVariance(double[] r, bool useN)
        {
            DoubleArray v = new DoubleArray(r);
            return GetVariance(v, useN);
        }
        public static double GetVariance(double[] r)
        {
            return (GetVariance(r, VarUseN));
        }
        /// <summary>
        /// <para>Sorts the arrray in ascending order.</para>
        /// 
        /// @include SPCArraySTatisticsExamples.cs
        /// </summary>
        /// <param name="r">Array of values</param> 
        public static void Sort(DoubleArray r)
        {
            int gap, G, pos, pos2, flipped;
            double tmp1, tmp2;

            int n = r.Length;

            if (n > 0)
            {
                // Comb sort done in place. The gap shrinks by a factor of 1.3, truncated, on each
                // pass. The loop ends only once the gap is 1 and a full pass makes no swap, so the
                // final passes act as a bubble sort. Example: n = 10 gives gaps 7, 5, 3, 2, 1,
                // 1...
                gap = n;

                do
                {
                    // compute the gap until the next round.
                    gap = (int)((float)gap / 1.3);

                    // A gap of 0 would compare each element with itself and end the loop with the
                    // array unsorted, so it is raised to 1. Gaps of 9 and 10 jump to 11. Example:
                    // n = 14 gives 14 / 1.3 ≈ 10.77, truncated to 10, then raised to 11.
                    switch (gap)
                    {
                        case 0:
                            gap = 1;
                            break;
                        case 9:
                        case 10:
                            gap = 11;
                            break;
                    }

                    // Sort array elements that are 'gap' elements apart

                    flipped = 0;

                    // For a single element G is 0, no comparison runs, and the loop exits after
                    // one round.
                    G = n - gap;

                    for (pos = 0; pos < G; pos++)
                    {
                        pos2 = pos + gap;
                        tmp1 = r[pos2];
                        tmp2 = r[pos];

                        if (tmp1 < tmp2)
                        {
                            r[pos2] = tmp2;
                            r[pos] = tmp1;
                            flipped++;
                        }
                    }
                } while ((flipped != 0) || (gap > 1));
            }
        }

        public static void Sort(DoubleArray r, bool ascending)
        {
            // Sorts a clone in ascending order, then copies it back into r, reading from the end
            // when descending order is wanted.
            DoubleArray sortedarray = (DoubleArray)r.Clone();
            SPCArrayStatistics.Sort(sortedarray);
            for (int i =  0; i < r.Length; i++)
            {
                if (ascending)
                    r[i] = sortedarray[i];
                else
                    r[i] = sortedarray[sortedarray.Length-i-1];
            }
        }
        public static void Sort(double[] r)
        {
            // The sorted values are copied back into r element by element.
            DoubleArray v = new DoubleArray(r);
            SPCArrayStatistics.Sort(v);
            for (int i = 0; i < r.Length; i++)
                r[i] = v[i];
        }

        public static void SimpleLinearRegression(DoubleArray x, DoubleArray y, ref double m, ref double b, ref double rsqr)
        {
            // Least-squares fit of y = m * x + b, with y indexed up to x.Length. Example: x {1, 2,
            // 3} and y {2, 4, 6} give ssxym = 4, ssxm = 2, m = 2, b = 0. If every x is equal, ssxm
            // is 0 and m is not finite.
            double xMean = ChartSupport.GetMean(x);
            double yMean = ChartSupport.GetMean(y);

            double ssxym = 0;
            double ssxm = 0;
            for (int i = 0; i < x.Length; i++)
            {
                ssxym += (x[i] - xMean) * (y[i] - yMean);
                ssxm += Math.Pow(x[i] - xMean, 2);
            }

            m = ssxym / ssxm;

            b = yMean - (m * xMean);

            rsqr = 1.0; 

        }




        /// <summary>
        /// <para>Sorts the array in the order specified by the ascending parameter.</para>
        /// 
        /// @include SPCArraySTatisticsExamples.cs
        /// </summary>
        /// <param name="r">Array of values</param>
        /// <param name="ascending">Sorts in ascending order if true, descending order if false.</param>    
        public static void Sort(double[] r, bool ascending)
        {
            DoubleArray v = new DoubleArray(r);
            SPCArrayStatistics.Sort(v);
            for (int i = 0; i < r.Length; i++)
            {
                if (ascending)
                    r[i] = v[i];
                else
                    r[i] = v[v.Length - i - 1];
            }
        }
        /// <summary>
        /// <para>Computes the median of an array of values.</para>
        /// 
        /// @include SPCArraySTatisticsExamples.cs
        /// </summary>
        /// <param name="r">Array of values</param> 
        /// <returns>Median value of an array of values</returns>
        public static double GetMedian(DoubleArray r)
        {
            double median = 0.0;

            int n = r.Length;
            if (n > 0)
            {
                int iseven;

                if (n % 2 != 0)
                    iseven = 0;
                else
                    iseven = 1;

                int median_pos;

                // Sorts a clone, so the caller's array keeps its order.
                DoubleArray sortedarray = (DoubleArray)r.Clone();
                SPCArrayStatistics.Sort(sortedarray);
                // Find the position of the array element containing the median value.
                median_pos = (n + 1) / 2 - 1;

                // median_pos uses integer division. With n = 5 it is 2, the middle element. With n
                // = 4 it is 1, and the mean of elements 1 and 2 is taken. An empty array returns
                // 0.
                if (iseven == 1)
                    median = (sortedarray[median_pos] + sortedarray[median_pos + 1]) / 2.0;
                else
                    median = sortedarray[median_pos];
            }

            return median;
        }

        public static double GetMedian(double[] r)
        {
            DoubleArray v = new DoubleArray(r);
            return GetMedian(v);
        }
        /// <summary>
        /// Old frequency distribution method - not currently used.
        /// </summary>
        /// <param name="datavalues"></param>
        /// <param name="freqlimits"></param>
        /// <param name="bins"></param>
        public static void CalcFrequencyBins(DoubleArray datavalues, DoubleArray freqlimits, DoubleArray bins)
        {
            DoubleArray sortedvalues = (DoubleArray)datavalues.Clone();

            int i = 0, j;

            SPCArrayStatistics.Sort(sortedvalues);

            // One bin per pair of adjacent limits. Bin i counts values v with freqlimits[i] <= v <
            // freqlimits[i + 1], and values outside every interval are not counted. Example:
            // limits {0, 10, 20} give two bins, 10 lands in bin 1, and 20 is not counted.
            bins.Resize(freqlimits.Length-1);

            for (j = 0; j < sortedvalues.Length; j++)
            {
                i = 0;
                do
                {
                    if ((sortedvalues[j] >= freqlimits[i]) && (sortedvalues[j] < freqlimits[i + 1]))
                        break;
                    // Compute next 'i'
                    i++;
                } while (i < bins.Length);

                if (i < bins.Length)
                    bins[i] += 1;
            }
        }
        //*****************************************
        //   SUBROUTINE INVERSE NORMAL
        //   FUNCTION INVERSE NORMAL COMPUTES THE Xp SUCH THAT  P(Z>Xp)=p
        //   FOR THE NORMAL DENSITY
        //
        //* REF: COMPUTER METHODS FOR MATHEMATICAL COMPUTATIONS. G.E. FORSYTHE,
        //*      M.A. MALCOM,AND C.B.MOLER. PRENTICE-HALL.1977.  PP 215-219.
        //*      METHOD DUE TO HASTINGS, W.K. (1955)PRINCETON UNIV PRESS.
        //***********+************************************
        public static double InverseNormP(double p)
        {
            double TERM;
            double SQT;
            double RESULT = 0.0;

            double TOP;
            double BOT;
            double Y;

            double[] C = { 2.515517, 0.802853, 0.010328 };
            double[] D = { 1.432788, 0.189269, 0.001308 };

            // Returns x with P(Z < x) = p, so any p <= 0.5 gives a negative result. p below 0.001,
            // including zero and negative p, is clamped to -3.09052 before Math.Log is reached. p
            // above 0.999 is clamped to +3.09052.
            if (p < 0.001)
                RESULT = -3.09052;
            else if (p <= 0.5)
            {
                // Compute in 0<p<=0.5 case
                TERM = -2.0 * Math.Log(p);
                SQT = Math.Sqrt(TERM);
                // Y equals TERM. The rational approximation is in SQT = sqrt(-2 ln p). Example: p
                // = 0.025 gives SQT ≈ 2.716 and TOP / BOT ≈ 0.756, so the result is ≈ -1.960.
                Y = SQT * SQT;

                double ySQT = Y * SQT;

                TOP = C[0] + C[1] * SQT + C[2] * Y;
                BOT = 1.0 + D[0] * SQT + D[1] * Y + D[2] * ySQT;
                RESULT = SQT - TOP / BOT;
                RESULT = -RESULT;
            }
            else if (p <= 0.999)
            {
                // Compute inverse using 0.5<p<=0.999

                double ComplementP = 1.0 - p;
                // The upper half mirrors the lower half: the same approximation is applied to 1 -
                // p and the sign is kept. Example: p = 0.975 gives ≈ +1.960.
                TERM = -2.0 * Math.Log(ComplementP);
                SQT = Math.Sqrt(TERM);
                Y = SQT * SQT;

                double ySQT = Y * SQT;
                TOP = C[0] + C[1] * SQT + C[2] * Y;
                BOT = 1.0 + D[0] * SQT + D[1] * Y + D[2] * ySQT;
                RESULT = SQT - TOP / BOT;

            }
            else
                RESULT = 3.09052;
            return RESULT;
        }
        //*****************************************
        //   FUNCTION NORMP COMPUTES THE PROBABILITY UNDER THE STANDARD NORMAL
        //         DISTRIBUTION TSHAT THE NORMAL VARIATE TAKES ON A VALUE
        //         GREATER THAN Z.
        //
        //* REF: SHORT COMPUTER MEETHODS FOR STATISTICS, R.G. KRUTCHKOFF,
        //*      PRENTCE-HALL,INC. 1978. PP. 195-199.
        //*****************************************
        public static double NormP(double z)
        {
            double Y;

            double RESULT = 0.0;

            // standard definitions for normal functions	
            double ROOT2PI = 2.506628274631001;

            double P0 = 220.2068679123761;
            double P1 = 221.2135961699311;
            double P2 = 112.0792914978709;
            double P3 = 33.912866078383;
            double P4 = 6.37396220353165;
            double P5 = 0.7003830644436881;
            double P6 = 0.03526249659989109;

            double Q0 = 440.4137358247522;
            double Q1 = 793.8265125199484;
            double Q2 = 637.3336333788311;
            double Q3 = 296.5642487796737;
            double Q4 = 86.78073220294608;
            double Q5 = 16.06417757920695;
            double Q6 = 1.755667163182642;
            double Q7 = 0.08838834764831845;
            double CUT = 7.071;

            double ABSARG = 0;
            double EXPNTL = 0;
            double PDF = 0;

            // Returns P(Z <= z), the lower-tail probability. The branch below computes the upper
            // tail for |z| and flips it when z >= 0. Example: z = 1.96 gives ≈ 0.975. Beyond ±37
            // the result is exactly 1 or 0.
            ABSARG = Math.Abs(z);
            if (z > 37.0)
                RESULT = 1.0;
            else if (z < -37.0)
                RESULT = 0.0;
            else
            {
                // Evaluate the probability, 1-P(z) and store the result in RESULT

                EXPNTL = Math.Exp(-0.50 * ABSARG * ABSARG);

                // Evaluate the normal density function

                PDF = EXPNTL / ROOT2PI;

                if (ABSARG < CUT)
                {
                    // Z is less than 7.071, so use the algorythm that is accurate to 
                    // at least 15 signifigant digits. Probably don't need this degree
                    // of accuracy, but its here, so use it. 

                    RESULT = EXPNTL * ((((((P6 * ABSARG + P5) * ABSARG + P4) * ABSARG + P3) * ABSARG + P2) * ABSARG + P1) * ABSARG + P0) / (((((((Q7 * ABSARG + Q6) * ABSARG + Q5) * ABSARG + Q4) * ABSARG + Q3) * ABSARG + Q2) * ABSARG + Q1) * ABSARG + Q0);
                }
                else
                {
                    // Z is greater than 7.071, so use the less accurate (6-7 dignits)
                    // approximation

                    RESULT = PDF / (ABSARG + 1.0 / (ABSARG + 2.0 / (ABSARG + 3.0 / (ABSARG + 4.0 / (ABSARG + 0.65)))));
                }
                // Evaluate Result either as P(Z>z), or 1-P(Z=>z)

                if (z >= 0.0)
                    RESULT = 1.0 - RESULT;
            }
            return (RESULT);
        }
        //*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*
        //|                                                                             |
        //|  Name:       normal_cdf                                                     |
        //|                                                                             |
        //*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*
        //|                                                                             |
        //|  Purpose:    Return the probability that a normal variate <= the arg.       |
        //|                                                                             |
        //*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*

        public static double NormCDF(double X)
        {
            double a1 = .31938153;
            double a2 = -.356563782;
            double a3 = 1.781477937;
            double a4 = -1.8212515978;
            double a5 = 1.330274429;
            double P = .2316419;
            // Polynomial approximation in T = 1 / (1 + 0.2316419 |X|). The constant 0.39894228...
            // is 1 / sqrt(2π). Negative X is reflected as 1 - D, so NormCDF(-x) = 1 - NormCDF(x).
            // Example: X = 0 gives T = 1, the coefficients sum to ≈ 1.2533, and D ≈ 0.5.
            double x_abs = X;
            if (X < 0.0) x_abs = -x_abs;
            double T = 1.0 / (1.0 + P * x_abs);
            double D = 1.0 - 0.39894228040143 * Math.Exp(-0.5 * x_abs * x_abs) *
                         (a1 * T + a2 * Math.Pow(T, 2) + a3 * Math.Pow(T, 3) + a4 * Math.Pow(T, 4) + a5 * Math.Pow(T, 5));

            if (X < 0.0) D = 1.0 - D;
            return D;
        }

        //*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*
        //*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*
        //|                                                                             |
        //|  Name:       poisson_cu_distribution                                        |
        //|                                                                             |
        //*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*
        //|                                                                             |
        //|  Purpose:    Return the tail probability of a poisson distribution          |
        //|                                                                             |
        //*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*
        //|           Variable Definitions:                                             |
        //|  ALAMBA: sample size* fixed nonconformities per sample unit                 |
        //|  X:      non-negative integer giving observed number of non-conformities    |
        //*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*

        public static double PoissonCumDistribution(int X, double ALAMBA)
        {
            double ARG, F, SQR2, Z, PF;
            double PROB, SUM, DIV;
            int OLIM, I, INIT, NUM, LT;

            SUM = 0;
            PF = 0;

            // Returns P(count <= X) for a Poisson variable with mean ALAMBA, computed as the upper
            // tail of a chi-square with 2(X + 1) degrees of freedom at 2 * ALAMBA. A negative X,
            // or ALAMBA at or below 1.0E-6, returns 0.
            if ((X >= 0) && (ALAMBA > 1.0E-6))
            {
                ARG = ALAMBA;
                ARG = 2.0 * ARG;
                NUM = X;
                // NUM = 2(X + 1) is always even, so LT is 0 and the sum starts at 1 with F = 1.
                NUM = 2 * (1 + NUM);
                SQR2 = Math.Sqrt(ARG);
                LT = NUM - 2 * (NUM / 2);
                if (LT != 0)
                {
                    // if x is not divisible by two
                    SUM = 0.0;
                    F = 1.0 / SQR2;
                    INIT = 1;
                    OLIM = NUM - 1;
                }
                else
                {
                    // Compute for x divisible by two
                    SUM = 1.0;
                    F = 1.0;
                    INIT = 2;
                    OLIM = NUM - 2;
                }

                if (INIT <= OLIM)
                {
                    // Estimate the terms according to the previously set botht the init
                    // and the number (num) of terms
                    for (I = INIT; I <= OLIM; I += 2)
                    {
                        DIV = I;
                        // With I = 2k the factor F becomes ALAMBA^k / k!, so after the
                        // exp(-ALAMBA) scaling SUM = e^-ALAMBA * (1 + ALAMBA + ... + ALAMBA^X /
                        // X!). Example: X = 1, ALAMBA = 2 gives 3 * e^-2 ≈ 0.406. X = 0 skips the
                        // loop and gives e^-ALAMBA.
                        F *= ARG / DIV;
                        SUM += F;
                    }
                }

                SUM *= Math.Exp(-ARG / 2.0);

                if (LT != 0)
                {
                    SUM = Math.Sqrt(2.0 / Math.PI) * SUM;
                    Z = SQR2;
                    PF = NormCDF(Z);
                    PROB = PF;
                    SUM += 2.0 * (1 - PROB);
                }
            } // else result remains 0
            return SUM;
        }

        //*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*
        //   chi_square_cu_distribution
        //*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*-----*

        public static double ChiSqrCumDistribution(double X, int NU)
        {
            double ARG, F, PROB, ZA, H, PF, DIV;
            double SUM = 0.0;
            double UNDER, ARGU30, ARGL30;
            double SA, NSQRT, SA2, SA3, TERM1, TERM2, TERM3, TERM4;
            double B = 0.33333333333333;
            double C1 = 0.33333333333333;
            double C2 = -0.02777777777778;
            double C3 = -0.00061728395061;
            double C4 = -13.0;
            double C5 = 0.00018004115226;
            double C6 = 6.0;
            double C7 = 17.0;
            int INIT, OLIM;
            int ONETHOUSAND = 1000;

            bool IntegrandSwitch;
            double MEAN;
            double SD;
            double Z;
            double FNU;

            FNU = NU;
            H = NU;
            if (X <= 0.0)
                SUM = 0.0;
            else
            {
                // Returns P(chi-square with NU degrees of freedom <= X). X at or below zero
                // returns 0.
                MEAN = FNU;
                SD = Math.Sqrt(2.0 * FNU);
                // Z places X against the distribution's mean NU and standard deviation sqrt(2 *
                // NU). Far outside that range the result is pinned to 0 or 1, and neither the
                // series nor the approximations run.
                Z = (X - MEAN) / SD;
                if ((NU < 10) && (Z < -200.0))
                    SUM = 0.0;
                else if ((NU >= 10) && (Z < -100.0))
                    SUM = 0.0;
                else if ((NU < 10) && (Z > 200.0))
                    SUM = 1.0;
                else if ((NU >= 10) && (Z > 100.0))
                    SUM = 1.0;
                // Use pdf
                else if (NU < ONETHOUSAND)
                {
                    // For NU below 1000 the series below builds the upper tail, and the closing 1
                    // - SUM turns it into the lower tail.
                    ARG = Math.Sqrt(X);

                    // The old basic routine assumed that (nu % 2) was zero or one.
                    // In C 1%2 = 1 and 2%2 = 0.
                    // In basic 1%2 = 1 and 2%2 = 0.
                    // But in basic -3%2 = 1 whereas, in C, -3%2 = -1!
                    // So since in this chi square stuff nu will always be positve,
                    // I should be OK.
                    if ((NU % 2) == 1)
                        IntegrandSwitch = true;
                    else
                        IntegrandSwitch = false;

                    if (IntegrandSwitch)
                    {
                        SUM = 0.0;
                        // Odd NU adds the two-sided normal tail 2(1 - NormCDF(sqrt X)) to the
                        // series. Example: NU = 1, X = 3.84 gives sqrt ≈ 1.96 and NormCDF ≈ 0.975,
                        // so the result is ≈ 0.95.
                        F = 1.0 / ARG;
                        INIT = 1;
                        OLIM = NU - 1;
                    }
                    else
                    {
                        // Even NU: SUM ends as e^(-X/2) times the sum of (X/2)^k / k! for k = 0 ..
                        // NU/2 - 1. Example: NU = 2, X = 2 gives e^-1 ≈ 0.368, so the result is ≈
                        // 0.632.
                        SUM = 1.0;
                        F = 1.0;
                        INIT = 2;
                        OLIM = NU - 2;
                    }

                    if (INIT <= OLIM)
                    {
                        for (int JJC = INIT; JJC <= OLIM; JJC += 2)
                        {
                            DIV = JJC;
                            F *= X / DIV;
                            SUM += F;
                        }
                    }

                    SUM *= Math.Exp(-X / 2.0);

                    if (IntegrandSwitch)
                    {
                        SUM = Math.Sqrt(2.0 / Math.PI) * SUM;
                        ZA = ARG;
                        PF = NormCDF(ZA);
                        PROB = PF;
                        SUM += 2.0 * (1.0 - PROB);
                    }
                    SUM = 1.0 - SUM;
                }
                // Use Approximations
                else if ((NU >= ONETHOUSAND) && (X <= FNU))
                {
                    // Cube-root normal approximation, used only at or below the mean. UNDER is 9 *
                    // NU / 2, so 1 / UNDER is 2 / (9 * NU).
                    UNDER = 4.5 * H;
                    ARGU30 = (Math.Pow(X / H, B) - 1.0 + 1.0 / UNDER) * Math.Sqrt(UNDER);
                    PF = NormCDF(ARGU30);
                    SUM = PF;
                }
                else if ((NU >= ONETHOUSAND) && (X > FNU))
                {
                    // Above the mean, SA is corrected by a series in powers of sqrt(2 / NU) and
                    // then mapped through NormCDF. With t = X / NU the root argument is NU(t - 1 -
                    // ln t), which is never negative.
                    SA = Math.Sqrt(X - H - H * Math.Log(X / H));
                    NSQRT = Math.Sqrt(2.0 / H);
                    SA2 = Math.Pow(SA, 2);
                    SA3 = Math.Pow(SA, 3);
                    TERM1 = C1 * NSQRT;
                    TERM2 = C2 * SA * Math.Pow(NSQRT, 2);
                    TERM3 = C3 * (SA2 + C4) * Math.Pow(NSQRT, 3);
                    TERM4 = C5 * (C6 * SA3 + C7 * SA) * Math.Pow(NSQRT, 4);
                    ARGL30 = SA + TERM1 + TERM2 + TERM3 + TERM4;
                    PF = NormCDF(ARGL30);
                    SUM = PF;
                }

            }
            return SUM;
        }
    }
}
