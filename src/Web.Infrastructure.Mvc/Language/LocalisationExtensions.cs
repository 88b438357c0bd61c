/*
 * Picks a model's text in the alternate language when asked for and present, or else the primary
 * language text. It returns an empty string for a null model or a null chosen value.
 */
using System;
using System.Web.Mvc;

namespace Vista.Web.Language
{
    public static class LocalisationExtensions
    {
        public static string GetPropertyInCorrectLang<TObjectModel, TProperty>(this TObjectModel model, bool isAltLang, Func<TObjectModel, TProperty> primaryLang, Func<TObjectModel, TProperty> altLang)
            where TObjectModel : class
            where TProperty : class
        {
            if (model == null)
            {
                return string.Empty;
            }

            return PropertyInCorrectLang(model, isAltLang, primaryLang, altLang);
        }

        private static string PropertyInCorrectLang<TModel, TProperty>(TModel model, bool isAltLang, Func<TModel, TProperty> primaryLang, Func<TModel, TProperty> altLang) where TProperty : class
        {
            // The alternate value is used only when isAltLang is true and the value is non-null
            // and not whitespace. For example, an alternate value of "  " falls back to the
            // primary value. altLang may run up to three times here.
            var property = isAltLang && altLang.Invoke(model) != null && !string.IsNullOrWhiteSpace(altLang.Invoke(model).ToString())
                                 ? altLang.Invoke(model)
                                 : primaryLang.Invoke(model);

            // A null primary value also gives an empty string.
            return property != null ? property.ToString() : string.Empty;
        }
    }
}
