/*
 * String constants exposed as static properties, each returning a fixed "PRM_" prefixed identifier
 * that names a formula parameter function.
 */
namespace CaldeTec.Web.Constants.FormulaParameters
{
    public class FormulaParameterFunctionName
    {
        public static string WAGE_CUT => "PRM_WAGE_CUT";

        public static string FUEL_DIFF => "PRM_FUEL_DIFF";

        public static string TOLL_FEE => "PRM_TOLL_FEE";

        public static string BONUS => "PRM_BONUS";

        public static string WAGE => "PRM_WAGE";

        public static string KM_BONUS => "PRM_KM_BONUS";

        public static string PROMOTION => "PRM_PROMOTION";
    }
}
