/*
 * Registers HandleErrorAttribute globally so every MVC action gets its exception handling.
 */
namespace final
{
    using System.Web;
    using System.Web.Mvc;

    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
