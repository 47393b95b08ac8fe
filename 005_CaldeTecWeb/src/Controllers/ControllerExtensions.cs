/*
 * Maps a progress percentage to a CSS progress-bar class, from success up to danger2 as the value
 * rises.
 */
namespace CaldeTec.Web.Controllers
{
    public static class ControllerExtensions
    {
        /// <summary>
        /// The bands are upper-inclusive and do not overlap: 25 or less (including negatives) stays
        /// success, 50 gives warning, 50.01 gives warning2, 100 gives danger and 100.5 gives
        /// danger2.
        /// </summary>
        public static string GetProgressClass(this decimal progressPercent)
        {
            var progressClass = "progress-bar-success";
            if (progressPercent > 25 && progressPercent <= 50)
            {
                progressClass = "progress-bar-warning";
            }

            if (progressPercent > 50 && progressPercent <= 75)
            {
                progressClass = "progress-bar-warning2";
            }

            if (progressPercent > 75 && progressPercent <= 100)
            {
                progressClass = "progress-bar-danger";
            }

            if (progressPercent > 100)
            {
                progressClass = "progress-bar-danger2";
            }

            return progressClass;
        }
    }
}
