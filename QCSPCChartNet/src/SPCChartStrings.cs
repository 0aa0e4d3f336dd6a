using System;
using System.Drawing;
using com.ixnerel.chart2dnet;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Collections.Generic;

namespace com.ixnerel.spcchartnet
{
    /// <summary>
    /// Class SPChartStrings is used to get strings for data log, buttons, charttype, user information, and default messages.
    /// </summary>
    public static class SPCChartStrings
    {
        /// <summary>
        /// Initialize the static dictionary (hash map) for quick access to string constant values.
        /// The hashmap is used to quickly convert a string to a constant value for input text parsing
        /// or API method lookup.
        /// The names are converted to uppercase because string comparisons are case sensitive, so this way
        /// we can ignore the case and still compare for a match.
        /// </summary>
        static void InitSpcChartDataHashMap()
        {
            // The map's keys are the stringIDs entries upper-cased and its values are their
            // positions. Because the enum and the string tables share that order, the values
            // double as SPCStringEnum values. For example, "defaultMean" becomes key "DEFAULTMEAN"
            // with value 24, which matches SPCStringEnum.defaultMean and the "MEAN" entry.
            int nameslength = stringIDs.Length;
            string name = "";
            for (int i = 0; i < nameslength; ++i)
            {
                // Lookups upper-case their input with the same ToUpper call, so matching ignores
                // case on both sides.
                name = stringIDs[i].ToUpper();
                // Dictionary.Add throws on a repeated key, so two ids that differ only in case
                // would make this throw. For the same reason this must only run while the map is
                // empty, which the callers check with Count == 0.
                SPCChartStrings.spcStringConstantMap.Add(name, i);
            }
        }

        /**
	 * Test if a string constant exists.
	 * @param s String constant to test for.
	 * @return true if string constant is found, false otherwise.
	 */
        public static Boolean IsValidString(String s)
        {
            // The result is true only when s, ignoring case, equals one of the stringIDs
            // identifiers. Display text is not checked, so "defaultmean" gives true and "MEAN"
            // gives false.
            Boolean flag = false;
            // A null argument throws here, before the map is touched.
            s = s.ToUpper();
            // The map is built on the first lookup rather than at type load.
            if (SPCChartStrings.spcStringConstantMap.Count == 0)
                SPCChartStrings.InitSpcChartDataHashMap();
            for (int i = 0; i < currentDefaultStrings.Length; i++)
            {
                flag = spcStringConstantMap.ContainsKey(s);
                if (flag == true)
                    break;
            }
            return flag;
        }

        /**
	 * Return the index position in the stringIDs array
	 * of a string constant value given the String value. Because
	 * the static hashmap is used for lookup, this function
	 * is not a linear search of the stringIDs array so that
	 * the time to do the look up is independent of the size
	 * of the stringIDs array.
	 * @param s String constant to return integer values for.
	 * @return index position of string in stringIDs;
	 * -1 if s is not found in stringIDs.
	 */
        public static int GetStringIndex(String s)
        {
            // Callers can pass the result straight to GetString(int). A miss gives -1, and
            // GetString turns that into "".
            int value = -1;
            s = s.ToUpper();
            // This is the same lazy build as in IsValidString; whichever lookup runs first fills
            // the map.
            if (SPCChartStrings.spcStringConstantMap.Count == 0)
                SPCChartStrings.InitSpcChartDataHashMap();
            if (SPCChartStrings.spcStringConstantMap.ContainsKey(s))
                value = SPCChartStrings.spcStringConstantMap[s];
            return value;
        }

        /// <summary>
        /// Indices 0 through 5 all load a fresh copy of the US English table, which discards any
        /// earlier SetString or CurrentDefaultStrings edits. Any other index leaves the active
        /// strings unchanged.
        /// </summary>
        public static void InitSPCChartStrings(int i)
        {
            switch (i)
            {
                case 0:
                    // Clone gives the active set its own array, so later SetString calls never
                    // alter usEnglishStrings and a reload always restores the shipped text.
                    currentDefaultStrings = (string[])usEnglishStrings.Clone();
                    break;
                case 1:
                    currentDefaultStrings = (string[])usEnglishStrings.Clone();
                    break;
                case 2:
                    currentDefaultStrings = (string[])usEnglishStrings.Clone();
                    break;
                case 3:
                    currentDefaultStrings = (string[])usEnglishStrings.Clone();
                    break;
                case 4:
                    currentDefaultStrings = (string[])usEnglishStrings.Clone();
                    break;
                case 5:
                    currentDefaultStrings = (string[])usEnglishStrings.Clone();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Change the current set of strings to their default values.
        /// </summary>
        /// <value>The current default strings.</value>
        public static string[] CurrentDefaultStrings
        {
            get
            {
                // The copy is bounded by the SPCStringEnum range start..end inclusive. This relies
                // on (int)SPCStringEnum.end being exactly currentDefaultStrings.Length - 1.
                string[] tmpstr = new string[currentDefaultStrings.Length];
                for (SPCStringEnum i = SPCStringEnum.start; i <= SPCStringEnum.end; ++i)
                    tmpstr[(int)i] = currentDefaultStrings[(int)i];                
                // A new array is returned, so a caller who edits it does not change the active
                // strings; edits must go through the setter or SetString.
                return tmpstr;
            }
            set
            {
                // Only the overlapping prefix is copied. A shorter array replaces just its first
                // entries and leaves the rest as they were. For example, a 3-element array sets
                // indices 0..2 (start, chartFont, highAlarmStatus). Extra trailing entries are
                // ignored, and a null array throws.
                int strlength = Math.Min(value.Length, currentDefaultStrings.Length);
                for (int i = 0; i < strlength; ++i)
                    currentDefaultStrings[i] = value[i];               
            }
        }

        /// <summary>
        /// Sets the current default strings.
        /// Change the current set of strings to their default values.
        /// </summary>
        /// <param name="value">string array of new values.</param>
        public static void SetCurrentDefaultStrings(String[] value)
        {
            // This applies the same prefix-copy rule as the CurrentDefaultStrings setter.
            int strlength = Math.Min(value.Length, currentDefaultStrings.Length);
            for (int i = 0; i < strlength; ++i)
                currentDefaultStrings[i] = value[i];           
        }

        /// <summary>
        /// Returns a copy of the currently active strings
        /// </summary>
        /// <returns>The current default strings.</returns>
        public static string[] GetCurrentDefaultStrings()
        {
            // This returns the same copy as the CurrentDefaultStrings getter, with the same
            // dependence on the enum range matching the array length.
            string[] tmpstr = new string[currentDefaultStrings.Length];
            for (SPCStringEnum i = SPCStringEnum.start; i <= SPCStringEnum.end; ++i)
                tmpstr[(int)i] = currentDefaultStrings[(int)i];       
            return tmpstr;
        }

        /// <summary>
        /// Return a string from the currently active set of strings.
        /// </summary>
        /// <param name="value">Value.</param>
        public static String GetString(SPCStringEnum value)
        {
            String s = "";
            // An index outside the table returns "" instead of throwing. Since dataLogUserString
            // (index 6) also holds "" by default, an empty result does not by itself mean the
            // index was invalid.
            if ((int)value < 0 || (int)value >= currentDefaultStrings.Length)
                return s;
            s = currentDefaultStrings[(int)value];           
            return s;
        }

        /// <summary>
        /// Return a string from the currently active set of strings.
        /// </summary>
        /// <param name="value">Position in the string array.</param>
        public static String GetString(int value)
        {
            String s = "";
            // This uses the same bounds rule as the enum overload, so -1 from GetStringIndex
            // yields "".
            if (value < 0 || value >= currentDefaultStrings.Length)
                return s;
            s = currentDefaultStrings[value];           
            return s;
        }

        /// <summary>
        /// Sets a string in the id value location.
        /// </summary>
        /// <returns>The previous value at the id location..</returns>
        /// <param name="value">Id value.</param>
        /// <param name="s">New string value.</param>
		public static String SetString(SPCStringEnum value, String s)
		{
			String tempstring = "";
			// An index outside the table changes nothing and returns "". Otherwise the previous
			// text is returned and s is stored unchanged, including null.
			if ((int)value < 0 || (int)value >= currentDefaultStrings.Length)
                return tempstring;
            tempstring = currentDefaultStrings[(int)value];
			currentDefaultStrings[(int)value] = s;
			return tempstring;
		}

        /// <summary>
        /// Sets a string in the id value location.
        /// </summary>
        /// <returns>The previous value at the id location..</returns>
        /// <param name="value">Id value.</param>
        /// <param name="s">New string value.</param>
        public static String SetString(int value, String s)
		{
			String tempstring = "";
			// This uses the same bounds and return rule as the enum overload.
			if (value < 0 || value >= currentDefaultStrings.Length)
                return tempstring;
            tempstring = currentDefaultStrings[value];
			currentDefaultStrings[value] = s;
			return tempstring;
		}

        /// <summary>
        /// Each member's numeric value is its position in stringIDs and usEnglishStrings, so all
        /// three lists must keep the same order and length. Adding an entry means inserting it at
        /// the same position in all three. The members start and end are placeholder entries at
        /// both ends, and the copy loops use them as inclusive bounds.
        /// </summary>
        public enum SPCStringEnum
        {
            start,
            chartFont,
            highAlarmStatus,
            lowAlarmStatus,
            shortStringNo,
            shortStringYes,
            dataLogUserString,
            sPCControlChartDataTitle,
            zeroEqualsZero,
            timeValueRowHeader,
            alarmStatusValueRowHeader,
            numberSamplesValueRowHeader,
            titleHeader,
            partNumberHeader,
            chartNumberHeader,
            partNameHeader,
            operationHeader,
            operatorHeader,
            machineHeader,
            dateHeader,
            specificationLimitsHeader,
            gageHeader,
            unitOfMeasureHeader,
            zeroEqualsHeader,
            defaultMean,
            defaultMedian,
            defaultRange,
            defaultVariance,
            defaultSigma,
            defaultSum,
            defaultSampleValue,
            defaultAbsRange,
            defaultMovingAverage,
            defaultCusumCPlus,
            defaultCusumCMinus,
            defaultEWMA,
            defaultPercentDefective,
            defaultFractionDefective,
            defaultNumberDefective,
            defaultNumberDefects,
            defaultNumberDefectsPerUnit,
            defaultNumberDefectsPerMillion,
            defaultPBar,
            defaultAttributeLCL,
            defaultAttributeUCL,
            defaultAbsMovingRange,
            defaultAbsMovingSigma,
            defaultX,
            defaultXBar,
            defaultRBar,
            defaultTarget,
            defaultLowControlLimit,
            defaultLowAlarmMessage,
            defaultUpperControlLimit,
            defaultHighAlarmMessage,
            defaultSampleRowHeaderPrefix,
            defaultDefectRowHeaderPrefix,
            batchColumnHead,
            timeStampColumn,
            sampleValueColumn,
            notesColumn,
            defaultDateFormat,
            defaultTimeStampFormat,
            defaultDataLogFilenameRoot,
            dataLogFilename,
            frequencyHistogramXAxisTitle,
            frequencyHistogramYAxisTitle,
            frequencyHistogramMainTitle,
            paretoChartXAxisTitle,
            paretoChartYAxis1Title,
            paretoChartYAxis2Title,
            paretoChartMainTitle,
            probabilityChartXAxisTitle,
            probabilityChartYAxisTitle,
            probabilityChartMainTitle,
            basic,
            weco,
            wecowsupp,
            nelson,
            aiag,
            juran,
            hughes,
            gitlow,
            duncan,
            westgard,
            primarychart,
            secondarychart,
            greaterthan,
            lessthan,
            above,
            below,
            increasing,
            decreasing,
            trending,
            within,
            outside,
            alternating,
            centerline,
            r2s,
            sigmaShort,
            beyondAlarmStatus,
            trendingAlarmStatus,
            stratificationAlarmStatus,
            oscillationAlarmStatus,
            r4sAlarmStatus,
            rule,
            violation,
            sigma,
            target,
            ucl,
            lcl,
            defaultCp,
            defaultCpl,
            defaultCpu,
            defaultCpk,
            defaultCpm,
            defaultPp,
            defaultPl,
            defaultPu,
            defaultPpk,
            inputStringsToggle,
            timeValuesToggle,
            categoryValuesToggle,
            calculatedValuesToggle,
            processCapabilityToggle,
            totalSamplesToggle,
            alarmValuesToggle,
            notesToggle,
            entireTableToggle,
            primaryChartToggle,
            secondaryChartToggle,
            thirdChartToggle,
            zoomToggle,
            end
        }

        //U.S. English-language Strings for data Log, button names, chart
        //annotation defaults, and user defaults.

        /// <summary>
        /// Default set of strings in US English. 
        /// It is possible to change the current default strings by modifying the SPCChartStrings.CurrentDefaultStrings
        /// property.
        /// </summary>
        private static String[] usEnglishStrings
        =
        {
            "start",
            "Microsoft Sans Serif",
            "H",
            "L",
            "N",
            "Y",
            "",
            "Variable Control Chart (X-Bar & R)",
            "zero",
            "TIME",
            "ALARM",
            "NO. INSP.",
            "Title: ",
            "Part No.: ",
            "Chart No.: ",
            "Part Name: ",
            "Operation:",
            "Operator:",
            "Machine: ",
            "Date: ",
            "Spec. Limits: ",
            "Gage: ",
            "Units: ",
            "Zero Equals: ",
            "MEAN",
            "MEDIAN",
            "RANGE",
            "VARIANCE",
            "SIGMA",
            "SUM",
            "SAMPLE VALUE",
            "ABS(RANGE)",
            "MA",
            "C+",
            "C-",
            "EWMA",
            "% DEF.",
            "FRACT. DEF.",
            "NO. DEF.",
            "NO. DEF.",
            "NO. DEF./UNIT",
            "DPMO",
            "PBAR",
            "LCLP",
            "UCLP",
            "MR",
            "MS",
            "X",
            "XBAR",
            "RBAR",
            "Target",
            "LCL",
            "Low Alarm",
            "UCL",
            "High Alarm",
            "Sample #",
            "Defect #",
            "Batch #",
            "Time Stamp",
            "Sample #",
            "Notes",
            "M/dd/yyyy",
            "M/dd/yyyy HH:mm:ss",
            "SPCDataLog",
            "SPCDataLog",
            "Measurements",
            "Frequency",
            "Frequency Histogram",
            "Defect Category",
            "Frequency",
            "Cumulative %",
            "Pareto Diagram",
            "Frequency Bin",
            "% Population Under",
            "Normal Probability Plot",
            "Basic",
            "WECO",
            "WECO+SUPPLEMENTAL",
            "Nelson",
            "AIAG",
            "Juran",
            "Hughes",
            "Gitlow",
            "Duncan",
            "Westgard",
            "Primary chart",
            "Secondary chart",
            "greater than",
            "less than",
            "above",
            "below",
            "increasing",
            "decreasing",
            "trending",
            "within",
            "outside",
            "alternating",
            "center line",
            "R2s",
            "S",
            "B",
            "T",
            "S",
            "O",
            "R",
            "Rule",
            "violation",
            "sigma",
            "Target",
            "UCL",
            "LCL",
            "Cp",
            "Cpl",
            "Cpu",
            "Cpk",
            "Cpm",
            "Pp",
            "Pl",
            "Pu",
            "Ppk",
            "F",
            "T",
            "S",
            "C",
            "P",
            "M",
            "A",
            "N",
            "X",
            "P",
            "S",
            "T",
            "Z",
            "end"
        };

        /// <summary>
        /// String unique identifiers. Conversions to upper case are done for case-insensitive
        /// comparisons.
        /// If more languages are added, a new set of strings will have to be added to the
        /// strings array above with the same unique identifiers in the same order.
        /// </summary>
        public static string[] stringIDs =
        {
            "start",
            "chartFont",
            "highAlarmStatus",
            "lowAlarmStatus",
            "shortStringNo",
            "shortStringYes",
            "dataLogUserString",
            "sPCControlChartDataTitle",
            "zeroEqualsZero",
            "timeValueRowHeader",
            "alarmStatusValueRowHeader",
            "numberSamplesValueRowHeader",
            "titleHeader",
            "partNumberHeader",
            "chartNumberHeader",
            "partNameHeader",
            "operationHeader",
            "operatorHeader",
            "machineHeader",
            "dateHeader",
            "specificationLimitsHeader",
            "gageHeader",
            "unitOfMeasureHeader",
            "zeroEqualsHeader",
            "defaultMean",
            "defaultMedian",
            "defaultRange",
            "defaultVariance",
            "defaultSigma",
            "defaultSum",
            "defaultSampleValue",
            "defaultAbsRange",
            "defaultMovingAverage",
            "defaultCusumCPlus",
            "defaultCusumCMinus",
            "defaultEWMA",
            "defaultPercentDefective",
            "defaultFractionDefective",
            "defaultNumberDefective",
            "defaultNumberDefects",
            "defaultNumberDefectsPerUnit",
            "defaultNumberDefectsPerMillion",
            "defaultPBar",
            "defaultAttributeLCL",
            "defaultAttributeUCL",
            "defaultAbsMovingRange",
            "defaultAbsMovingSigma",
            "defaultX",
            "defaultXBar",
            "defaultRBar",
            "defaultTarget",
            "defaultLowControlLimit",
            "defaultLowAlarmMessage",
            "defaultUpperControlLimit",
            "defaultHighAlarmMessage",
            "defaultSampleRowHeaderPrefix",
            "defaultDefectRowHeaderPrefix",
            "batchColumnHead",
            "timeStampColumn",
            "sampleValueColumn",
            "notesColumn",
            "defaultDateFormat",
            "defaultTimeStampFormat",
            "defaultDataLogFilenameRoot",
            "dataLogFilename",
            "frequencyHistogramXAxisTitle",
            "frequencyHistogramYAxisTitle",
            "frequencyHistogramMainTitle",
            "paretoChartXAxisTitle",
            "paretoChartYAxis1Title",
            "paretoChartYAxis2Title",
            "paretoChartMainTitle",
            "probabilityChartXAxisTitle",
            "probabilityChartYAxisTitle",
            "probabilityChartMainTitle",
            "basic",
            "weco",
            "wecowsupp",
            "nelson",
            "aiag",
            "juran",
            "hughes",
            "gitlow",
            "duncan",
            "westgard",
            "primarychart",
            "secondarychart",
            "greaterthan",
            "lessthan",
            "above",
            "below",
            "increasing",
            "decreasing",
            "trending",
            "within",
            "outside",
            "alternating",
            "centerline",
            "r2s",
            "sigmaShort",
            "beyondAlarmStatus",
            "trendingAlarmStatus",
            "stratificationAlarmStatus",
            "oscillationAlarmStatus",
            "r4sAlarmStatus",
            "rule",
            "violation",
            "sigma",
            "target",
            "ucl",
            "lcl",
            "defaultCp",
            "defaultCpl",
            "defaultCpu",
            "defaultCpk",
            "defaultCpm",
            "defaultPp",
            "defaultPl",
            "defaultPu",
            "defaultPpk",
            "inputStringsToggle",
            "timeValuesToggle",
            "categoryValuesToggle",
            "calculatedValuesToggle",
            "processCapabilityToggle",
            "totalSamplesToggle",
            "alarmValuesToggle",
            "notesToggle",
            "entireTableToggle",
            "primaryChartToggle",
            "secondaryChartToggle",
            "thirdChartToggle",
            "zoomToggle",
            "end"
        };
       
        /// <summary>
        /// Static field initializers run in textual order, so usEnglishStrings must stay declared
        /// above this line or Clone would run on a null array. The initial active set matches what
        /// InitSPCChartStrings(0) loads.
        /// </summary>
        private static string[] currentDefaultStrings = (string[])usEnglishStrings.Clone();

        /// <summary>
        /// Static dictionary (hash map) of constant data values (the key) and integer indices
        /// to stringIDs array (the value). All comparisons are done in uppercase, so the strings are converted
        /// to uppercase before they are entered into the map. The space taken to store the map
        /// speeds up the string comparisons later on.
        /// </summary>
        public static Dictionary<string, int> spcStringConstantMap = new Dictionary<string, int>();
        
    } // end class SPCChartStrings

    /// <summary>
    /// These are font helpers for scaling chart text by a resize multiplier.
    /// </summary>
    internal class SPCChartSupport
    {
        /// <summary>
		 /// Create a new font from an existing font, but change its size and style.
		 /// </summary>
		 /// <param name="basefont">Font to change size and style of.</param>
		 /// <param name="size">New size.</param>
		 /// <param name="style">New style.</param>
		 /// <returns>The derived font.</returns>
        public static Font DeriveFont(Font basefont, float size, FontStyle style)
        {
            // Only the family is taken from basefont. A new Font is always built, basefont is left
            // as it is, and the caller owns the returned instance.
            Font tmpfont = basefont;
            FontFamily tmpfamily = basefont.FontFamily;
            // This Font constructor measures size in points. A size of 0 or less makes it throw
            // ArgumentException.
            tmpfont = new Font(tmpfamily, size, style);
            return tmpfont;
        }

        /// <summary>
        /// Gets the requested font size, resized by the resizemultiplier.
        /// If the requested size is different than the current font size, set the new
        /// font to that size. If the requested size is the same as the current size, just return the currentfont.
        /// </summary>
        /// <param name="basefont">Default title font.</param>
        /// <param name="currentfont">Current title font.</param>
        /// <param name="resizemultiplier">Ratio of actual chart size to reference chart size (used for resizing scaling).</param>
        public static Font GetResizedTextFont(Font basefont, Font currentfont, double resizemultiplier)
        {
            Font textfont = currentfont;
            // Sizes are compared in whole points. For example, a multiplier of 1.5 with a 9 pt
            // base gives 13.5, which floors to 13. Small multiplier changes that floor to the same
            // value reuse the current font. A multiplier small enough to floor the size to 0
            // reaches the Font constructor with 0 and throws.
            int newfontsize = (int)Math.Floor((double)((float)resizemultiplier * basefont.SizeInPoints));
            // With no current font the old size is taken as 0, but the null branch below creates a
            // font regardless.
            int oldfontsize = currentfont != null ? (int)Math.Floor((double)currentfont.SizeInPoints) : 0;
            // A null current font always yields a newly derived font.
            if (textfont == null) //Note: the constructors will not call DimensionFonts, so
            // textfont will be null when constructor first called.
            {
                textfont = DeriveFont(basefont, newfontsize, basefont.Style);
            }
            else if (newfontsize != oldfontsize)
            {
                // The style comes from basefont, so any style applied to currentfont is not
                // carried over when the size changes.
                textfont = DeriveFont(basefont, newfontsize, basefont.Style);
            }
            // When the whole-point size is unchanged, this returns the same currentfont instance,
            // so callers can compare references to see whether a new font was made.
            return textfont;
        }

        /// <summary>
        /// Calculates a new font height resized by the resizemultiplier.
        /// If the requested size is different than the current font size, calculate the new
        /// font height. If the requested size is the same as the current size, just return the height of the currentfont.
        /// </summary>
        /// <param name="basefont">Default title font.</param>
        /// <param name="currentfont">Current title font.</param>
        /// <param name="resizemultiplier">Ratio of actual chart size to reference chart size (used for resizing scaling).</param>
        public static int GetResizedFontHeight(Font basefont, Font currentfont, double resizemultiplier)
        {
            int height = (int)currentfont.SizeInPoints;
            // The result is a floored point size, not a pixel height, and it equals the size
            // GetResizedTextFont would derive. For example, a multiplier of 2.0 with an 8.25 pt
            // base gives 16.5, which floors to 16.
            height = (int)Math.Floor((double)((float)resizemultiplier * basefont.SizeInPoints));
            return height;
        }
    }
}
