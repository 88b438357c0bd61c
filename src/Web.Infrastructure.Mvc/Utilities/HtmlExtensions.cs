/*
 * Returns the given CSS class when the condition holds and an empty string otherwise, for inline
 * use in views.
 */
using System.Web.Mvc;

namespace Vista.Web.Utilities
{
    public static class HtmlExtensions
    {
        public static string CssIf(this HtmlHelper helper, bool condition, string cssClass)
        {
            return condition ? cssClass : string.Empty;
        }
    }
}
