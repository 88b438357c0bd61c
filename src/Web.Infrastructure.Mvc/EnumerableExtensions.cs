/*
 * Turns any sequence into MVC dropdown items, using optional selectors for each item's text and
 * value, or else the item's own ToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Vista.Web
{
  public static class EnumerableExtensions
  {
    public static IEnumerable<SelectListItem> ToSelectList<T>(this IEnumerable<T> source, Func<T,object> value = null, Func<T,object> name = null)
    {
      // ToList runs the projection once, so enumerating the result again does not call the
      // selectors again.
      return source.Select(s => new SelectListItem
      {
        Text = (name != null ? name(s) : s).ToString(),
        Value = (value != null ? value(s) : s).ToString()
      }).ToList();
    }
  }
}
