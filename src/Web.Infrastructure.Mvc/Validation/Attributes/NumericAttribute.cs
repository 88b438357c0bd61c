/*
 * Checks that a property holds a number on the server and adds a matching rule for the browser.
 * Both sides build their error message from IsNumericValidator with the property's display name,
 * so they show the same text.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using ValidationResult = System.ComponentModel.DataAnnotations.ValidationResult;

namespace Vista.Web.Validation.Attributes
{
  public class NumericAttribute:ValidationAttribute, IClientValidatable
  {
    protected override ValidationResult IsValid(object value, ValidationContext validationContext)
    {
        var validator = new IsNumericValidator(validationContext.DisplayName);
        // A new validator is built on each call so that its message carries this property's
        // display name.
        if (!validator.IsValid(value))
        {
            return new ValidationResult(validator.GetErrorMessage());
        }
        return ValidationResult.Success;
    }

    public IEnumerable<ModelClientValidationRule> GetClientValidationRules(ModelMetadata metadata, ControllerContext context)
    {
        // ValidationType "digits" is the rule name that the client-side validation script looks up
        // to check the field.
        yield return new ModelClientValidationRule
            {
                ErrorMessage = new IsNumericValidator(metadata.DisplayName).GetErrorMessage(),
                ValidationType = "digits"
            };
    }
  }
}
