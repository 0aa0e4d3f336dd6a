using System.Drawing ;
using System.Text ;
using System;

using com.ixnerel.chart2dnet ;
using com.ixnerel.spcchartnet ;
namespace com.ixnerel.spcchartnet
{
	
	/// <summary>Stores all information needed for control rule testing and alarm messages for a particular parameter of a process
	///  (e.g., for 3 sigma, 5 sigma, specification limits, 95\% confidence interval, spare parameter, etc.).
	/// <br/><br/>Refer to ControlLimitRecordEditor.cs   
	/// and its descriptive comments for a brief discussion of the theory, and a list of some
	/// typical control rules. 
	/// </summary>
	/// <remarks>Major Public APIs:  BuildMessageString, BuildViolationString, ProcessNofMXSigma, ProcessNofMXSigmaTwoSided, ProcessNofMWithinXSigmax, ProcessNofMWithinXSigma
	/// ProcessNofMTrending, ProcessNofMAlternating, WEControlRuleCheck , WEControlRuleCheck,ControlRuleCheck, ControlRuleCheck, CheckAlarm, SetRuleConstants, SetWERuleConstants
	///  </remarks>
	/// 
	[Serializable]
	public class SPCControlLimitRecord:ChartObj
	{
		
		/// <summary>Defines an alarm when a value is greater than control limit.
		/// </summary>
		public const int SPC_GREATERTHAN_LIMIT    = 2;
		/// <summary>Defines an alarm when a value is less than control limit.
		/// </summary>
		public const int SPC_LOWERTHAN_LIMIT      = 1;
		/// <summary>Defines no alarm.
		/// </summary>
		public const int SPC_NOTA_LIMIT           = 0;
		/// <summary>Defines a alarm described in message string.
		/// </summary>
		public const int SPC_SPECIAL_LIMIT        = 3;
		/// <summary>Defines an alarm when a value is outside two limits.
		/// </summary>
		public const int SPC_BEYOND_LIMIT         = 4;
		/// <summary> Defines alarm where the values are either increasing or descreasing.
		/// </summary>
		public const int SPC_TRENDING_LIMIT       = 5;
		/// <summary>Defines alarm where the values follow a pattern of  being close to a control limit, swinging to the other control limit.
		/// </summary>
		public const int SPC_STRATIFICATION_LIMIT = 6;
		/// <summary>Defines alarm where the values are oscillating between two control limits.
		/// </summary>
		public const int SPC_OSCILLATION_LIMIT    = 7;
		/// <summary>Defines a default Western Electric (WE) alarm rule.
		/// </summary>
		public const int SPC_DEFAULT_CONTROL_RULE = 1;
		/// <summary>Defines a default Western Electric (WE) alarm rule.
		/// </summary>
		public const int SPC_WE_0           = 0;
		/// <summary>Defines a Western Electric (WE) alarm rule where a points is outside 0.99730 probability limits.
		/// </summary>
		public const int SPC_WE_1           = 1;
		/// <summary>Defines a Western Electric (WE) alarm rule  where two out of 3 consecutive points are outside a  95.45\% probability limits, on the same side.
		/// </summary>
		public const int SPC_WE_2           = 2;
		/// <summary>Defines a Western Electric (WE) alarm rule  where four out of 5 consecutive points are outside a  95.45\% probability limits, on the same side.
		/// </summary>
		public const int SPC_WE_3           = 3;
		/// <summary>Defines a Western Electric (WE) alarm rule where eight consecutive points are on the same side of the centerline.
		/// </summary>
		public const int SPC_WE_4           = 4;
		/// <summary>Defines a Western Electric (WE) alarm rule where 5 moving range values are outside a 99.73\% probability limit.
		/// </summary>
		public const int SPC_WE_5           = 5;
		/// <summary>Defines a Western Electric (WE) alarm rule where 7 moving range values are outside a 99.73\% probability limit.
		/// </summary>
		public const int SPC_WE_6           = 6;
		/// <summary>Defines a Western Electric (WE) alarm rule stratification condition (i.e. all points lie very close to a control limit) where all 15 consecutive points lie within a 95.45\% probability limit.
		/// </summary>
		public const int SPC_WE_7           = 7;
		/// <summary>Defines a Western Electric (WE) alarm rule oscillation condition where 14 consecutive points alternate and swing up and down on either side of the centerline.
		/// </summary>
		public const int SPC_WE_8           = 8;
		/// <summary>Defines a custom Western Electric (WE) alarm rule.
		/// </summary>
		public const int SPC_CUSTOM_CONTROL_RULE = 32768;
		/// <summary>Defines a set of 4 basic SPC alarm rules based on the Statistical Process Control (SPC) book, Montgomery, D. C., John Wiley and Sons, Inc.
		/// </summary>
		public const int BASIC_RULES    = 0;
		/// <summary>Defines a set of 9 Western Electric (WE) alarm rules, based on the Western Electric Company Book : 
		/// Statistical Quality Control, 2nd ed., Western Electric Co., Inc., 1958
		/// </summary>
		public const int WECO_RULES    = 1;
		/// <summary>Defines a set of  Modified Western Electric (WE) alarm rules (9 rules), based on the book "SPC Simplified - Pratical Steps to Quality"  by Roger W. Berger and Donald S. Hart,1986.
		/// </summary>
		public const int WECOANDSUPP_RULES    = 2;
		/// <summary>Defines a set of   Modified Western Electric (WE) alarm rules (8 rules), based on the Journal of Quality Technology pg 238, October, 1986.
		/// </summary>
		public const int NELSON_RULES    = 3;
		/// <summary>Defines a set of  Modified Western Electric (WE) alarm rules (7 rules), based on the  Measurement System Analysis Reference Manual, 2nd ed., Chrysler Corp., Ford Motor Company, General Motors Corp., 1995. pg 98. 
		/// </summary>
		public const int AIAG_RULES    = 4;
		/// <summary>Defines a set of  Modified Western Electric (WE) alarm rules (6 rules), based on the 
		/// Statistical quality control: based on data produced by the Bureau of Industrial Standards of the Ministry of International Trade and Industry of Japan : incorporating JIS Z 9002-1968, Chikyusha Ltd., Japanese Standards Association,  1966.
		/// </summary>
		public const int JURAN_RULES    = 5;
		/// <summary>Defines a set of  Modified Western Electric (WE) alarm rules (16 rules), based on the 
		/// Hughes, T. P., Statistical process control: using SPCNET for quality improvement, Wolters Kluwer, 1991.
		/// </summary>
		public const int HUGHES_RULES    = 6;
		/// <summary> Defines a set of  Modified Western Electric (WE) alarm rules (10 rules)  based on the book "Statistical Quality Control for the Food Industry", 3rd ed., by Herbert Gitlow, Shelly J. Gitlow and Robert DeFeo, Springer US, 1995.
		/// </summary>
		public const int GITLOW_RULES    = 7;
		/// <summary>Defines a set of  Modified Western Electric (WE) alarm rules (8 rules), based on the book 
		/// Analysis of Data and Industrial Quality Control 3rd ed., Richard D. Irwin, Inc.,1986.
		/// </summary>
		public const int DUNCAN_RULES    = 8;
		/// <summary>Defines a set of  Modified Western Electric (WE) alarm rules applied to XBar-R charts, based on the paper 
		/// Quality control in the clinical laboratory, James O. Westgard, et. al. Clin. Chem. 27:493-501(1981).
		/// </summary>
		public const int WESTGARD_RULES = 9;
		/// <summary>Defines a custom rule based on the SPC rule templates.
		/// </summary>
		public const int CUSTOM_TEMPLATE_BASED_RULE = 20;
		/// <summary>
		/// Indexed by the WE rule constants SPC_WE_0 to SPC_WE_8 (nine entries).
		/// SetRuleParameters(int) reads this array and the next one at the same index, so both must
		/// keep the same length. Example: index 2 gives a window of 3.
		/// </summary>
		internal static int[] weNumberValuesInCalculationConstants = new int[] {1 , 1 , 3 , 5 , 8 , 8 , 15 , 14 , 8 } ;
		/// <summary>
		/// Entry k must not exceed entry k of the window array above, or the count-based tests can
		/// never reach it. Example: index 2 needs 2 violations in the window of 3.
		/// </summary>
		internal static int[] weNumberValuesForRuleViolationConstants = new int[] {1 , 1 , 2 , 4 , 8 , 8 , 15 , 14 , 8 } ;
		/// <summary>
		/// Each row is {rule number, rule template, values needed for a violation, values in the
		/// window, limit sigma number}. SetRuleParameters picks a row by its row index. It copies
		/// column 1 to spcRuleTemplate, column 2 to numberValuesForRuleViolation, column 3 to
		/// numberValuesInCalculation, and column 4 to limitSigma and limitSigmaNum. Row 0 is the
		/// target line, with template 0. Example: row {1, 1, 1, 1, -3} is template 1 with 1 of 1
		/// values at -3 sigma.
		/// </summary>
		internal static int[,] basicSPCRuleCalculationConstants = new int[,] {{0 , 0 , 0 , 0 , 0 } , {1 , 1 , 1 , 1 , - 3 } , {2 , 2 , 1 , 1 , 3 } } ;
		/// <summary>
		/// Example: row {3, 1, 2, 3, -2} is template 1 with 2 of the last 3 values beyond the -2
		/// sigma limit. Row {7, 1, 8, 8, 0} uses sigma 0, so the limit sits on the centerline.
		/// SetRuleConstants rewrites these shared static arrays in place, so a change reaches every
		/// record that runs SetRuleParameters afterwards. Records already configured keep the
		/// counts they copied.
		/// </summary>
		internal static int[,] wecoRuleCalculationConstants = new int[,] {{0 , 0 , 0 , 0 , 0 } , {1 , 1 , 1 , 1 , - 3 } , {2 , 2 , 1 , 1 , 3 } , {3 , 1 , 2 , 3 , - 2 } , {4 , 2 , 2 , 3 , 2 } , {5 , 1 , 4 , 5 , - 1 } , {6 , 2 , 4 , 5 , 1 } , {7 , 1 , 8 , 8 , 0 } , {8 , 2 , 8 , 8 , 0 } , {9 , 7 , 6 , 6 , 0 } , {10 , 8 , 15 , 15 , 1 } , {11 , 11 , 14 , 14 , 0 } , {12 , 4 , 8 , 8 , 1 } } ;
		// same as WECO
		internal static int[,] wecowSupRuleCalculationConstants = new int[,] {{0 , 0 , 0 , 0 , 0 } , {1 , 1 , 1 , 1 , - 3 } , {2 , 2 , 1 , 1 , 3 } , {3 , 1 , 2 , 3 , - 2 } , {4 , 2 , 2 , 3 , 2 } , {5 , 1 , 4 , 5 , - 1 } , {6 , 2 , 4 , 5 , 1 } , {7 , 1 , 8 , 8 , 0 } , {8 , 2 , 8 , 8 , 0 } , {9 , 7 , 6 , 6 , 0 } , {10 , 8 , 15 , 15 , 1 } , {11 , 11 , 14 , 14 , 0 } , {12 , 4 , 8 , 8 , 1 } } ;
		internal static int[,] nelsonRuleCalculationConstants = new int[,] {{0 , 0 , 0 , 0 , 0 } , {1 , 1 , 1 , 1 , - 3 } , {2 , 2 , 1 , 1 , 3 } , {3 , 1 , 2 , 3 , - 2 } , {4 , 2 , 2 , 3 , 2 } , {5 , 1 , 4 , 5 , - 1 } , {6 , 2 , 4 , 5 , 1 } , {7 , 1 , 9 , 9 , 0 } , {8 , 2 , 9 , 9 , 0 } , {9 , 7 , 6 , 6 , 0 } , {10 , 8 , 15 , 15 , 1 } , {11 , 11 , 14 , 14 , 0 } , {12 , 4 , 8 , 8 , 1 } } ; 
		internal static int[,] aiagRuleCalculationConstants = new int[,] {{0 , 0 , 0 , 0 , 0 } , {1 , 1 , 1 , 1 , - 3 } , {2 , 2 , 1 , 1 , 3 } , {3 , 1 , 7 , 7 , 0 } , {4 , 2 , 7 , 7 , 0 } , {5 , 5 , 7 , 7 , 0 } , {6 , 6 , 7 , 7 , 0 } } ;
		internal static int[,] juranRuleCalculationConstants = new int[,] {{0 , 0 , 0 , 0 , 0 } , {1 , 1 , 1 , 1 , - 3 } , {2 , 2 , 1 , 1 , 3 } , {3 , 1 , 2 , 3 , - 2 } , {4 , 2 , 2 , 3 , 2 } , {5 , 1 , 4 , 5 , - 1 } , {6 , 2 , 4 , 5 , 1 } , {7 , 5 , 6 , 6 , 0 } , {8 , 6 , 6 , 6 , 0 } , {9 , 1 , 9 , 9 , 0 } , {10 , 2 , 9 , 9 , 0 } , {11 , 4 , 8 , 8 , 1 } } ; 
		internal static int[,] hughesRuleCalculationConstants = new int[,] {{0 , 0 , 0 , 0 , 0 } , {1 , 1 , 1 , 1 , - 3 } , {2 , 2 , 1 , 1 , 3 } , {3 , 1 , 2 , 3 , - 2 } , {4 , 2 , 2 , 3 , 2 } , {5 , 1 , 3 , 7 , - 2 } , {6 , 2 , 3 , 7 , 2 } , {7 , 1 , 4 , 10 , - 2 } , {8 , 2 , 4 , 10 , 2 } , {9 , 1 , 4 , 5 , - 1 } , {10 , 2 , 4 , 5 , 1 } , {11 , 5 , 7 , 7 , 0 } , {12 , 6 , 7 , 7 , 0 } , {13 , 1 , 10 , 11 , 0 } , {14 , 2 , 10 , 11 , 0 } , {15 , 1 , 12 , 14 , 0 } , {16 , 2 , 12 , 14 , 0 } } ;
		internal static int[,] gitlowRuleCalculationConstants = new int[,] {{0 , 0 , 0 , 0 , 0 } , {1 , 1 , 1 , 1 , - 3 } , {2 , 2 , 1 , 1 , 3 } , {3 , 1 , 2 , 3 , - 2 } , {4 , 2 , 2 , 3 , 2 } , {5 , 1 , 4 , 5 , - 1 } , {6 , 2 , 4 , 5 , 1 } , {7 , 5 , 8 , 8 , 0 } , {8 , 6 , 8 , 8 , 0 } , {9 , 1 , 8 , 8 , 0 } , {10 , 2 , 8 , 8 , 0 } } ;
		internal static int[,] duncanRuleCalculationConstants = new int[,] {{0 , 0 , 0 , 0 , 0 } , {1 , 1 , 1 , 1 , - 3 } , {2 , 2 , 1 , 1 , 3 } , {3 , 1 , 2 , 3 , - 2 } , {4 , 2 , 2 , 3 , 2 } , {5 , 1 , 4 , 5 , - 1 } , {6 , 2 , 4 , 5 , 1 } , {7 , 5 , 7 , 7 , 0 } , {8 , 6 , 7 , 7 , 0 } } ;
		/// <summary>
		/// Row {9, 10, 1, 1, 2} is template 10 with 1 of 1 values, which ProcessNofMAlternating
		/// hands to ProcessRange4AsSpecialCase.
		/// </summary>
		internal static int[,] westgardRuleCalculationConstants = new int[,] {{0 , 0 , 0 , 0 , 0 } , {1 , 1 , 1 , 1 , - 3 } , {2 , 2 , 1 , 1 , 3 } , {3 , 1 , 2 , 2 , - 2 } , {4 , 2 , 2 , 2 , 2 } , {5 , 1 , 4 , 4 , - 1 } , {6 , 2 , 4 , 4 , 1 } , {7 , 1 , 10 , 10 , 0 } , {8 , 2 , 10 , 10 , 0 } , {9 , 10 , 1 , 1 , 2 } , {10 , 7 , 7 , 7 , 0 } , {11 , 1 , 1 , 1 , - 2 } , {12 , 2 , 1 , 1 , 2 } , {13 , 1 , 2 , 3 , - 2 } , {14 , 2 , 2 , 3 , 2 } , {15 , 1 , 3 , 3 , - 1 } , {16 , 2 , 3 , 3 , 1 } , {17 , 1 , 6 , 6 , 0 } , {18 , 2 , 6 , 6 , 0 } , {19 , 1 , 8 , 8 , 0 } , {20 , 2 , 8 , 8 , 0 } , {21 , 1 , 9 , 9 , 0 } , {22 , 2 , 9 , 9 , 0 } , {23 , 1 , 12 , 12 , 0 } , {24 , 2 , 12 , 12 , 0 } } ;
		internal static Color defaultHighAlarmColor = Color.Red ;
		internal static Color defaultLowAlarmColor = Color.Blue ;
		internal static Color defaultTargetColor = Color.Green ;
		internal static Color defaultTrendingColor = Color.Tan ;
		internal static Color defaultStratificationColor = Color.Salmon ;
		internal static Color defaultAlternatingColor = Color.Orange ;
		internal static Color defaultHighSpecLimitColor = Color.Red ;
		internal static Color defaultLowSpecLimitColor = Color.Red ;
		internal static int defaultOutOfLimitSymbolNumber = 5 ;
		internal static int defaultOutOfLimitSymbolSize = 10 ;
		/// <summary>
		/// Static, so switching it on changes the entering-point behaviour of every record at once.
		/// </summary>
		internal static bool controlRuleEnteringPointTest = false ;
		
		
		/// <summary>
		/// SetRuleParameters rewrites this through AssignLimitPropertiesBasedOnTemplate, so it
		/// follows the rule template unless assigned after that call.
		/// </summary>
		internal int controlLimitType = SPC_GREATERTHAN_LIMIT ;
		internal double limitSigmaNum = 0d ;
		
		/// <summary>
		/// Set together with limitSigmaNum from column 4 of the rule tables; SetRuleParameters does
		/// not touch limitSigma2.
		/// </summary>
		internal double limitSigma = 0 ;
		internal double limitSigma2 = 0 ;
		internal double controlLimitValue = 0 ;
		internal DoubleArray controlLimitValues = new DoubleArray() ;
		/// <summary>
		/// Only consulted while alarmState is true: the value must move back past the limit by this
		/// margin before the alarm clears.
		/// </summary>
		internal double hysteresisValue = 0 ;
		/// <summary>
		/// Read by SimpleLimitTest to choose between the entry and exit comparisons. Tests over
		/// history therefore all use the state from the last stored check, not each point's own
		/// state.
		/// </summary>
		internal bool alarmState = false ;
		internal bool prevAlarmState = false ;
		internal bool alarmEnable = true ;
		internal bool alarmDisplay = true ;
		internal Color symbolColor = Color.Green ;
		internal Color textColor = Color.Black ;
		internal String controlLimitText = "" ;
		internal String alarmMessage = "" ;
		
		internal SPCControlChartData spcDataVar = null ;
		internal SPCChartObjects spcChartObject = null ;
		internal SPCControlPlotObjectData spcPlotObjectData = null ;
		internal int spcControlLimitIndex = 0 ;
		internal int calculatedValueIndex = 0 ;
		
		/// <summary>
		/// Every rule test reads CalculatedValues and ValidValueFlags through this reference. The
		/// constructors without SPCControlChartData leave it null, so it must be assigned before
		/// any check runs.
		/// </summary>
		internal SPCCalculatedValueRecord calculatedValueSrc = null ; // optional source for limit evaluation, if set to null the 
		// SPCControlChartRecord::calculatedValues is used
		
		internal int numberValuesInCalculation = 1;
		internal int numberValuesForRuleViolation = 1;
		internal int alarmRule = 1;
		/// <summary>
		/// True makes the entry test inclusive, so a value equal to the limit alarms; false makes
		/// it strict. The exit test ignores it.
		/// </summary>
		internal bool comparisonOperator = true;
		/// <summary>
		/// These defaults do not come from a rule table. A record built without SetRuleParameters
		/// starts as template 2 (upper limit), rule 1 of BASIC_RULES, with 1 of 1 values.
		/// </summary>
		internal int spcRuleTemplate = SPC_RULE_TEMPLATE2;
		
		internal double xSigma = 3;
		internal String alarmStatusRowString = "";
		internal int controlRuleSet = BASIC_RULES;
		internal int controlRuleNum = 1;
		/// <summary>
		/// Mirror point for the lower limit in the two-sided, within and alternating tests: lower =
		/// 2 * centerlineValue - upper. Example: centerline 10 and upper 13 give 7; with the
		/// default 0, the lower limit is -13.
		/// </summary>
		internal double centerlineValue = 0.0;
		internal bool sigmaBasedLimit = true; // is this limit related to centerline and based on a sigma calculation?
		internal static bool defaultAltNofMRule = false;
		/// <summary>
		/// Copied from the static default at construction, so changing DefaultAltNofMRule later
		/// does not affect existing records.
		/// </summary>
		internal bool altNofMRule = defaultAltNofMRule ; // the alternative definition of NofM rules has the "SigmaNum" violation
		// value of N-1 (or m-1), that is for a "2 out of 3" the  sigmaNum violation value becomes "1 out of 2", hence the alternative name.
		internal IntArray recenterList = new IntArray() ;
		
		
		#region user methods
		
			/// <summary>The codes for the individual SPC template tests. Controls what particular rule is tested
			///<para/><list type="bullet">
			/// <item>SPC_RULE_TEMPLATE0
			///   <description> 
			/// Centerline points, no violation tests for any points. Used to set centerline points.
			/// </description></item>
			/// <item>SPC_RULE_TEMPLATE1
			///   <description> 
			///<code>      N readings in a row (or consecutive) 1-sigmaNum limit is violated, alarm on.  
			///            L1 = CL + sigmaNum*(sigmahat); L2 = CL - sigmaNum*(sigmahat);   </code>
			///		where sigmahat = RBAR/d2   and RBAR/d2 are the standard control chart terms, sigmaNum is the limitSigmaNum value,
			///		and should have a negative value. 
			///		</description></item>
			///<item>SPC_RULE_TEMPLATE2
			///   <description> If n out of N readings in a row are out of 
			/// an absolute alarm limit, consider any unusual event where the natural process sigma is not an issue, as arbitrary spec here.
			///         </description></item>
			///<item>SPC_RULE_TEMPLATE3
			/// <description>
			/// <para/>Two-sided limit check.</para></description></item>
			///<item>SPC_RULE_TEMPLATE4
			/// <description>
			/// <para/>Two-sided woven limit check.</para></description></item>
			///<item>SPC_RULE_TEMPLATE5
			///   <description> 
			/// Decreasing trend test.
			/// </description></item>
			///<item>SPC_RULE_TEMPLATE6
			///   <description> 
			/// Increasing trend test.
			/// </description></item>
			///<item>SPC_RULE_TEMPLATE7
			///   <description> 
			/// Generic trend test - either increasing or decreasing trend.
			/// </description></item>
			///<item>SPC_RULE_TEMPLATE8
			///   <description> 
			/// <para/>Tests that the values are within the sigmaNum computations.
			/// </description></item>
			///<item>SPC_RULE_TEMPLATE9
			///   <description> 
			/// Tests that the all the values are within the sigmaNum computations accept 1 out of N points
			/// can be outside the limit.
			/// </description></item>
			///<item>SPC_RULE_TEMPLATE10
			///   <description> 
			/// check for alternating points within a rule
			/// </description></item>
			///<item>SPC_RULE_TEMPLATE11
			///   <description> 
			/// check for alternating points within a rule - missing the centerline or target helps implement
			/// "Rule #8 one sigma region- hugging the centerline" test. the standard WE rule requires that the 
			/// values are up down or across the centerline. For the WE rule, the "numberValuesInCalculation" value is 
			/// 8, but there will only be 7 values to test.
			/// </description></item>
			///<item>SPC_RULE_TEMPLATE12
			///   <description> 
			/// CUSTOM - Six Sigma SPC rule.
			/// </description></item>
			///<item>SPC_RULE_TEMPLATE13
			///   <description> 
			/// CUSTOM - Six Sigma SPC rule.
			/// </description></item>
			///<item>SPC_RULE_TEMPLATE14
			///   <description> 
			/// CUSTOM - Test for a single repeated value.
			/// </description></item>
			///</list></summary>
		public const int SPC_RULE_TEMPLATE0 = 0; // for center line points
	  	/// <summary>See the complete SPC rule list documentation here: <see cref="SPC_RULE_TEMPLATE0"/></summary>
		public const int SPC_RULE_TEMPLATE1 = 1; // N of N X-Sigma  One sided limit
		/// <summary>See the complete SPC rule list documentation here: <see cref="SPC_RULE_TEMPLATE0"/></summary>
		public const int SPC_RULE_TEMPLATE2 = 2; // N of N X-Sigma One sided limit
		/// <summary>See the complete SPC rule list documentation here: <see cref="SPC_RULE_TEMPLATE0"/></summary>
		public const int SPC_RULE_TEMPLATE3 = 3; // N of N X-Sigma Two Sided limit
		/// <summary>See the complete SPC rule list documentation here: <see cref="SPC_RULE_TEMPLATE0"/></summary>
		public const int SPC_RULE_TEMPLATE4 = 4; // N of N X-Sigma Two Sided limit - not weven
		/// <summary>See the complete SPC rule list documentation here: <see cref="SPC_RULE_TEMPLATE0"/></summary>
		public const int SPC_RULE_TEMPLATE5 = 5; // N decreasing in a row
		/// <summary>See the complete SPC rule list documentation here: <see cref="SPC_RULE_TEMPLATE0"/></summary>
		public const int SPC_RULE_TEMPLATE6 = 6; // N increasing in a row
		/// <summary>See the complete SPC rule list documentation here: <see cref="SPC_RULE_TEMPLATE0"/></summary>
		public const int SPC_RULE_TEMPLATE7 = 7; // N trending in a row
		/// <summary>See the complete SPC rule list documentation here: <see cref="SPC_RULE_TEMPLATE0"/></summary>
		public const int SPC_RULE_TEMPLATE8 = 8; // N within x-sigma
		/// <summary>See the complete SPC rule list documentation here: <see cref="SPC_RULE_TEMPLATE0"/></summary>
		public const int SPC_RULE_TEMPLATE9 = 9; // N-1 of N within N-Rule SPC rule -inverse of rule 1
		/// <summary>See the complete SPC rule list documentation here: <see cref="SPC_RULE_TEMPLATE0"/></summary>
		public const int SPC_RULE_TEMPLATE10 = 10; // alternating points
		/// <summary>See the complete SPC rule list documentation here: <see cref="SPC_RULE_TEMPLATE0"/></summary>
		public const int SPC_RULE_TEMPLATE11 = 11; // alternating points hugging centerline (points are going around the centerline not crossing it.
		/// <summary>See the complete SPC rule list documentation here: <see cref="SPC_RULE_TEMPLATE0"/></summary>
		public const int SPC_RULE_TEMPLATE12 = 12; // CUSTOM - Six Sigma SPC rule
		/// <summary>See the complete SPC rule list documentation here: <see cref="SPC_RULE_TEMPLATE0"/></summary>
		public const int SPC_RULE_TEMPLATE13 = 13; // CUSTOM - Six Sigma SPC rule
		/// <summary>See the complete SPC rule list documentation here: <see cref="SPC_RULE_TEMPLATE0"/></summary>
		public const int SPC_RULE_TEMPLATE14 = 14; // CUSTOM - Test for a single repeated value.

		
		/// <summary> Constructor for SPCControlLimitRecord.  Sets drawing attributes to default values.
		/// </summary>
		public SPCControlLimitRecord()
		{
			InitDefaults() ;
		}

			
		/// <summary> Constructor for SPCControlLimitRecord.  Sets drawing attributes to default values and
		/// copy information from input SPCControlLimitRecord to pointer member variables
		/// (member variables that store pointers are not initialized to default values in Constructor )
		/// </summary>
		///<param name="processvar"> SPCControlChartData holding the information
		/// about the process information gathered through the lifetime of the
		/// SPCControlChart.</param>
		///<param name="parametertype">defines the property type of the control limit.
		/// SPC_GREATERTHAN_LIMIT,SPC_LOWERTHAN_LIMIT,SPC_NOTA_LIMIT,SPC_SPECIAL_LIMIT,SPC_BEYOND_LIMIT,SPC_TRENDING_LIMIT,SPC_STRATIFICATION_LIMIT,SPC_OSCILLATION_LIMIT
		/// </param>
		public SPCControlLimitRecord(SPCControlChartData processvar, int parametertype)
		{
			InitDefaults() ;
			spcDataVar = processvar ;
			controlLimitType = parametertype ;
			// The limit type doubles as a BASIC_RULES row number. Types 0, 1 and 2 select the
			// target, lower and upper rows, whose templates give back the same type. Larger types
			// clamp to row 2, and the type is then replaced by that template's.
			SetRuleParameters(0, parametertype) ;
			// Rule tests read the chart's primary calculated value. processvar must not be null,
			// and primaryCalculatedVariableIndex must be a valid index into calculatedValues.
			calculatedValueSrc = (SPCCalculatedValueRecord)(processvar.calculatedValues[processvar.primaryCalculatedVariableIndex]);
		}

		/// <summary> Constructor for SPCControlLimitRecord.  Sets drawing attributes to default values and
		/// copy information from input SPCControlLimitRecord to pointer member variables
		/// (member variables that store pointers are not initialized to default values in Constructor )
		/// </summary>
		///<param name="parametertype">defines the property type of the control limit.
		/// SPC_GREATERTHAN_LIMIT,SPC_LOWERTHAN_LIMIT,SPC_NOTA_LIMIT,SPC_SPECIAL_LIMIT,SPC_BEYOND_LIMIT,SPC_TRENDING_LIMIT,SPC_STRATIFICATION_LIMIT,SPC_OSCILLATION_LIMIT
		/// </param>
		public SPCControlLimitRecord(int parametertype, double alarmlimitvalue)
		{
			InitDefaults() ;
			controlLimitType = parametertype ;
			// No SPCControlChartData here, so calculatedValueSrc stays null until assigned.
			SetRuleParameters(0, parametertype) ;
			controlLimitValue = alarmlimitvalue ;

		}
		
		/// <summary> Constructor for SPCControlLimitRecord.  Sets drawing attributes to default values and
		/// copy information from input SPCControlLimitRecord to pointer member variables
		/// (member variables that store pointers are not initialized to default values in Constructor )
		/// </summary>
		///<param name="processvar"> SPCControlChartData holding the information
		/// about the process information gathered through the lifetime of the
		/// SPCControlChart.</param>
		///<param name="parametertype">defines the property type of the control limit.
		/// SPC_GREATERTHAN_LIMIT,SPC_LOWERTHAN_LIMIT,SPC_NOTA_LIMIT,SPC_SPECIAL_LIMIT,SPC_BEYOND_LIMIT,SPC_TRENDING_LIMIT,SPC_STRATIFICATION_LIMIT,SPC_OSCILLATION_LIMIT
		/// </param>
		public SPCControlLimitRecord(SPCControlChartData processvar, int parametertype, double alarmlimitvalue)
		{
			InitDefaults() ;
			spcDataVar = processvar ;
			controlLimitType = parametertype ;
			controlLimitValue = alarmlimitvalue ;
			SetRuleParameters(0, parametertype) ;
			calculatedValueSrc = (SPCCalculatedValueRecord)(processvar.calculatedValues[processvar.primaryCalculatedVariableIndex]);
		}
		
		/// <summary> Constructor for SPCControlLimitRecord.  Sets drawing attributes to default values and
		/// copy information from input SPCControlLimitRecord to pointer member variables
		/// (member variables that store pointers are not initialized to default values in Constructor )
		/// </summary>
		///<param name="processvar"> SPCControlChartData holding the information
		/// about the process information gathered through the lifetime of the
		/// SPCControlChart.</param>
		///<param name="parametertype">defines the property type of the control limit.
		/// SPC_GREATERTHAN_LIMIT,SPC_LOWERTHAN_LIMIT,SPC_NOTA_LIMIT,SPC_SPECIAL_LIMIT,SPC_BEYOND_LIMIT,SPC_TRENDING_LIMIT,SPC_STRATIFICATION_LIMIT,SPC_OSCILLATION_LIMIT
		/// </param>
		public SPCControlLimitRecord(SPCControlChartData processvar, int parametertype, double alarmlimitvalue, String normalmessage, String alarmmessage)
		{
			InitDefaults() ;
			spcDataVar = processvar ;
			controlLimitType = parametertype ;
			controlLimitValue = alarmlimitvalue ;
			controlLimitText = normalmessage ;
			alarmMessage = alarmmessage ;
			SetRuleParameters(0, parametertype) ;
			calculatedValueSrc = (SPCCalculatedValueRecord)(processvar.calculatedValues[processvar.primaryCalculatedVariableIndex]);
		}
		
		/// <summary> Constructor for SPCControlLimitRecord.  Sets drawing attributes to default values and
		/// copy information from input SPCControlLimitRecord to pointer member variables
		/// (member variables that store pointers are not initialized to default values in Constructor )
		/// </summary>
		///<param name="processvar"> SPCControlChartData holding the information
		/// about the process information gathered through the lifetime of the
		/// SPCControlChart.</param>
		///<param name="controlruleset"> sets the rule parameters to one of the RULE_SETS above.
		/// </param>
		///<param name="controlrulenum"> selects the rule template in the above RULE_SETS to be used for the limit.
		/// </param>
		///<param name="parametertype">defines the property type of the control limit.  Limit property, line type or shape used mostly for the graphical representation of the limit, used when the SPCChartControlLimits parameters are set to compair controls (poortly named member variable).
		/// SPC_GREATERTHAN_LIMIT,SPC_LOWERTHAN_LIMIT,SPC_NOTA_LIMIT,SPC_SPECIAL_LIMIT,SPC_BEYOND_LIMIT,SPC_TRENDING_LIMIT,SPC_STRATIFICATION_LIMIT,SPC_OSCILLATION_LIMIT
		///</param>
		/// <param name="alarmlimitvalue">value of the limit
		///</param>
		///<param name="normalmessage">the name of this limit- the label.
		///</param>
		///<param name="alarmmessage">the violation name- message that appears in the limit (rule) status window.
		///</param>
		public SPCControlLimitRecord(SPCControlChartData processvar, int controlruleset , int controlrulenum ,
									int parametertype, double alarmlimitvalue, String normalmessage,
									String alarmmessage )
		{
			InitDefaults() ;
			spcDataVar = processvar ;
			controlLimitType = parametertype ;
			controlLimitValue = alarmlimitvalue ;
			controlLimitText = normalmessage ;
			alarmMessage = alarmmessage ;
			// SetRuleParameters runs after controlLimitType is assigned, so for templates 0 to 13
			// the type derived from the selected rule replaces parametertype. The value and
			// messages passed in are kept.
			SetRuleParameters(controlruleset , controlrulenum ) ;
			calculatedValueSrc = (SPCCalculatedValueRecord)(processvar.calculatedValues[processvar.primaryCalculatedVariableIndex]);
		}
		
		/// <summary>See the complete SPC rule check documentation here: <see cref="SPCControlLimitRecord(SPCControlChartData,int,int,int,double,String,String)"/></summary>
		public SPCControlLimitRecord(SPCControlChartData processvar, SPCCalculatedValueRecord clr, int controlruleset , int controlrulenum , int parametertype, double alarmlimitvalue, String normalmessage, String alarmmessage)
		{
			InitDefaults() ;
			spcDataVar = processvar ;
			calculatedValueSrc = clr ;
			SetRuleParameters(controlruleset , controlrulenum ) ;
			// SetRuleParameters ran first, so parametertype overrides the type derived from the
			// rule template. symbolColor and alarmStatusRowString still come from the template.
			controlLimitType = parametertype ;
			controlLimitValue = alarmlimitvalue ;
			controlLimitText = normalmessage ;
			alarmMessage = alarmmessage ;
		}
		
		/// <summary>See the complete SPC rule check documentation here: <see cref="SPCControlLimitRecord(SPCControlChartData,int,int,int,double,String,String)"/></summary>
		public SPCControlLimitRecord(SPCControlChartData processvar, SPCCalculatedValueRecord clr, int parametertype, double alarmlimitvalue, String normalmessage, String alarmmessage )
		{
			// No SetRuleParameters call, so rule set, rule number, template and value counts keep
			// their field defaults.
			InitDefaults() ;
			spcDataVar = processvar ;
			calculatedValueSrc = clr ;
			controlLimitType = parametertype ;
			controlLimitValue = alarmlimitvalue ;
			controlLimitText = normalmessage ;
			alarmMessage = alarmmessage ;
		}
		/// <summary>See the complete SPC rule check documentation here: <see cref="SPCControlLimitRecord(SPCControlChartData,int,int,int,double,String,String)"/></summary>
		public SPCControlLimitRecord(SPCControlChartData processvar, SPCProcessCapabilityRecord clr, int parametertype, double alarmlimitvalue, String normalmessage, String alarmmessage )
		{
			InitDefaults() ;
			spcDataVar = processvar ;
			// Wrapping lets the rule tests read the capability record through the same
			// CalculatedValues and ValidValueFlags members as any other calculated value.
			calculatedValueSrc = new SPCCalculatedValueRecord(clr , "Wrapper for SPCProcessCapabilityRecord") ;
			controlLimitType = parametertype ;
			controlLimitValue = alarmlimitvalue ;
			controlLimitText = normalmessage ;
			alarmMessage = alarmmessage ;
		}

		/// <summary> Constructor for SPCControlLimitRecord.  Sets drawing attributes to default values and
		/// copy information from input SPCControlLimitRecord to pointer member variables
		/// (member variables that store pointers are not initialized to default values in Constructor )
		/// </summary>
		///<param name="processvar"> SPCControlChartData holding the information
		/// about the process information gathered through the lifetime of the
		/// SPCControlChart.</param>
		///<param name="parametertype">defines the property type of the control limit.
		///<br/>SPC_GREATERTHAN_LIMIT<br/>
		///SPC_LOWERTHAN_LIMIT<br/>
		///SPC_NOTA_LIMIT<br/>
		///SPC_SPECIAL_LIMIT<br/>
		///SPC_BEYOND_LIMIT<br/>
		///SPC_TRENDING_LIMIT<br/>
		///SPC_STRATIFICATION_LIMIT<br/>
		///SPC_OSCILLATION_LIMIT</param>
		public SPCControlLimitRecord(SPCControlChartData processvar, int parametertype, double alarmlimitvalue, String normalmessage, String alarmmessage, double hysteresisvalue)
		{
			InitDefaults() ;
			spcDataVar = processvar ;
			controlLimitType = parametertype ;
			controlLimitValue = alarmlimitvalue ;
			controlLimitText = normalmessage ;
			alarmMessage = alarmmessage ;
			hysteresisValue = hysteresisvalue ;
			// Same mapping of limit type to BASIC_RULES row as the two-argument constructor.
			SetRuleParameters(0, parametertype) ;
			calculatedValueSrc = (SPCCalculatedValueRecord)(processvar.calculatedValues[processvar.primaryCalculatedVariableIndex]);
		}
		
		/// <summary> Constructor for SPCControlLimitRecord.  Sets drawing attributes to default values and
		/// copy information from input SPCControlLimitRecord to pointer member variables
		/// (member variables that store pointers are not initialized to default values in Constructor )
		/// </summary>
		///<param name="parametertype">defines the property type of the control limit.
		///<br/>SPC_GREATERTHAN_LIMIT<br/>
		///SPC_LOWERTHAN_LIMIT<br/>
		///SPC_NOTA_LIMIT<br/>
		///SPC_SPECIAL_LIMIT<br/>
		///SPC_BEYOND_LIMIT<br/>
		///SPC_TRENDING_LIMIT<br/>
		///SPC_STRATIFICATION_LIMIT<br/>
		///SPC_OSCILLATION_LIMIT/></param>
		public SPCControlLimitRecord(int parametertype, double alarmlimitvalue , double sigma )
		{
			InitDefaults() ;
			controlLimitType = parametertype ;
			controlLimitValue = alarmlimitvalue ;
			SetRuleParameters(0, parametertype) ;
			// Runs after SetRuleParameters, so sigma replaces the table's limitSigmaNum;
			// limitSigma keeps the value from column 4.
			limitSigma2 = limitSigmaNum = sigma ;
		}
		

		///<summary>Convert a specific SPCControlRule template number controlling the SPC rule to a limit
		///to a message string. </summary>
		private String getTemplateString(int ruletemplate)
		{
			// Template 14 and unknown template numbers return the empty string.
			String msg = "" ;
			switch( ruletemplate)
			{
				case (SPC_RULE_TEMPLATE0):
					msg = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.target) ; //"Target " + "Line";
					break;
				case (SPC_RULE_TEMPLATE1):
					msg = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.lessthan); // "Quality Below ";
					break;
				case (SPC_RULE_TEMPLATE2):
					msg = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.greaterthan); // "Quality Above " ;
					break;
				case (SPC_RULE_TEMPLATE3):
					msg = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.greaterthan); // "Quality Above ";
					break;
				case (SPC_RULE_TEMPLATE4):
					msg = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.outside); // "Process Out of Control ";
					break;
				case (SPC_RULE_TEMPLATE5) :
					msg = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.decreasing); // "Decreasing Trend ";
					break;
				case (SPC_RULE_TEMPLATE6):
					msg = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.increasing); // "Increasing Trend ";
					break;
				case (SPC_RULE_TEMPLATE7) :
					msg = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.trending); // "Trending ";
					break;
				case (SPC_RULE_TEMPLATE8) :
					msg = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.within); // "Within";
					break;
				case (SPC_RULE_TEMPLATE9):
					msg = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.within); // "Within";
					break;
				case (SPC_RULE_TEMPLATE10):
					msg = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.alternating); // "Alternating above and below ";
					break;
				case (SPC_RULE_TEMPLATE11):
					msg = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.alternating); // "Alternating above and below ";
					break;
				case (SPC_RULE_TEMPLATE12):
					msg = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.greaterthan); // "Quality Above " ;
					break;
				case (SPC_RULE_TEMPLATE13):
					msg = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.lessthan); // "Quality Below ";
					break;
			}
			return msg ;
			
		}
		
	    /// <summary>Generates the label string of the control limit, used in the legend: the target label for a target line,
		/// otherwise the upper or lower control limit label followed by the number of sigmas of the limit.
		///  </summary>
		public String BuildMessageString()
		{
			String msgstring = "";
			// The cast truncates toward zero: 2.5 shows as 2. Any value between -1 and 1 on a
			// limit other than a target line yields an empty label.
			int alarmSigma = (int)limitSigmaNum;
			
			if(controlLimitType == SPCControlLimitRecord.SPC_NOTA_LIMIT)
				msgstring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.target ) ; // "Target ";
			else if(alarmSigma > 0)
				msgstring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.ucl ) + "-" + SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.sigmaShort) + alarmSigma.ToString();   //"UCL-" + alarmSigma + "s" ;
			else if (alarmSigma < 0)
				msgstring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.lcl ) +  "-" + SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.sigmaShort) + (Math.Abs(alarmSigma)).ToString();   // "LCL-" + Math.abs(alarmSigma) + "s";
			return msgstring ;
		}
	    /// <summary>Geneterates the violation string message when a violation of a particular the control limit rule has occured.
		/// chartpos labels whether the SPCControlChart this limit belongs to is drawing in the Primary or Secondary drawing area.
		///  </summary>
		///  <param name="chartpos">position in the primary chart. Used to build the violation message with the proper primary or secondary tag.
		///<br/>Pvalue    = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.primarychart) ;
		///<br/>Svalue    = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.secondarychart)
		///</param>
		public String BuildViolationString(int chartpos)
		{
			String msgstring = "" ;
			String ppos   ;
			// 0 is the primary chart; every other value is labelled secondary.
			if (chartpos == 0)
				ppos    = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.primarychart) ;
			else
				ppos    = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.secondarychart) ;
			// Relies on the rule-set names in SPCStringEnum following basic in the same order as
			// the rule-set constants 0 to 9.
			String rulestring =  SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.basic + controlRuleSet)  ;
			String violationbegin = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.rule)  + " #" + controlRuleNum + " " + SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.violation);
			// Violations needed, then the window, e.g. "2 of 3" for WECO rule 3.
			String rulemofn = "" + numberValuesForRuleViolation + " of " + numberValuesInCalculation;
			String templatestring = getTemplateString(spcRuleTemplate);
			String sigmastring = "" + (int)limitSigmaNum + "-" + SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.sigma);
			// Target lines show no sigma part. Trend and alternating templates show a blank
			// because they compare neighbouring values, not a sigma limit. A zero sigma number
			// reads as the centerline.
			if(spcRuleTemplate == SPC_RULE_TEMPLATE0)
				sigmastring = "" ;
			else if(spcRuleTemplate == SPC_RULE_TEMPLATE5 ||
				spcRuleTemplate == SPC_RULE_TEMPLATE6 ||
				spcRuleTemplate == SPC_RULE_TEMPLATE7 ||
				spcRuleTemplate == SPC_RULE_TEMPLATE10 ||
				spcRuleTemplate == SPC_RULE_TEMPLATE11)
				sigmastring = " " ;
			else
				if((int)limitSigmaNum == 0)
				sigmastring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.centerline ) ;
			
			// Shape: chart name, colon, rule set, rule number with the violation word, "2 of 3",
			// template text, then e.g. "-2-" and the sigma word.
			msgstring = ppos + ": " + rulestring + " " + violationbegin + " " + rulemofn + " " + templatestring + " " + sigmastring;
			return msgstring ;
		}
		
	    /// <summary>Geneterates the template based violation string message when a violation of a particular the control limit rule has occured.
		/// chartpos labels whether the SPCControlChart this limit belongs to is drawing in the Primary or Secondary drawing area.
		///  </summary>
		///  <param name="chartpos">position in the primary chart. Used to build the violation message with the proper primary or secondary tag.
		///<br/>Pvalue    = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.primarychart) ;
		///<br/>Svalue    = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.secondarychart)
		///</param>
		public String BuildTemplateViolationString(int chartpos)
		{
			String msgstring = "" ;
			String ppos   ;
			if (chartpos == 0)
				ppos    = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.primarychart) ;
			else
				ppos    = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.secondarychart) ;
			// Leaves out the rule set and rule number, so the text suits records configured by
			// template rather than by a rule table.
			String violationbegin = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.violation);
			String rulemofn = "" + numberValuesForRuleViolation + " of " + numberValuesInCalculation;
			String templatestring = getTemplateString(spcRuleTemplate);
			String sigmastring = "" + (int)limitSigmaNum + "-" + SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.sigma);
			if(spcRuleTemplate == SPC_RULE_TEMPLATE0)
				sigmastring = "" ;
			else if(spcRuleTemplate == SPC_RULE_TEMPLATE5 ||
				spcRuleTemplate == SPC_RULE_TEMPLATE6 ||
				spcRuleTemplate == SPC_RULE_TEMPLATE7 ||
				spcRuleTemplate == SPC_RULE_TEMPLATE10 ||
				spcRuleTemplate == SPC_RULE_TEMPLATE11)
				sigmastring = " " ;
			else
				if((int)limitSigmaNum == 0)
				sigmastring = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.centerline ) ;
			
			msgstring = ppos + ":  " + violationbegin + " " + rulemofn + " " + templatestring + " " + sigmastring;
			return msgstring ;
		}
		
	    /// <summary> Simple comparison test of the value with this control limit, returns  a true or false if the alarm limit has been violated.
		///</summary>
		public bool SimpleLimitTest(double value , double limitvalue , int limittype )
		{
			// Only SPC_LOWERTHAN_LIMIT and SPC_GREATERTHAN_LIMIT can alarm; every other type, and
			// any value rejected by BGoodValue, returns false.
			bool retval = false ;
			if(!ChartSupport.BGoodValue(value))
				return retval ;
			switch (limittype)
			{
				case(SPC_LOWERTHAN_LIMIT):
					// Entry test while not in alarm. Once in alarm, the exit test holds the alarm
					// until the value clears the limit by hysteresisValue. Example: lower limit 5
					// with hysteresis 0.5 stays in alarm until the value rises above 5.5.
					if(!alarmState)
					{
						if(comparisonOperator && value <= limitvalue)
							retval = true;
						else if(!comparisonOperator && value < limitvalue)
							retval = true ;
						else
							retval = false;
					}
					else
					{
						if(value > limitvalue + hysteresisValue)
							retval = false;
						else
							retval = true ;
					}
					break ;
				case(SPC_GREATERTHAN_LIMIT):
					// Example: upper limit 10 with hysteresis 0.5 alarms at 10 with the inclusive
					// comparison, and stays in alarm until the value falls below 9.5.
					if(!alarmState)
					{
						if(comparisonOperator && value >= limitvalue)
							retval = true;
						else if(!comparisonOperator && value > limitvalue)
							retval = true ;
						else
							retval = false;
					}
					else
					{
						if(value < limitvalue - hysteresisValue)
							retval = false;
						else
							retval = true ;
					}
					break ;
			}
			return retval ;
		}

		/// <summary>
		/// True only when the newest point (n 0) has been checked and did not count; callers then
		/// return no alarm. This applies when every value in the window must violate, or when
		/// ControlRuleEnteringPointTest is on. Otherwise an n-of-m rule may alarm even though the
		/// newest point is inside the limit.
		/// </summary>
		private bool EvalEnteringPoint(int index , int count )
		{
			bool retval = false;
			if(index == 0 && count == 0)
			{
				// if the number of points indicated by rulemofn is  equal to the number of points,
				// it means that every point must enter into the violation alarm state.
				if(numberValuesForRuleViolation == numberValuesInCalculation || controlRuleEnteringPointTest)
					retval = true ;
				
			}
			return retval ;
		}
		/// <summary>
		/// Counts the points after the latest recenter that falls inside the current window.
		/// Scanning from the end finds the latest one when the list is in ascending order. Example:
		/// currentindex 20, window 8 and a recenter at 15 give 5, covering indices 16 to 20. A
		/// recenter at the current index gives 0, so nothing is evaluated.
		/// </summary>
		private int GetNumValuesSinceRecenter (int currentindex )
		{
			// With no recenter in the window the result is currentindex, one less than the number
			// of points. This keeps the trend and alternating tests, which also read the point
			// before each one, inside the array.
			int retval = currentindex;
			for( int  i = recenterList.Length - 1  ; i >= 0  ; i--)
			{
				if( recenterList[i] <= currentindex )
				{
					if (recenterList[i] > currentindex - numberValuesInCalculation)
					{
						retval = currentindex - recenterList[i] ;
						break ;
					}
				}
			}
			return retval;
		}
		/// <summary>
		/// Number of points to walk back: the smallest of the buffer length, the rule window and
		/// the points since the last recenter. Example: 30 values, window 8, a recenter at 25 and
		/// index 29 give min(30, 8, 4) = 4.
		/// </summary>
		private int CalcAdjNumToEvaluate (int histbufferlen , int index )
		{
			// Index -1 (whole list) and index 0 both map to the last buffered position. Callers
			// have already set histbufferlen to the point count for -1 and to 1 for 0.
			if( index <= 0)
				index = histbufferlen - 1 ;
			
			int retval = Math.Min(histbufferlen, numberValuesInCalculation);
			int calcnumtouse = GetNumValuesSinceRecenter(index);
			retval = Math.Min(retval , calcnumtouse);
			return retval;
		}
		///<summary>Processes the Template Nof Mx Sigma rule when there is an
		///upper and lower control limits.</summary>
		///<param name="index">Specifies the particular  number of values to test (after a establishment phase).
		///</param>
		public bool ProcessNofMXSigma(int index)
		{
			// One-sided n-of-m test. The direction comes from controlLimitType, so templates 1 and
			// 2 share this code.
			double alarmvalue = controlLimitValue ;
			double[] ptarr = calculatedValueSrc.CalculatedValues ;
			BoolArray ptvalidarr = calculatedValueSrc.ValidValueFlags ;
			double pointvalue = 0 ;
			bool alarmstate = false;
			int histbufferlen = ptarr.Length ;
			int pointsviolateNsigma = 0 ;
			bool prevalarmstate = false ;
			
			// if index < 0 then evaluate all the control values
			if( index >= 0)
				histbufferlen = index + 1 ;
			// index marks the newest point, so histbufferlen is index + 1 and the window runs back
			// from there.
			int calcnumtouse = CalcAdjNumToEvaluate(histbufferlen, index);
			
			// Walks from the newest point back. An invalid point uses up a slot in the window
			// without counting, so the window is m positions, not m valid values.
			for(int n = 0 ; n < calcnumtouse ; n ++)
			{
				int jj = histbufferlen - n - 1 ;
				//  got some data to test
				if( ptvalidarr[jj])
				{
					// Read per point, so a limit stored for each data point in controlLimitValues
					// is applied at that point.
					alarmvalue = GetControlLimitValue(jj) ;
					pointvalue = ptarr[jj] ;
					if(SimpleLimitTest(pointvalue , alarmvalue ,  controlLimitType))
						pointsviolateNsigma ++ ; //if point violates an alarm limit, offset the no violation-run counter
					// Records whether the newest point itself violates, which altNofMRule needs.
					// If the newest point is invalid this stays false.
					if (n == 0)
						prevalarmstate = (pointsviolateNsigma == 1) ;
					
					// if the current point IS violating a rule,
					// then only alarm the first point in a sequence of points in violation of the number
					// of violating points needed to be violated as the alarm.  If all the points are supposed
					// to violate the rule (numberValuesForRuleViolation == numberValuesInCalculation),  then
					// alarm each point in a sequence of points in violation.
					// If this  is a result of a CheckAlarm invocation and the alarm passes, then this state will
					// be the alarm state for the control limit (when called at last index, histbufferlen -1, representing
					// the most recent value.)
					if(EvalEnteringPoint(n , pointsviolateNsigma))
						return false ;
				}
			}
			
			// if enough points to meet no-run criteria, set alarm
			if(pointsviolateNsigma >= numberValuesForRuleViolation)
			{
				// Example: WECO rule 3 (2 of 3 below -2 sigma) alarms when two of the last three
				// positions are below the limit, in any order.
				alarmstate = true ;
				// With altNofMRule the alarm also needs the newest point to violate, so a run
				// whose newest point is back inside the limit is not reported.
				if(altNofMRule)
				{
					if(!prevalarmstate)
						alarmstate = false;
				}
			}
			else
				alarmstate = false ;
			return alarmstate ;
		}
		
		///<summary>Processes the Template Nof Mx Sigma rule when there are both
		///upper and lower control limits. The values are first tested against the upper control limit, then
		///against the limit mirrored about the centerline. If singleended is true, the count of violating
		///values is restarted for the mirrored limit.</summary>
		///<param name="index">Specifies the particular  number of values to test (after a establishment phase).
		///<param name="singleended">If false, the violations of both limits are counted together.
		///If true, the violations of each limit are counted separately.
		///</param>
		public bool ProcessNofMXSigmaTwoSided(int index , bool singleended)
		{
			// Tests the upper limit first, then its mirror image about centerlineValue. With
			// singleended true each side must reach the count on its own. With false the count
			// carries over, so points beyond either limit add up. Example: for 2 of 3, one point
			// above and one below alarm only in the combined mode.
			double[] ptarr = calculatedValueSrc.CalculatedValues ;
			BoolArray ptvalidarr = calculatedValueSrc.ValidValueFlags ;
			double pointvalue = 0 ;
			bool alarmstate = false;
			int histbufferlen = ptarr.Length ;
			int pointsviolateNsigma = 0 ;
			double alarmvalue = controlLimitValue ;
			int limittype = SPC_GREATERTHAN_LIMIT ;
			
			// if index < 0 then evaluate all the control values
			if( index >= 0)
				histbufferlen = index + 1 ;
			// Unlike the other tests, this window is not shortened by recenterList.
			for(int n = 0 ; n < (Math.Min(histbufferlen , numberValuesInCalculation)) ; n ++)
			{
				int jj = histbufferlen - n - 1 ;
				alarmvalue = GetControlLimitValue(jj) ;
				if( ptvalidarr[jj])
				{
					pointvalue = ptarr[jj] ;
					if(SimpleLimitTest(pointvalue , alarmvalue ,  limittype))
						pointsviolateNsigma ++ ;
					if(EvalEnteringPoint(n , pointsviolateNsigma))
						return false ;
				}
			}
			
			// if enough points to meet run criteria, set alarm
			if(pointsviolateNsigma >= numberValuesForRuleViolation)
			{
				// An upper-side alarm returns without testing the lower side.
				alarmstate = true ;
				return alarmstate ;
			}
			else
			{
				alarmstate = false ;
				// Restarting the count makes each side stand alone.
				if(singleended )
					pointsviolateNsigma = 0 ;
				// The lower side always uses a lower-than comparison, whatever controlLimitType
				// holds.
				limittype = SPC_LOWERTHAN_LIMIT ;
				for(int n = 0 ; n < (Math.Min(histbufferlen , numberValuesInCalculation)) ; n ++)
				{
					int jj = histbufferlen - n - 1 ;
					alarmvalue = GetControlLimitValue(jj) ;
					// Mirror about the centerline: centerline 10 and upper limit 13 give a lower
					// limit of 7.
					alarmvalue = centerlineValue - (alarmvalue - centerlineValue);
					if( ptvalidarr[jj])
					{
						pointvalue = ptarr[jj] ;
						if(SimpleLimitTest(pointvalue , alarmvalue ,  limittype))
							pointsviolateNsigma ++ ;
						if(EvalEnteringPoint(n , pointsviolateNsigma))
							return false ;
					}
				}
				if(pointsviolateNsigma >= numberValuesForRuleViolation)
				{
					alarmstate = true ;
				}
				return alarmstate ;
			}
		}
		
		///<summary>Processes the Template Nof Mx Trending  rule.  Determines whether is a  increasing or
		/// decreasing trend, or either a trend.</summary>
		///<param name="index">Specifies the particular (last) value in the list to test ,or -1 for end of list.
		///<param name="dir">Determines if the test is for
		///<br/>0 - Trend Decreasing Test
		///<br/>1 - Trend Increasing Test
		///<br/>2 - Both Trends Test
		///</param>
		///</param>
		public bool ProcessNofMTrending(int index , int dir)
		{
			// Counts rises and falls between each point and the one before it over the window. The
			// counts need not be consecutive, and equal neighbours count for neither.
			// ValidValueFlags are not consulted. Example: 8 of 8 decreasing needs the last 8
			// differences all negative, which takes 9 points.
			double[] ptarr = calculatedValueSrc.CalculatedValues ;
			bool alarmstate = false;
			int  pointsincremented = 0 ;
			int  pointsdecremented = 0 ;
			int  pointsviolateNsigma = 0 ;
			int histbufferlen = ptarr.Length ;
			double pcdiff = 0;
			
			// if index < 0 then evaluate all the control values
			if( index >= 0)
				histbufferlen = index + 1 ;
			int calcnumtouse = CalcAdjNumToEvaluate(histbufferlen, index);
			for(int n = 0 ; n < calcnumtouse  ; n ++)
			{
				// Reads the point before, so n must stay at or below histbufferlen - 2;
				// CalcAdjNumToEvaluate keeps it there.
				pcdiff = ptarr[histbufferlen - n - 1] - ptarr[histbufferlen - n - 2];
				if(dir == 1) // trend increasing
				{
					if(pcdiff > 0.0)
					{
						pointsincremented ++ ;
					}
				}
				else if(dir == 0 ) // trend decreasing
				{
					if(pcdiff < 0.0)
					{
						pointsdecremented ++ ;
					}
				}
				else if(dir == 2) // two-sided trend
				{
					if(pcdiff < 0.0)
						pointsdecremented ++ ;
					else if (pcdiff > 0.0)
						pointsincremented ++ ;
				}
			}
			
			// check that the current point is not following opposite trend
			// possible problem in this case is that the Nth point is following
			// a different trend, but that knowledge isn't used in the alarm status,
			// only the (N-1) points following.
			if(controlRuleEnteringPointTest)
			{
				if(pointsincremented > pointsdecremented)
				{
					int index1 = 0 ;
					pcdiff = ptarr[histbufferlen - index1 - 1] - ptarr[histbufferlen - index1 - 2];
					if(pcdiff < 0)
						return false ;
				}
				else if (pointsincremented < pointsdecremented)
				{
					int index1 = 0 ;
					pcdiff = ptarr[histbufferlen - index1 - 1] - ptarr[histbufferlen - index1 - 2];
					if(pcdiff > 0)
						return false ;
				}
			}
			
			pointsviolateNsigma = Math.Max(pointsincremented , pointsdecremented) ;
			if(pointsviolateNsigma >= numberValuesForRuleViolation)
				alarmstate = true ;
			else
				alarmstate = false ;
			return alarmstate ;
		}

		///<summary>Processes the Template Nof Mx Sigma rule when there are both
		///upper and lower control limits. Condition must be within both limits.</summary>
		///<param name="index">Specifies the particular  number of values to test (after a establishment phase).
		///<param name="within">If true, values strictly between the two limits are counted.
		///If false, values outside the two limits are counted.
		///</param>
		public bool ProcessNofMWithinXSigmax(int index , bool within)
		{
			// Symmetric band from the mirrored limit up to the limit, both ends exclusive.
			// Example: centerline 10 and limit 11. within counts values strictly between 9 and 11,
			// outside counts values below 9 or above 11, and exactly 9 or 11 counts for neither.
			double alarmvalue = controlLimitValue ;
			double[] ptarr = calculatedValueSrc.CalculatedValues ;
			BoolArray ptvalidarr = calculatedValueSrc.ValidValueFlags ;
			double pointvalue = 0 ;
			bool alarmstate = false;
			int pointsviolateNsigma = 0 ;
			int histbufferlen = ptarr.Length ;
			double lowerlimit = 0;
			
			// if index < 0 then evaluate all the control values
			if( index >= 0)
				histbufferlen = index + 1 ;
			int calcnumtouse = CalcAdjNumToEvaluate(histbufferlen, index);
			for(int n = 0 ; n < calcnumtouse ; n ++)
			{
				int jj = histbufferlen - n - 1 ;
				alarmvalue = GetControlLimitValue(jj) ;
				if( ptvalidarr[jj])
				{
					pointvalue = ptarr[jj] ;
					lowerlimit = centerlineValue - (alarmvalue - centerlineValue) ;
					if(within)
					{
						if(pointvalue > lowerlimit && pointvalue < alarmvalue)
							pointsviolateNsigma ++ ;
					}
					else
					{
						if(pointvalue < lowerlimit || pointvalue > alarmvalue)
							pointsviolateNsigma ++ ;
					}
					if(EvalEnteringPoint(n , pointsviolateNsigma))
						return false ;
				}
			}
			
			// if enough points to meet run criteria, set alarm
			if(pointsviolateNsigma >= numberValuesForRuleViolation)
				alarmstate = true ;
			else
				alarmstate = false ;
			
			return alarmstate ;
		}
		
		///<summary>Processes the Template Nof Mx Within x-sigma rule.</summary>
		///<param name="index">Specifies the particular  number of values to test.
		///</param>
		public bool ProcessNofMWithinXSigma(int index , bool centerline)
		{
			// centerline true counts values strictly inside the band around the centerline. false
			// compares the spread of the window's values instead of their position.
			double alarmvalue = controlLimitValue ;
			double[] ptarr = calculatedValueSrc.CalculatedValues ;
			BoolArray ptvalidarr = calculatedValueSrc.ValidValueFlags ;
			double pointvalue = 0 ;
			bool alarmstate = false;
			int pointsviolateNsigma = 0 ;
			int histbufferlen = ptarr.Length ;
			double lowerlimit = 0;
			
			// if index < 0 then evaluate all the control values
			if( index >= 0)
				histbufferlen = index + 1 ;
			
			int calcnumtouse = CalcAdjNumToEvaluate(histbufferlen, index);
			if(centerline) // create a centerline, where the points are evaluated against a line  two-sigma wide
			{
				for(int n = 0 ; n < calcnumtouse ; n ++)
				{
					int jj = histbufferlen - n - 1 ;
					alarmvalue = GetControlLimitValue(jj) ;
					if( ptvalidarr[jj])
					{
						pointvalue = ptarr[jj] ;
						lowerlimit = centerlineValue - (alarmvalue - centerlineValue) ;
						// Same band as in ProcessNofMWithinXSigmax: centerline 10 and limit 11
						// count values strictly between 9 and 11.
						if(pointvalue > lowerlimit && pointvalue < alarmvalue)
							pointsviolateNsigma ++ ;
						if(EvalEnteringPoint(n , pointsviolateNsigma))
							return false ;
					}
				}
				
				// if enough points to meet run criteria, set alarm
				if(pointsviolateNsigma >= numberValuesForRuleViolation)
					alarmstate = true ;
				else
					alarmstate = false ;
			}
			else // compare one value against all the others, where the N points are all within two-sigmaNum, sigmamhat units between any two points.
			{
				// if numberValuesInCalculation == numberValuesForRuleViolation
				// the points must lie within two sigmaNum, sigmahat units from each other
				if(numberValuesInCalculation == numberValuesForRuleViolation)
				{
					// All-points case: alarm when max minus min of the valid values is below twice
					// the distance from the centerline to the limit. Example: centerline 10 and
					// limit 11 give a width of 2; values from 9.5 to 10.8 span 1.3, so the rule
					// alarms.
					double minpoint = 0, maxpoint = 0 ;
					// Replaced by the per-point width as soon as one valid point is read. The
					// stored sigma values only apply when no point in the window is valid.
					double limitlength = Math.Abs(2 * limitSigmaNum * limitSigma2);
					double limittest = 0 ;
					for(int n = 0 ; n < calcnumtouse ; n ++)
					{
						int jj = histbufferlen - n - 1 ;
						alarmvalue = GetControlLimitValue(jj) ;
						if( ptvalidarr[jj])
						{
							// Overwritten on every valid point, so the width used is that of the
							// oldest valid point in the window.
							limitlength = 2*Math.Abs(alarmvalue - centerlineValue);
							pointvalue = ptarr[jj] ;
							if(n == 0)
							{
								// first time thru, assign max and min
								minpoint = pointvalue ;
								maxpoint = pointvalue;
							}
							else
							{
								if(pointvalue < minpoint)
									minpoint = pointvalue ;
								if(pointvalue > maxpoint)
									maxpoint = pointvalue ;
							}
						}
					}
					limittest = Math.Abs(maxpoint - minpoint) ;
					if(limittest < limitlength)
						alarmstate = true ;
				}
				else // compare one value against all the others, where N-1 values must be with two-sigma of the other.
				{
					// Leave-one-out case: for each point, take the spread of the remaining ones,
					// and alarm if any spread is below one limit distance (not two). Example:
					// values 10, 10.2, 10.1 and 13 with a limit distance of 1; leaving out 13
					// gives a spread of 0.2, so the rule alarms.
					double minpoint = 0, maxpoint = 0 ;
					double limitlength = Math.Abs(limitSigmaNum * limitSigma2);
					double limittest = 0 ;
					for(int n = 0 ; n < calcnumtouse ; n ++)
					{
						for(int k = 0; k < calcnumtouse ; k++)
						{
							if(n == k) // don't the value you are comparing against
								continue ;
							int jj = histbufferlen - k - 1 ;
							if( ptvalidarr[jj])
							{
								pointvalue = ptarr[jj] ;
								alarmvalue = GetControlLimitValue(jj) ;
								limitlength = Math.Abs(alarmvalue - centerlineValue); // sigmahat
								// The first point included in each pass seeds min and max: index
								// 0, or index 1 when index 0 is the one left out.
								if( k == 0 || (n == 0 && k == 1))
								{
									// first time thru, assign max and min
									minpoint = pointvalue ;
									maxpoint = pointvalue;
								}
								else
								{
									if(pointvalue < minpoint)
										minpoint = pointvalue ;
									if(pointvalue > maxpoint)
										maxpoint = pointvalue ;
								}
							}
						}
						limittest = Math.Abs(maxpoint - minpoint) ;
						if(limittest < limitlength)
						{
							// bingo- rule has been violated
							alarmstate = true ;
							break ;
						}
					}
				}
			}
			return alarmstate ;
		}
		
		///<summary>Special case where range chart needs points on either side of centerline tested
		///in the case of one sigma limit  and sides of the centerline.
		///</summary>
		///<param name="centerline">true if testing one centerline values, false otherwise.
		///</param>
		private bool ProcessRange4AsSpecialCase(int index , bool centerline)
		{
			// Two-point test. It alarms when the newest point is above its limit and the previous
			// one below its mirrored limit. It also alarms when the newest is below the previous
			// point's mirrored limit and the previous is above its own limit. Example: centerline
			// 10 and limit 12 (mirror 8): 7.5 followed by 12.5 alarms.
			double[] ptarr = calculatedValueSrc.CalculatedValues ;
			int histbufferlen = ptarr.Length ;
			if( index >= 0)
				histbufferlen = index + 1 ;
			bool alarmstate = false ;
			double pointvalue , pointvalue2 ;
			double lowerlimit;
			// Needs at least two points and an index inside the array; otherwise no alarm.
			if(histbufferlen > 1 && histbufferlen <= ptarr.Length )
			{
				pointvalue = ptarr[histbufferlen - 1] ;
				pointvalue2 = ptarr[histbufferlen - 2] ;
				lowerlimit = GetControlLimitValue ( histbufferlen - 1 ) ;
				double lowerlimit2 = GetControlLimitValue ( histbufferlen - 2) ;
				double lowerrevlimit = centerlineValue - (lowerlimit - centerlineValue) ;
				double lowerrevlimit2 = centerlineValue - (lowerlimit2 - centerlineValue) ;
				if(  (( pointvalue  > lowerlimit  && pointvalue2 < lowerrevlimit)  ||
					(pointvalue < lowerrevlimit2  && pointvalue2 >  lowerlimit2)))
					alarmstate = true ;
			}
			return alarmstate ;
		}
		
		///<summary>Processes the Template Nof Mx rule to test for alternating points across or around a control limit</summary>
		///<param name="index">Specifies the particular  number of values to test (after a establishment phase).
		///<param name="centerline">Deternimes if limit is a centerline or not</param>
		///</param>
		public bool ProcessNofMAlternating(int index , bool centerline )
		{
			// ProcessSPCRuleTemplate passes centerline true for template 10 and false for template
			// 11.
			double[] ptarr = calculatedValueSrc.CalculatedValues ;
			BoolArray ptvalidarr = calculatedValueSrc.ValidValueFlags ;
			double pointvalue = 0 ;
			double alarmvalue = 0 ;
			bool alarmstate = false;
			int pointsviolateNsigma = 0 ;
			int histbufferlen = ptarr.Length ;
			double pointdiff = 0 ;
			double pointdiff2 = 0 ;
			double lowerrevlimit = 0;
			
			// if index < 0 then evaluate all the control values
			if( index >= 0)
				histbufferlen = index + 1 ;
			int calcnumtouse = CalcAdjNumToEvaluate(histbufferlen, index);
			double limitlength = Math.Abs(limitSigmaNum * limitSigma2) ;
			// A 1 of 1 centerline rule only looks at the newest two points, so it is handled by
			// ProcessRange4AsSpecialCase.
			if(centerline && numberValuesInCalculation == 1 && numberValuesForRuleViolation == 1)
				return ProcessRange4AsSpecialCase(index , centerline);
			for(int n = 0 ; n < calcnumtouse ; n ++)
			{
				int jj = histbufferlen - n - 1 ;
				if( ptvalidarr[jj])
				{
					pointvalue = ptarr[jj] ;
					alarmvalue = GetControlLimitValue(jj) ;
					limitlength = Math.Abs(alarmvalue - centerlineValue);
					lowerrevlimit = centerlineValue - limitlength;
					if(!centerline)
					{
						// The newest step only sets the reference direction and counts as 1.
						if(n == 0)
						{
							pointdiff = ptarr[histbufferlen - n - 1] - ptarr[histbufferlen - n - 2];
							pointsviolateNsigma ++ ;
							continue ;
						}
						pointdiff2 = ptarr[histbufferlen - n - 1] - ptarr[histbufferlen - n - 2];
						// Only a reversal updates the reference, so steps in the same direction
						// are skipped rather than ending the run. The count is the number of
						// alternations in the window. Example: values 1, 3, 2, 4, 3 (newest last)
						// give steps +2, -1, +2, -1 and a count of 4.
						if(((pointdiff > 0) && (pointdiff2 < 0)) || (pointdiff <  0 && pointdiff2 > 0))
						{
							pointdiff = pointdiff2 ;
							pointsviolateNsigma ++ ;
						}
					}
					else
					{
						// In centerline mode a step counts only when it crosses from above
						// controlLimitValue to below the mirrored limit, or back. The first such
						// crossing seeds the direction.
						if(pointsviolateNsigma == 0) // 2nd time in
						{
							// test slightly different for initial centerline points
							if(( ptarr[histbufferlen - n - 1] > controlLimitValue &&
								ptarr[histbufferlen - n - 2] < lowerrevlimit) ||
								(ptarr[histbufferlen - n - 1] < lowerrevlimit &&
								ptarr[histbufferlen - n - 2] > controlLimitValue))
							{
								pointdiff = ptarr[histbufferlen - n - 1] - ptarr[histbufferlen - n - 2];
								pointsviolateNsigma ++ ;
								continue ;
							}
						}
						pointdiff2 = ptarr[histbufferlen - n - 1] - ptarr[histbufferlen - n - 2];
						if(((pointdiff > 0) && (pointdiff2 < 0)) || (pointdiff <  0 && pointdiff2 > 0))
						{
							if(( ptarr[histbufferlen - n - 1] > controlLimitValue &&
								ptarr[histbufferlen - n - 2] < lowerrevlimit) ||
								(ptarr[histbufferlen - n - 1] < lowerrevlimit &&
								ptarr[histbufferlen - n - 2] > controlLimitValue))
							{
								pointdiff = pointdiff2 ;
								pointsviolateNsigma ++ ;
							}
						}
					}
					// Shifted by one because the newest step only seeds the direction. In the
					// non-centerline mode the check fires when the second-newest step is not a
					// reversal.
					if(EvalEnteringPoint(n - 1 , pointsviolateNsigma -1 ))
						return false ;
				}
			}
			
			// if enough points to meet run criteria, set alarm
			if(pointsviolateNsigma >= numberValuesForRuleViolation)
				alarmstate = true ;
			else
				alarmstate = false ;
			return alarmstate ;
		}
		
		
		///<summary>Determines whether a control limit is a  six sigma rule where a value is being compared to 2 other value points simultaneously. </summary>
		///<returns>True or false if a control limit is a  six sigma rule where a value is being compared to 2 other value points simultaneously.</returns>
		
		public bool HasPhantomControlLimit()
		{
			// True for WECOANDSUPP and NELSON rules 10 and 12, for JURAN rule 11, and for any
			// record on template 4, 8 or 9, whatever its rule set.
			bool retvalue = false ;
			int ruleset = controlRuleSet ;
			int rulenum = controlRuleNum ;
			int template = spcRuleTemplate;
			if(((ruleset == SPCControlLimitRecord.WECOANDSUPP_RULES) ||
				(ruleset == SPCControlLimitRecord.NELSON_RULES)) &&
				rulenum == 12)
			{
				retvalue = true ;
			}
			else
				if(((ruleset == SPCControlLimitRecord.WECOANDSUPP_RULES) ||
				(ruleset == SPCControlLimitRecord.NELSON_RULES)) &&
				rulenum == 10)
			{
				retvalue = true ;
			}
			else
				if((ruleset == SPCControlLimitRecord.JURAN_RULES) &&
				rulenum == 11)
			{
				retvalue = true ;
			}
			else if(template == SPCControlLimitRecord.SPC_RULE_TEMPLATE4 ||
				template ==  SPCControlLimitRecord.SPC_RULE_TEMPLATE8 ||
				template ==  SPCControlLimitRecord.SPC_RULE_TEMPLATE9)
			{
				retvalue = true ;
			}
			return retvalue ;
		}
		///<summary>Select the method for checking different limit rule types.
		///</summary>
		///<param name="index">number of values to test (working back from last value). If index < 0 then the complete list
		///of values is tested.
		///</param>
		public bool ProcessSPCRuleTemplate(int template , int index )
		{
			// Templates 0, 12, 13, 14 and any unknown number never alarm here. Templates 1 and 2
			// share the one-sided test, whose direction is controlLimitType.
			bool retval = false ;
			switch (template)
			{
				case(SPC_RULE_TEMPLATE0):
					// this is tested elsewhere...
					retval = false ;
					break;
				case(SPC_RULE_TEMPLATE1):
					retval = ProcessNofMXSigma(index) ;
					break;
				case(SPC_RULE_TEMPLATE2):
					retval = ProcessNofMXSigma(index) ;
					break;
				case(SPC_RULE_TEMPLATE3):
					// true counts each side separately; template 4 below counts both sides
					// together.
					retval = ProcessNofMXSigmaTwoSided(index , true) ;
					break;
				case(SPC_RULE_TEMPLATE4):
					// a woven limit for the 6-sigma rules(12 and 13)
					retval = ProcessNofMXSigmaTwoSided(index , false) ;
					break;
				case(SPC_RULE_TEMPLATE5):
					retval = ProcessNofMTrending(index , 0) ;
					break;
				case(SPC_RULE_TEMPLATE6):
					retval = ProcessNofMTrending(index , 1) ;
					break;
				case(SPC_RULE_TEMPLATE7):
					retval = ProcessNofMTrending(index , 2) ;
					break;
				case(SPC_RULE_TEMPLATE8):
					retval = ProcessNofMWithinXSigma(index , true) ;
					break;
				case(SPC_RULE_TEMPLATE9):
					retval = ProcessNofMWithinXSigma(index , false) ;
					break;
				case(SPC_RULE_TEMPLATE10):
					retval = ProcessNofMAlternating(index , true) ;
					break;
				case(SPC_RULE_TEMPLATE11):
					retval = ProcessNofMAlternating(index , false) ;
					break;
				case(SPC_RULE_TEMPLATE12):
					break;
				case(SPC_RULE_TEMPLATE13):
					break;
			}
			return retval ;
		}
		
		
		///<summary>Determines if the process value satisfies a Western Electric (WE) alarm rule</summary>
		public bool WEControlRuleCheck()
		{
			return ProcessSPCRuleTemplate(spcRuleTemplate , -1);
		}
		
		///<summary>Determines if the process value satisfies a Western Electric (WE) alarm rule</summary>
		///<param name="index">number of values to test (working back from last value). If index < 0 then the complete list
		///of values is tested.
		///</param>
		public bool WEControlRuleCheck(int index )
		{
			return ProcessSPCRuleTemplate(spcRuleTemplate , index);
		}
		
		///<summary>Determines if the process value satisfies a SPC  alarm rule</summary>
		public bool ControlRuleCheck()
		{
			return ProcessSPCRuleTemplate(spcRuleTemplate , -1);
		}
		
		///<summary>Determines if the process value satisfies a SPC  alarm rule.
		///</summary>
		///<param name="index">number of values to test (working back from last value). If index < 0 then the complete list
		///of values is tested.
		///</param>
		public bool ControlRuleCheck(int index )
		{
			return ProcessSPCRuleTemplate(spcRuleTemplate , index);
		}
		
		///<summary>Perform check alarm on control limit, returns bool value based on whether the alarm was cleared or set.
		///  If the parameter alarm is disbled, the method returns  true.  Value of alarmstate is set to value returned.
		///</summary>
		///<returns></returns>
		
		public bool CheckAlarm()
		{
			bool retvalue = false ;
			// Returns false without testing when the source's current value is not valid. This
			// overload does not update alarmState.
			if(calculatedValueSrc.IsValueValid())
				retvalue = CheckAlarm(calculatedValueSrc.CalculatedValue) ;
			return retvalue;
		}
		
		///<summary> Sets the current and previous alarm states to be the same
		///<param name="state">The state of the alarm. </param>
		///</summary>
		
		public void FinalizeAlarmState(bool state)
		{
			// Equal states mean the next indexed CheckAlarm starts with no pending transition.
			alarmState = state ;
			prevAlarmState = alarmState ;
		}
		
		/// <summary>
		/// Only template 0, or template 1 or 2 with a one-value window, takes the simple path, and
		/// only while alarmRule is below 3. Everything else reads the history. Example: BASIC rule
		/// 2 (template 2, 1 of 1) is simple; WECO rule 3 (2 of 3) reads the history.
		/// </summary>
		internal bool ComplexRuleTest()
		{
			bool retval = false ;
			if ( !(alarmRule < 3 && spcRuleTemplate < 3) || ( spcRuleTemplate > 0 && numberValuesInCalculation > 1))
			{
				retval = true ;
			}
			return retval ;
		}

		///<summary>Perform check alarm on a process value to verify that it does not
		///violate the alarm setting, returns bool value based on whether the process value caused
		///an alarm limit violation. If the parameter alarm is disbled, the method returns  true.
		///Value of alarmstate is set to value returned.
		///<param name="newvalue">The new process value. </param>
		///</summary>
		///<returns></returns>
		public bool CheckAlarm(double newvalue)
		{
			bool alarmstate = false;
			// A value rejected by BGoodValue, or a disabled alarm, returns false.
			if(!ChartSupport.BGoodValue(newvalue) || !alarmEnable)
				return alarmstate ;
			// For history-based rules newvalue only gates the call; the values tested come from
			// calculatedValueSrc.
			if ( ComplexRuleTest())
				alarmstate = ControlRuleCheck() ;
			else
			{
				// This overload leaves alarmState and prevAlarmState unchanged; the overloads
				// taking an index store the result.
				alarmstate = SimpleLimitTest(newvalue, controlLimitValue , controlLimitType);
			}
			return alarmstate;
		}
		///<summary>Perform check alarm on a process value to verify that it does not
		///violate the alarm setting, returns bool value based on whether the process value caused
		///an alarm limit violation. If the parameter alarm is disbled, the method returns  true.
		///Value of alarmstate is set to value returned.
		///<param name="newvalue">The new process value. </param>
		///<param name="index">number of values to test (working back from last value). If index < 0 then the complete list
		///of values is tested.
		///</param>
		///</summary>
		///<returns></returns>
		public bool CheckAlarm(double newvalue , int index)
		{
			bool alarmstate = false;
			if(!ChartSupport.BGoodValue(newvalue) || !alarmEnable)
				return alarmstate ;
			if ( ComplexRuleTest())
				alarmstate = ControlRuleCheck(index) ;
			else
				alarmstate = CheckAlarm(newvalue);
			// prevAlarmState must be saved before alarmState is overwritten, so callers can detect
			// the transition.
			prevAlarmState = alarmState ;
			alarmState = alarmstate;
			return alarmstate;
		}
		///<summary>Perform check alarm on a process value to verify that it does not
		///violate the alarm setting, returns bool value based on whether the process value caused
		///an alarm limit violation. If the parameter alarm is disbled, the method returns  true.
		///Value of alarmstate is set to value returned.
		///<param name="newvalue">The new process value. </param>
		///<param name="index">number of values to test (working back from last value). If index < 0 then the complete list
		///of values is tested.
		///<param name="usecalculatedvalue">Determines if either the  custom calculatedValueSrc is assigned to this limt or that
		/// the SPCControlChartRecord.CalculatedValues are applied.
		///</param>
		///</param>
		///</summary>
		///<returns></returns>
		public bool CheckAlarm(double newvalue , int index ,   bool useCalculatedValue)
		{
			bool alarmstate = false;
			if(!ChartSupport.BGoodValue(newvalue) || !alarmEnable)
				return alarmstate ;
			if ( ComplexRuleTest())
				alarmstate = ControlRuleCheck(index) ;
			else
			{
				// newvalue is replaced only after the good-value check on the original; the nested
				// CheckAlarm checks the replacement again.
				if(useCalculatedValue && calculatedValueSrc != null)
					newvalue = index < 0 ? calculatedValueSrc.CalculatedValue : (calculatedValueSrc.CalculatedValues)[index];
				alarmstate = CheckAlarm(newvalue);
			}
			prevAlarmState = alarmState ;
			alarmState = alarmstate;
			return alarmstate;
		}
		
		///<summary> Sets and gets the message that appears in the alarm status window when a violation in Alarm status occurs.
		///</summary>
		public String AlarmMessage
		{
			set
			{
				alarmMessage = value ;
			}
			get
			{
				return alarmMessage ;
			}
		}
		///<summary> Sets and gets the message that names the limit, and identifies the limit in the legend.
		///</summary>
		public String ControlLimitText
		{
			set
			{
				this.controlLimitText = value ;
			}
			get
			{
				return controlLimitText ;
			}
		}
		///<summary>Get the alarm status. Like  <see cref="CheckAlarm(double)"/>, except that it does not change the current alarm
		///state in the data structure, and returns the value from checking if an alarm occured. Returns false if  <see cref="AlarmEnable"/>  is false.
		///<param name="newvalue">value to check against alarm limit</param>
		///</summary>
		public bool GetAlarm(double newvalue)
		{
			bool alarmstate = false;
			// Gives the same result as CheckAlarm(double), which also leaves the stored state
			// unchanged.
			if(alarmEnable == true)
				alarmstate = CheckAlarm(newvalue) ;
			return alarmstate ;
		}
		
		///<summary>Sets the control limit value and appends the new value in the controlLimitValues array. The controlLimitValue
		///represents the current valid value of the control limit while the controlLimitValues record the values of the control limit at
		///each new data point. This array of values is itself returned and stored in a
		///<br/>SPCControlPlotObjectData.controlLimitValues[ ], when the plot is initialized. The values are used in drawing the control limit as a step
		///function (versus a constant value over the complete axis).
		///<param name="value">The  value to add to the controlLimitValues array .
		///</param>
		///</summary>
		public void SetControlLimitValueAndHistory(double value)
		{
			// One history entry per data point keeps controlLimitValues aligned with the
			// calculated-value index that GetControlLimitValue is read with.
			controlLimitValue = value ;
			controlLimitValues.Add(controlLimitValue) ;
		}
		///<summary>Sets the control limit value only. The controlLimitValue represents the current valid value of the control limit
		///while the controlLimitValues record the values of the control limit at each new data point.  Does not append
		///the new values to the array .
		///<param name="value">The  value to set to the controlLimitValue.
		///</param>
		///</summary>
		public void SetControlLimitValue(double value)
		{
			controlLimitValue = value ;
		}
		///<summary>Gets an indexed value controlLimitValues array holding the values of the control limit at each new data point.
		///<param name="index">function (versus a constant value over the complete axis).
		///</param>
		///</summary>
		public double GetControlLimitHistoryValue(int index)
		{
			// index must lie inside the history; GetControlLimitValue is the variant that falls
			// back to the current value.
			return (controlLimitValues)[index] ;
		}
		///<summary>Sets an indexed  value in the controlLimitValues array  recording the values of the control limit at each new data point.
		///<param name="index">function (versus a constant value over the complete axis).
		///</param>
		///<param name="value">The value to appear in the indexed location of the array.
		///</param>
		///</summary>
		public void SetControlLimitHistoryValue(int index , double value)
		{
			this.controlLimitValues[index] = value ;
		}
		/// <summary>Sets the controlLimitValue representing the current valid value of the control limit and adds the value to the array
		/// controlLimitValues which records the values of the control limit at each new data point.  The values are used in drawing the control limit as a step
		/// function (versus a constant value over the complete axis).
		/// 
		/// aka SetControlLimitValueAndHistory
		///</summary>
		public void AddControlLimitHistoryValue(double value)
		{
			// Same effect as SetControlLimitValueAndHistory.
			controlLimitValue = value ;
			controlLimitValues.Add(controlLimitValue) ;
		}
		///<summary>Sets and Gets the control limit type which determines how the limit will be tested in the alarm decisions
		///and the way it is drawn.
		///<br/>SPC_GREATERTHAN_LIMIT =  2
		///<br/>SPC_LOWERTHAN_LIMIT  = 1
		///<br/>SPC_NOTA_LIMIT       = 0 // target line
		///<br/>SPC_SPECIAL_LIMIT    = 3
		///<br/>SPC_BEYOND_LIMIT     = 4
		///<br/>SPC_TRENDING_LIMIT   = 5
		///<br/>SPC_STRATIFICATION_LIMIT = 6
		/// <br/>SPC_OSCILLATION_LIMIT  = 7
		/// </summary>
		public int ControlLimitType
		{
			set
			{
				controlLimitType = value ;
			}
			get
			{
				return controlLimitType ;
			}
		}
		///<summary>Sets and Gets the control limit value.
		///This controlLimitValue variable holds the current limit value.  The system will automatically update this value
		/// when it has been calculated by the system using chart setup parameters  (i.e. if SPCControlChartData.calculateLimits = true). If setting control limits themselve,
		///  the setting of SPCControlChartData.calculateLimits=false will prevent the control limits from being overwritten.
		///</summary>
		public double ControlLimitValue
		{
			set
			{
				controlLimitValue = value ;
			}
			get
			{
				return controlLimitValue; 
			}
		}
		///<summary>
		/// Sets the -sigma of the 1 sigma limit, used in drawing the location of the control limit, and the violation legend string.
		///</summary>
		///<param name="sigma">input sigma value</param>
		public void SetLimitSigma(double sigma)
		{
			// limitSigma2 is left unchanged.
			limitSigma = limitSigmaNum = sigma ;
		}
		///<summary>Sets and Gets the -sigma of the 1 sigma limit, used in drawing the location of the control limit, and the violation legend string.
		///<param name="sigma">input sigma value</param>
		///</summary>
		public double LimitSigma
		{
			set
			{
				limitSigmaNum = limitSigma = value ;
			}
			get
			{
				return limitSigma; 
			}
		}
		///<summary>Sets and Gets the internal value to be used in the custom six sigma control limit rules.
		///Not really used elsewhere.
		///<param name="sigma">input sigma value</param>
		///</summary>
		public void SetLimitSigma2(double sigma)
		{
			limitSigma2 = sigma ;
		}
		///<summary>Sets and Gets the internal value to be used in the custom six sigma control limit rules.
		///Not really used elsewhere.
		///<param name="sigma">input sigma value</param>
		///</summary>
		public double LimitSigma2
		{
			set
			{
				limitSigma2 = value ;
			}
			get
			{
				return limitSigma2; 
			}
		}
		///<summary>Sets the the number of sigma's that the control limit represents, used in the
		///violation message for control limit violations.
		///<param name="sigma">input number of sigma's that the limit represents.</param>
		///</summary>
		public void SetLimitSigmaNum(double sigma)
		{
			limitSigmaNum = sigma ;
		}
		///<summary>Sets and Gets the the number of sigma's that the control limit represents, used in the
		///violation message for control limit violations.
		///<param name="sigma">input number of sigma's that the limit represents.</param>
		///</summary>
		public double LimitSigmaNum
		{
			set
			{
				limitSigmaNum = value;
			}
			get
			{
				return limitSigmaNum; 
			}
		}
		///<summary> Sets and Gets the values representing the control limit for all the points in the  process
		///control chart record.
		///</summary>
		public double[] ControlLimitValues
		{
			set
			{
				// Only existing history positions are overwritten. Extra input values are dropped,
				// and a shorter input leaves the tail unchanged.
				for(int i = 0 ; i < value.Length ; i++)
				{
					if (i < controlLimitValues.Length)
						controlLimitValues[i] = value[i];
				}
			}
			get
			{
				return controlLimitValues.GetElements() ;
			}
		}
		///<summary>Sets and Gets the value of the current &quot;gray-zone&quot; for the alarm condition in which
		///no alarm is configured to happen.
		///</summary>
		public double HysteresisValue
		{
			set
			{
				hysteresisValue = value ;
			}
			get
			{
				return hysteresisValue ;
			}
		}
		///<summary>Sets the default value of the color for three default control limit violation
		///<br/>	public static Color defaultHighAlarmColor[
		///<br/>	and public static Color defaultLowAlarmColor[
		///<br/>	and public static Color defaultTargetColor. 
		///</summary>
		public System.Drawing.Color SymbolColor
		{
			set
			{
				symbolColor = value ;
			}
			get
			{
				return symbolColor ;
			}
		}
		///<summary>Sets and Gets the source SPCControlChart data holds limit records.
		///</summary>
		public SPCControlChartData SPCProcessVar
		{
			set
			{
				spcDataVar = value ;
			}
			get
			{
				return spcDataVar;
			}
		}
		///<summary>Sets and Gets pointer to the overlay container holding the chart for which SPCControlChartData.spcChartObjects
		///is a pointer to.
		///</summary>
		public SPCChartObjects SPCChartObject
		{
			set
			{
				spcChartObject = value ;
			}
			get
			{
				return spcChartObject;
			}
		}
		///<summary>Get the plotobject data structure containing the points that will be plotted for this chart, including all the control limits.
		///</summary>
		public SPCControlPlotObjectData SPCPlotObjectData
		{
			set
			{
				spcPlotObjectData = value;
			}
			get
			{
				return spcPlotObjectData ;
			}
		}
		///<summary>Sets and Gets the index of this limit in the SPCControlPlotObjectData.controlLimitValues array of limit records.
		///</summary>
		public int SPCControlLimitIndex
		{
			set
			{
				spcControlLimitIndex = value ;
			}
			get
			{
				return spcControlLimitIndex ;
			}
		}
		
		
		///<summary>Sets the color of the text drawn in the alarm status of the chart and in the legend.
		///</summary>
		public Color TextColor
		{
			set
			{
				textColor = value;
			}
			get
			{
				return textColor;
			}
		}
		///<summary>Sets whether the limit alarm is enabled or not, flag used in rule testing.
		///</summary>
		public bool AlarmEnable
		{
			set
			{
				alarmEnable = value ;
			}
			// getter
			get
			{
				return alarmEnable;
			}
		}
		///<summary>Sets whether the limit alarm is visible or not.
		///</summary>
		public bool AlarmDisplay
		{
			set
			{
				alarmDisplay = value ;
			}
			// getter
			get
			{
				return alarmDisplay;
			}
		}
		///<summary>Gets the alarm status of the limit.
		///</summary>
		public bool AlarmState
		{
			get
			{
				return alarmState ;
			}
		}
		///<summary> Gets the previous alarm status.
		///</summary>
		
		public bool PrevAlarmState
		{
			get
			{
				return prevAlarmState ;
			}
		}
		///<summary>Sets  the  calculated value that will be used in the alarmtest.  If the property is null,
		///then the SPCControlChartData.calculatedValues[0].
		///</summary>
		public SPCCalculatedValueRecord CalculatedValueSrc
		{
			set
			{
				calculatedValueSrc = value;
			}
			get
			{
				return calculatedValueSrc;
			}
		}
		/// <summary>
		/// Indexes the WE constant arrays (0 to 8) without clamping. Template, rule set and sigma
		/// stay as they were.
		/// </summary>
		internal void SetRuleParameters(int alarmrule)
		{
			// set up some constants
			numberValuesInCalculation = weNumberValuesInCalculationConstants[alarmrule];
			numberValuesForRuleViolation =  weNumberValuesForRuleViolationConstants[alarmrule];
		}
		internal void AssignLimitPropertiesBasedOnTemplate(int template)
		{
			switch(template)
			{
				// Templates not listed, such as 14, change nothing. A target line clears the
				// status text but keeps the symbol colour.
				case(SPC_RULE_TEMPLATE0):
					controlLimitType = SPC_NOTA_LIMIT;
					alarmStatusRowString = "";
					break;
				case(SPC_RULE_TEMPLATE1):
					controlLimitType = SPC_LOWERTHAN_LIMIT;
					alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.lowAlarmStatus);
					symbolColor = defaultLowAlarmColor ;
					break;
				case(SPC_RULE_TEMPLATE2):
					controlLimitType = SPC_GREATERTHAN_LIMIT ;
					alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.highAlarmStatus);
					symbolColor = defaultHighAlarmColor ;
					break;
				case(SPC_RULE_TEMPLATE3):
					// Template 3 keeps the previous status text and colour. Its two-sided test
					// sets its own comparison direction, so controlLimitType is not used for
					// testing.
					controlLimitType = SPC_NOTA_LIMIT;
					break;
				case(SPC_RULE_TEMPLATE4):
					controlLimitType = SPC_BEYOND_LIMIT;
					alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.beyondAlarmStatus);
					symbolColor = defaultHighAlarmColor ;
					break;
				case(SPC_RULE_TEMPLATE5):
					controlLimitType = SPC_TRENDING_LIMIT;
					alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.trendingAlarmStatus);
					symbolColor = defaultTrendingColor;
					break;
				case(SPC_RULE_TEMPLATE6):
					controlLimitType = SPC_TRENDING_LIMIT;
					alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.trendingAlarmStatus);
					symbolColor = defaultTrendingColor;
					break;
				case(SPC_RULE_TEMPLATE7):
					controlLimitType = SPC_TRENDING_LIMIT;
					alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.trendingAlarmStatus);
					symbolColor = defaultTrendingColor;
					break;
				case(SPC_RULE_TEMPLATE8):
					controlLimitType = SPC_STRATIFICATION_LIMIT;
					alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.stratificationAlarmStatus);
					symbolColor = defaultStratificationColor ;
					break;
				case(SPC_RULE_TEMPLATE9):
					controlLimitType = SPC_STRATIFICATION_LIMIT;
					alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.stratificationAlarmStatus);
					symbolColor = defaultStratificationColor ;
					break;
				case(SPC_RULE_TEMPLATE10):
					controlLimitType = SPC_OSCILLATION_LIMIT;
					alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.oscillationAlarmStatus);
					symbolColor = defaultAlternatingColor ;
					break;
				case(SPC_RULE_TEMPLATE11):
					controlLimitType = SPC_OSCILLATION_LIMIT;
					alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.oscillationAlarmStatus);
					symbolColor = defaultAlternatingColor ;
					break;
				case(SPC_RULE_TEMPLATE12):
					controlLimitType = SPC_GREATERTHAN_LIMIT;
					alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.highAlarmStatus);
					symbolColor = defaultHighAlarmColor ;
					break;
				case(SPC_RULE_TEMPLATE13):
					controlLimitType = SPC_LOWERTHAN_LIMIT;
					alarmStatusRowString = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.lowAlarmStatus);
					symbolColor = defaultLowAlarmColor ;
					break;
			}
		}
		internal static int[,] GetControlRuleArray( int controlruleset)
		{
			// Unknown rule-set numbers fall back to the WECO table. The arrays returned are the
			// shared statics, not copies.
			int[,] controlrulearray = wecoRuleCalculationConstants;
			switch(controlruleset)
			{
				case(BASIC_RULES):
					controlrulearray = basicSPCRuleCalculationConstants;
					break;
				case(WECO_RULES):
					controlrulearray = wecoRuleCalculationConstants;
					break;
				case(WECOANDSUPP_RULES):
					controlrulearray = wecowSupRuleCalculationConstants;
					break;
				case(NELSON_RULES):
					controlrulearray = nelsonRuleCalculationConstants;
					break;
				case(AIAG_RULES):
					controlrulearray = aiagRuleCalculationConstants;
					break;
				case(JURAN_RULES):
					controlrulearray = juranRuleCalculationConstants;
					break;
				case(HUGHES_RULES):
					controlrulearray = hughesRuleCalculationConstants;
					break;
				case(GITLOW_RULES):
					controlrulearray = gitlowRuleCalculationConstants;
					break;
				case(DUNCAN_RULES):
					controlrulearray = duncanRuleCalculationConstants;
					break;
				case(WESTGARD_RULES):
					controlrulearray = westgardRuleCalculationConstants;
					break;
					
			}
			return controlrulearray ;
		}
		///<summary> Sets the values for the "m-of-n" rule numbers in the alarm message string and enumerations of how many
		///previous points require testing in a control rule. The second parameter selects the underlying limit templates.
		/// </summary>
		///<param name="ruleset">sets the rule parameters to one of the RULE_SETS above.
		///</param>
		///<param name="rulenum"> selects the rule template in the above RULE_SETS to be used.
		///</param>
		internal void SetRuleParameters(int ruleset, int rulenum)
		{
			// limit check
			ruleset = ChartSupport.ClampInt(ruleset , 0 , 9) ;
			// ClampInt bounds the rule set to 0 to 9 and the rule number to the rows of the chosen
			// table. Example: rule 5 in BASIC_RULES, which has three rows, becomes 2.
			controlRuleSet = ruleset;
			int[,] controlrulearray = GetControlRuleArray(controlRuleSet);
			rulenum = ChartSupport.ClampInt(rulenum, 0, controlrulearray.GetLength(0) - 1) ;
			controlRuleNum = rulenum;
			// alarmRule mirrors the row number, which ComplexRuleTest compares against 3.
			alarmRule = controlRuleNum; // use defined constants
			
			// These overwrite any counts set by SetCustomRuleParameters.
			numberValuesInCalculation = controlrulearray[controlRuleNum,3];
			numberValuesForRuleViolation =  controlrulearray[controlRuleNum,2];
			spcRuleTemplate = controlrulearray[controlRuleNum,1];
			// Also overwrites a sigma set earlier; call SetLimitSigma after this to keep a custom
			// value.
			limitSigma = limitSigmaNum = controlrulearray[controlRuleNum,4];
			AssignLimitPropertiesBasedOnTemplate(spcRuleTemplate) ;
			// Trend and alternating templates compare neighbouring values, not a sigma limit. The
			// flag is only cleared here, never set back to true.
			if((spcRuleTemplate == SPC_RULE_TEMPLATE5) ||
				(spcRuleTemplate == SPC_RULE_TEMPLATE6) ||
				(spcRuleTemplate == SPC_RULE_TEMPLATE7) ||
				(spcRuleTemplate == SPC_RULE_TEMPLATE10) ||
				(spcRuleTemplate == SPC_RULE_TEMPLATE11))
				sigmaBasedLimit = false ;
		}
		/// <summary> Allows the setting of one value for the number of control points to evaluate test. The integer values
		///are the defined rule numbers)
		/// </summary>
		///<param name="rule">one of the standard WECO, SPC Template rule sets (RULE_TEMPLATE's) defined
		///above.</param>
		///
		public void SetCustomRuleParameters(int valuesincalc, int numvaluesforruleviolation)
		{
			// Not validated. A violation count above the window can never be reached by the
			// count-based tests, and 0 makes them alarm on every call. Template and rule numbers
			// are left as they are.
			numberValuesInCalculation = valuesincalc;
			numberValuesForRuleViolation = numvaluesforruleviolation;
		}
		// selects one or set of rules
		///<summary>Sets and Gets the control alarm rule, where the rule numbers are the defined rule constants
		///SPC_RULE_CONSTANT (e.g., WE_1 ...  WE_8.</summary>
		public int AlarmRule
		{
			set
			{
				// Reruns SetRuleParameters, so template, counts, sigma, limit type and colour all
				// follow the new row.
				SetRuleParameters(controlRuleSet , value);
			}
			get
			{
				return alarmRule;
			}
		}
		///<summary>Sets and Gets a flag to determine if the values for testing control limit
		///depend on a centerline value.</summary>
		public bool IsSigmaBasedLimit
		{
			set
			{
				sigmaBasedLimit = value;
			}
			get
			{
				return sigmaBasedLimit ;
			}
		}
		///<summary>Sets and Gets the set of defined rule tests. Possible Values
		///<br/>BASIC_RULES
		///<br/>WECO_RULES
		///<br/>WECOANDSUPP_RULES
		///<br/>WESTGARD_RULES
		///<br/>NELSON_RULES
		///<br/>AIAG_RULES
		///<br/>JURAN_RULES
		///<br/>HUGHES_RULES
		///<br/>GITLOW_RULES
		///<br/>DUNCAN_RULES
		///<br/>WESTGARD_RULES</summary>
		public int ControlRuleSet
		{
			set
			{
				// The rule number is kept and re-clamped to the rows of the new set.
				SetRuleParameters(value , controlRuleNum);
			}
			get
			{
				return controlRuleSet ;
			}
		}
		///<summary>Sets and Gets the rule number of the rule within a rule set to be tested.
		///Possible values are 
		///<list type="bullet">
		/// <item>SPC_RULE_TEMPLATE0
		///   <description>// Centerline values, no violation tests for any points, only for setting centerline.
		///         </description></item>
		///<item>SPC_RULE_TEMPLATE1
		/// <description>
		///<code> N readings in a row (or consecutive) 1-sigmaNum limit is violated, alarm on.  
		///            L1 = CL + sigmaNum*(sigmahat); L2 = CL - sigmaNum*(sigmahat);   </code>
		///		where sigmahat = RBAR/d2   and RBAR/d2 are the standard control chart terms, sigmaNum is the limitSigmaNum value,
		///		and should have a negative value. 
		///		</description></item>
		/// <item>SPC_RULE_TEMPLATE2
		///   <description> //  if n out of N readings in a row are out of 
		/// absolute alarm limit </description></item>
		/// <item>SPC_RULE_TEMPLATE3
		///   <description> //  Two-Sided limit check
		///         </description></item>
		///<item>SPC_RULE_TEMPLATE4
		///   <description> // Two-Sided woven limit check
		///         </description></item>
		///<item>SPC_RULE_TEMPLATE5
		///   <description> // Decreasing trend test
		///         </description></item>
		///<item>SPC_RULE_TEMPLATE6
		///   <description> // Increasing trend test
		///         </description></item>
		///<item>SPC_RULE_TEMPLATE7
		///   <description> // Generic trend test - either increasing or decreasing trend
		///         </description></item>
		///<item>SPC_RULE_TEMPLATE8
		///   <description> // Tests that the values fall within limits 
		///         </description></item>
		///<item>SPC_RULE_TEMPLATE9
		///   <description> // Tests that the values fall within limits accept 1 out of N points
		/// can be outside the limit
		///         </description></item>
		///<item>SPC_RULE_TEMPLATE10
		///   <description> // check for alternating points within a rule
		///         </description></item>
		///<item>SPC_RULE_TEMPLATE11
		///   <description> // check for alternating points within a rule - missing the centerline or target helps implement
		/// "Rule #8 one sigma region- hugging the centerline" test. the standard WE rule requires that the 
		/// values are up down or across the centerline. For the WE rule, the numberofMvalues is 
		/// 8, but there will only be 7 values to test.
		///         </description></item>
		///<item>SPC_RULE_TEMPLATE12
		///   <description> // CUSTOM - SL:  Custom SPC rule from Six Sigma applications including template10 test, same as HUGHES_RULE16 <br/>See <a href="SPCControlLimitRecord.html#clww">ControlLimitWhereware</a> for testing.
		///         </description></item>
		///<item>SPC_RULE_TEMPLATE13
		///   <description> // CUSTOM - SL:  Custom SPC rule from Six Sigma applications but uses tests 3 & 4<br/>See <a href="SPCControlLimitRecord.html#clww">ControlLimitWhereware</a> for testing.
		///         </description></item>
		///</list>
		///</summary>
		public int ControlRuleNum
		{
			set
			{
				SetRuleParameters(controlRuleSet , value);
			}
			get
			{
				return controlRuleNum ;
			}
		}
		
		///<summary> Wrapper for SetRuleParameters(int ruleset, int rulenum). The values assigned to numberValuesInCalculation
		///and numberValuesForRuleViolation will add text "m-of-n" to the summary message for violations, where
		///m is the number of values  in calculation and n is the values required for rule violation. These numbers
		///are also used in determining whether a limit rule has been violated.
		///</summary>
		///<param name="ruleset">sets the rule parameters to one of the RULE_SETS above.
		///</param>
		///<param name="rulenum"> selects the rule template in the above RULE_SETS to be used.
		///</param>
		public void SetControlRule(int ruleset, int rulenum)
		{
			SetRuleParameters(ruleset , rulenum);
		}
		///<summary> Wrapper for SetRuleParameters(int ruleset, int rulenum). The values assigned to numberValuesInCalculation
		///and numberValuesForRuleViolation will add text "m-of-n" to the summary message for violations, where
		///m is the number of values  in calculation and n is the values required for rule violation. These numbers
		///are also used in determining whether a limit rule has been violated.
		///</summary>
		///<param name="ruleset">sets the rule parameters to one of the RULE_SETS above.
		///</param>
		///<param name="rulenum"> selects the rule template in the above RULE_SETS to be used.
		///</param>
		///<param name="buildmessagestring">if true, then <see cref="AlarmMessage"/> is set.
		///</param>
		///<param name="chartpos"> whether the control limit is on the primary or secondary chart.
		///<br/>ChartObj.PRIMARYVALUEAXIS
		///<br/>ChartObj.SECONDARYVALUEAXIS
		///</param>
		public void SetControlRule(int ruleset, int rulenum, bool buildmessagestring , int chartpos)
		{
			SetRuleParameters(ruleset , rulenum);
			if(buildmessagestring)
				AlarmMessage = BuildViolationString(chartpos);
			if(buildmessagestring)
				ControlLimitText = BuildMessageString() ;
		}
		///<summary> Sets the values for the alarm message string and the control limit legend . It does not  use control rule
		///constants in setting the alarm message text.
		///</summary>
		///<param name="chartpos"> whether the control limit is on the primary or secondary chart.
		///<br/>ChartObj.PRIMARYVALUEAXIS
		///<br/>ChartObj.SECONDARYVALUEAXIS
		///</param>
		public void BuildTemplateStrings(int chartpos )
		{
			AlarmMessage = BuildTemplateViolationString(chartpos) ;
			ControlLimitText = BuildMessageString() ;
		}
		
		///<summary> Sets the number of values in the calculation and the number of values for rule violation
		/// of a Western Electric (WE) control rule, both in the WE constant tables and in the WECO_RULES rule set.
		/// </summary>
		///<param name="rule">the rule number within the Western Electric (WE) rules.</param>
		///<param name="numvaluesincalculation">the number of values in the calculation.</param>
		///<param name="numvaluesforruleviolation">the number of values required for a rule violation.</param>
		public static void SetWERuleConstants(int rule, int numvaluesincalculation, int numvaluesforruleviolation)
		{
			// Writes the WE arrays and the matching row of the WECO table. The WECOANDSUPP table
			// is a separate array and is not changed. rule must be 0 to 8, or the array access
			// throws IndexOutOfRangeException.
			weNumberValuesInCalculationConstants[rule] = numvaluesincalculation;
			weNumberValuesForRuleViolationConstants[rule] = numvaluesforruleviolation;
			SetRuleConstants(WECO_RULES, rule, numvaluesincalculation, numvaluesforruleviolation);
		}
		
		///<summary> Sets or resets the number of values for rule violation
		///tests for the user selected or custom Western Electric (WE) control rule .
		/// Use this method only  to change the default constant values for which a Western Electric (WE) control
		/// rule test is done .
		/// This sets all the values in the SPCControlLimitRecord objects of a particular  
		/// Western Electric (WE) rule. It does not allow the setting of individual limit records
		/// in the underlying SPCControlChartRecord limit array.
		/// Modify the arrays to select whether the rule is applied to both the upper
		/// and lower control limit (<see cref="SPCChartControlLimits"/>) or just to one control limit. The rule numbers
		/// and functions are:
		/// The values assigned to  numberValues corresponding to the  Rule
		/// are used internally to test the particular rule. See <see cref="SPCControlLimitRecord"/>/ControlLimitRecordPropertyPanel.cs for more details. Use this method in
		/// conucnction with SetRuleParameters(int ruleset, int rulenum).
		/// </summary>
		///<param name="rule">one of the standard WECO, SPC Template rule sets (RULE_TEMPLATE's) defined
		///above.</param>
		///
		public static void SetRuleConstants(int ruleset, int rule, int numvaluesincalculation, int numvaluesforruleviolation)
		{
			// Changes the shared static tables in place. Every record that later runs
			// SetRuleParameters with this set and rule picks up the new counts; records already
			// configured keep theirs.
			int[,] controlrulearray = GetControlRuleArray(ruleset);
			controlrulearray[rule,2] = numvaluesforruleviolation ;
			controlrulearray[rule,3] = numvaluesincalculation;
		}
		///<summary>Sets and Gets whether an alarm condition is set when a value is greater than or less than/greater than/equal to than a control limit.[default condition]
		///<list type="bullet">
		/// <item>true
		///   <description> 
		/// value &lt;/&gt;= limit - default
		/// </description></item>
		/// <item>false
		///   <description> 
		/// value &lt;/&gt limit
		/// </description></item>
		/// </list>
		/// </summary>
		public bool ComparisonOperator
		{
			set
			{
				comparisonOperator = value;
			}
			get
			{
				return comparisonOperator;
			}
		}
		///<summary>Sets and Gets the rule template used in these limit records, which defines the testing rule for a limit record.
		///These values are assigned and used by <see cref="SetRuleParameters(int, int)"/>
		///or  <see cref="SetWERuleConstants(int, int, int)"/>. You
		///can define a set of limits using the template's desired for the control limit rule and just set them all from the <see cref="SPCControlLimitPane"/>./SPCControlLimitEditPanel.</summary>
		///<list type="bullet">
		/// <item>SPC_RULE_TEMPLATE0
		///   <description> 
		///<code> Centerline (target) points, no violation tests for any points, only for setting centerline. </code>
		///   </description></item>
		/// <item>SPC_RULE_TEMPLATE1
		///   <description> 
		///<code> N readings in a row (or consecutive) 1-sigmaNum limit is violated, alarm on.  
		///            L1 = CL + sigmaNum*(sigmahat); L2 = CL - sigmaNum*(sigmahat);   </code>
		///		where sigmahat = RBAR/d2   and RBAR/d2 are the standard control chart terms, sigmaNum is the limitSigmaNum value,
		///		and should have a negative value. 
		///         </description></item>
		///<item>SPC_RULE_TEMPLATE2
		///   <description> 
		///<code> M out of N readings in a row are out of 
		/// absolute alarm limit </code>
		///         </description></item>
		///<item>SPC_RULE_TEMPLATE3
		///   <description> 
		///<code> Two-Sided limit check
		///         </code></description></item>
		///<item>SPC_RULE_TEMPLATE4
		///   <description> 
		///<code> not used, will test as a two-sided woven limit check,
		///         </code></description></item>
		///<item>SPC_RULE_TEMPLATE5
		///   <description> 
		///<code> Decreasing trend test
		///         </code></description></item>
		///<item>SPC_RULE_TEMPLATE6
		///   <description> 
		///<code> //	Increasing trend test

		///         </code></description></item>
		///<item>SPC_RULE_TEMPLATE7
		///   <description> 
		///<code> Generic trend test - either increasing or decreasing trend
		///         </code></description></item>
		///<item>SPC_RULE_TEMPLATE8
		///   <description> 
		///<code> //	Tests that the values fall within limits 
		/// </code>
		//////   <description> 
		/// </description></item>
		///<item>SPC_RULE_TEMPLATE9
		///   <description> 
		///<code> Tests that the values fall within limits accept 1 out of N points
		/// can be outside the limit
		/// </code></description></item>
		/// <item>SPC_RULE_TEMPLATE10
		///   <description> 
		///<code>// alternating points
		/// </code></description></item>
		///<item>SPC_RULE_TEMPLATE11
		///   <description> 
		///<code> alternating points within a rule - missing the centerline or target helps implement
		/// "Rule #8 one sigma region- hugging the centerline" test. the standard WE rule requires that the 
		/// values are up down or across the centerline. For the WE rule, the numberValuesInCalculation is 
		/// 8, but there will only be 7 values to test.
		/// </code></description></item>
		///<item>SPC_RULE_TEMPLATE12
		///   <description> 
		///<code> CUSTOM - Six Sigma SPC rule
		/// </code></description></item>
		///   <item>SPC_RULE_TEMPLATE13
		///   <description> 
		///<code> CUSTOM - Six Sigma SPC rule
		///  </code></description></item>
		///</list>
		public int SpcRuleTemplate
		{
			set
			{
				// Does not rerun AssignLimitPropertiesBasedOnTemplate, so controlLimitType, colour
				// and status text stay as they were. For templates 1 and 2 the test direction
				// still comes from controlLimitType.
				spcRuleTemplate = value ;
			}
			get
			{
				return spcRuleTemplate;
			}
		}
		///<summary> Sets and Gets the default high limit alarm color used by the framework in setting alarm limits.
		///I.E. this color is used for a limit when there is a high alarm.
		///</summary>
		
		public static Color DefaultHighAlarmColor
		{
			set
			{
				defaultHighAlarmColor = value ;
			}
			get
			{
				return defaultHighAlarmColor;
			}
		}
		///<summary> Sets and Gets the default low limit alarm color used by the framework  in setting alarm limits
		///I.E. this color is used for a limit when there is a low alarm.
		///</summary>
		public static Color DefaultLowAlarmColor
		{
			set
			{
				defaultLowAlarmColor = value ;
			}
			get
			{
				return defaultLowAlarmColor;
			}
		}
		///<summary> Sets and Gets the default color for the target line non-control line limit alarm (outside of any calculated limit) used by the framework  in setting alarm limits.
		///I.E. this color is used for a limit when there is thise type of an alarm (?).
		///</summary>
		public static Color DefaultTargetColor
		{
			set
			{
				defaultTargetColor = value ;
			}
			get
			{
				return defaultTargetColor;
			}
		}
		///<summary> Sets and Gets the default color for a trending alarm.
		///I.E. this color is used for a limit when there is a trending alarm.
		///</summary>
		public static Color DefaultTrendingColor
		{
			set
			{
				defaultTrendingColor = value ;
			}
			get
			{
				return defaultTrendingColor;
			}
		}
		///<summary>Sets and Gets the default color for a stratification alarm (points within margins of operation)
		///I.E. this color is used for a limit when there is a stratification alarm.
		///</summary>
		public static Color DefaultStratificationColor
		{
			set
			{
				defaultStratificationColor = value ;
			}
			get
			{
				return defaultStratificationColor;
			}
		}
		///<summary> Sets and Gets the default color for a oscillating alarm (points within margins of operation)
		///I.E. this color is used for a limit when there is a oscillating alarm.
		///</summary>
		public static Color DefaultAlternatingColor
		{
			set
			{
				defaultAlternatingColor = value ;
			}
			get
			{
				return defaultAlternatingColor;
			}
		}
		///<summary> Sets and Gets the default color for a the high spec limit alarm
		///I.E. this color is used for a limit when there is a spec limit alarm.
		///</summary>
		public static Color DefaultHighSpecLimitColor
		{
			set
			{
				defaultHighSpecLimitColor = value ;
			}
			get
			{
				return defaultHighSpecLimitColor;
			}
		}
		///<summary> Sets and Gets the default color for a the low  spec limit alarm used by the framework
		///I.E. this color is used for a limit when there is a spec limit alarm.
		///</summary>
		public static Color DefaultLowSpecLimitColor
		{
			set
			{
				defaultLowSpecLimitColor = value ;
			}
			get
			{
				return defaultLowSpecLimitColor ;
			}
		}
		///<summary> 
		///Gets the value of the control limit in the given control limit history array  at the current index; just  returns single controlLimitValue, if the given
		/// point index doesn't satisfy the condition of within the range of available values.
		///<param name="index">The index in the controlLimitValues arrray.
		///</param>
		///</summary>
		public double GetControlLimitValue(int index)
		{
			// Falls back to the current value when index lies outside the history, e.g. index 7
			// with five entries, or any negative index.
			double retval = controlLimitValue;
			
			if(index >= 0 &&  index < controlLimitValues.Length)
				retval = (controlLimitValues)[index] ;
			return retval ;
		}
		///<summary>
		/// Sets and Gets  a bool value  applying an extra test to the SPC rules by saying that the current calculated point has to also fit into one of the violating classifications.
		/// The constraint being that for the test of m-of-n points in a standard control rule, all m points have to be increasing or decreasing, or alternating over the whole sequence of evaluated points. Only enforced for
		/// tests 1,3,5,6,7,8,9,12 and13.
		/// </summary>
		///<returns>the flag value - false is the default.</returns>
		public static bool ControlRuleEnteringPointTest
		{
			set
			{
				controlRuleEnteringPointTest = value;
			}
			get
			{
				return controlRuleEnteringPointTest  ;
			}
		}
		///<summary>The default index to a symbol used for a violated point, the default is 5 (see ChartObjScatter).
		///</summary>
		
		public static int DefaultOutOfLimitSymbolNumber
		{
			set
			{
				defaultOutOfLimitSymbolNumber = value;
			}
			get
			{
				return defaultOutOfLimitSymbolNumber; 
			}
		}
		
		///<summary>The default size of a symbol used for a violated point, the defualt is 10 (see ChartObjScatter).
		///</summary>
		public static int DefaultOutOfLimitSymbolSize
		{
			set
			{
				defaultOutOfLimitSymbolSize = value;
			}
			get
			{
				return defaultOutOfLimitSymbolSize; 
			}
		}
		
		
		///<summary>Sets and Gets a flag enabling an alternative definition of the nof M rules, where the nofm rule alarm in
		/// m of n is m-1 of n. This rule is applied rarely, and the default is set to <see cref="SPCControlLimitRecord.defaultAltNofMRule"/>.
		///The normal definition of m of n is also sufficient to detect the no-run cases.
		///</summary>
		///<returns>the flag value.</returns>
		
		public bool AltNofMRule
		{
			set
			{
				altNofMRule = value ;
			}
			get
			{
				return altNofMRule ;
			}
		}
		///<summary>Gets and  Sets the default alternative definition of the nof M rules, where the nofm rule alarm in
		/// m of n is m-1 of n. This rule is applied rarely, and the default is normally false.
		///The normal definition of m of n is also sufficient to detect the no-run cases.
		///</summary>
		///<returns>the flag value.</returns>
		
		public static bool DefaultAltNofMRule
		{
			set
			{
				defaultAltNofMRule = value ;
			}
			get
			{
				return defaultAltNofMRule ;
			}
		}
		///<summary>
		///Sets and Gets a list holding the indices of the points in the SPCControlChartRecord when this control limit was recentered.
		///Set by the monitoring system.
		///</summary>
		
		public IntArray RecenterList
		{
			set
			{
				recenterList = value ;
			}
			get
			{
				return recenterList ;
			}
			
		}
		#endregion
		
		#region framework methods
		///<summary>
		/// Create a deep copy of the current SPCControlLimitRecord object. 
		///</summary>
		///<returns>A deep copy of the object as an object.
		///</returns>
		public override System.Object Clone() 
		{
			SPCControlLimitRecord r = new SPCControlLimitRecord();
			// Copy shares the chart, plot and calculated-value references with the original; only
			// the limit history and recenter list are cloned.
			r.Copy(this);
			return r;
		}
		
		///<summary>
		/// Check if property settings in the control limit record are reasonable- wrapper over ChartObj.ErrorCheck.
		/// Also checks that the SPCControlChartData  object has been assigned.
		///</summary>
		///<param name="nerror">Last error discovered in calling this method.</param>
		///<returns>The largest error discovered in this call or a previous call.  This means that the error  number returned from this method
		/// may stem from an earlier call in setting up parameters leading to this present call.
		///</returns>
		public override int ErrorCheck(int nerror)
		{
			int error = 0 ;
			// An error number passed in is kept. Only when none is passed does a missing
			// spcDataVar set code 2000 before the base check.
			if(nerror == 0)
				if(spcDataVar == null)
					nerror = 2000 ;
			error = base.ErrorCheck(nerror) ;
			return error;
		}
		#endregion
		
		#region private and protected methods
		///<summary> Sets alarmstate variables in the data structure to an initial not-in-alarm condition to prepare
		///for new alarm condition test during the plotting process.
		///</summary>
		
		private void  InitDefaults()
		{
		}
		
		///<summary>
		/// Copy the state of one SPCControlLimitRecord  object to another via a reference to an existing object.
		///Copies everything including  pointer data memebers.
		///</summary>
		///<param name="source">Object from which to copy from </param>
		public void Copy(SPCControlLimitRecord source)
		{
			if(source != null)
			{
				base.Copy(source);
				limitSigmaNum = source.limitSigmaNum;
				limitSigma = source.limitSigma ;
				limitSigma2 = source.limitSigma2 ;
				controlLimitType = source.controlLimitType ;
				controlLimitValue = source.controlLimitValue ;
				hysteresisValue = source.hysteresisValue ;
				alarmState = source.alarmState ;
				alarmEnable = source.alarmEnable ;
				alarmDisplay = source.alarmDisplay ;
				symbolColor = source.symbolColor ;
				textColor = source.textColor ;
				controlLimitText = source.controlLimitText ;
				alarmMessage = source.alarmMessage ;
				comparisonOperator = source.comparisonOperator;
				numberValuesInCalculation = source.numberValuesInCalculation;
				numberValuesForRuleViolation = source.numberValuesForRuleViolation;
				alarmRule = source.alarmRule;
				// Cloned so history edits on either record do not show in the other.
				controlLimitValues = (DoubleArray)source.controlLimitValues.Clone() ;
				spcControlLimitIndex = source.spcControlLimitIndex ;
				// A null reference in the source leaves the target's own reference in place rather
				// than clearing it.
				if(source.spcDataVar != null)
					spcDataVar = source.spcDataVar ;
				if(source.spcChartObject != null)
					spcChartObject = source.spcChartObject ;
				if(source.spcPlotObjectData != null)
					spcPlotObjectData = source.spcPlotObjectData ;
				if(source.calculatedValueSrc != null)
					calculatedValueSrc = source.calculatedValueSrc ;
				spcRuleTemplate = source.spcRuleTemplate;
				xSigma = source.xSigma ;
				alarmStatusRowString = source.alarmStatusRowString ;
				controlRuleSet = source.controlRuleSet ;
				controlRuleNum = source.controlRuleNum ;
				centerlineValue = source.centerlineValue ;
				sigmaBasedLimit = source.sigmaBasedLimit ;
				altNofMRule = source.altNofMRule ;
				recenterList = (IntArray)source.recenterList.Clone() ;
			}
		}
		
		///<summary>
		/// Resets SPCControlLimitRecord object in preparation for a new series of calculations from the start.
		///User callable.
		///</summary>
		public void Reset()
		{
			// Clears only the history and the recenter list; controlLimitValue and the alarm
			// states are kept.
			if(controlLimitValues != null)
				controlLimitValues.Clear() ;
			if(recenterList != null)
				recenterList.Clear() ;
		}
		///<summary>
		/// Deletes a value from the the controlLimitValues, the history of the control limit
		///values.  Deletes the value of controlLimitValues[controlLimitValues.length -1] and
		/// resets the value of controlLimitValue to be the one preceeding it in controlLimitValues array.
		///</summary>
		public int Delete()
		{
			// Example: history 5, 6, 7 becomes 5, 6, controlLimitValue becomes 6, and 2 (the new
			// count) is returned. With one entry the entry is removed and controlLimitValue is
			// kept.
			int numvalues = controlLimitValues.Length -1;
			if (numvalues > 0) controlLimitValue = (controlLimitValues)[numvalues - 1] ;
			controlLimitValues.Delete(numvalues);
			return numvalues; 
		}
		
		#endregion
	}
}
