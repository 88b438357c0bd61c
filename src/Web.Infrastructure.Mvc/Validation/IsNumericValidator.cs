/*
 * Accepts a value whose string form is blank or only ASCII digits, so "42" and " " pass but "-3"
 * fails, and it builds its error message from the stored display name.
 */
using System;
using System.Linq;

namespace Vista.Web.Validation
{
  public class IsNumericValidator
  {
    private readonly string displayName;

    public IsNumericValidator(string displayName)
    {
      this.displayName = displayName;
    }

    public bool IsValid(object value)
    {
      var text = Convert.ToString(value);
      return string.IsNullOrWhiteSpace(text) || text.All(c => c >= '0' && c <= '9');
    }

    public string GetErrorMessage()
    {
      return displayName + " must be a number.";
    }
  }
}
